using UnityEngine;
using Xunit;

public class PitRatTests
{
    [Fact]
    public void PitRatAppearsWhenSightedThenFightsAndFlashesAsItDies()
    {
        EnemyPitRat rat = Make<EnemyPitRat>(20f);
        Animator a = rat.animator;
        MainCamera cam = MainCamera.instance;
        rat.appearStateName = "Appear";
        rat.head = Level.CreatePoint(rat.gameObject, "Head", Vector3.up * 3f);
        rat.destroyObjectOnDeath = new GameObject();
        Swordable sword = rat.GetComponent<Swordable>();
        sword.enableInteraction = false;
        Frames.Run(0.1f);
        Assert.True(a.currentState == "Appear" && sword.enableInteraction && cam.cinematicTarget == rat.head);
        Assert.True(cam.transitionMode == CameraTransitionType.Decelerating && a.GetBool("Warning") && !a.GetBool("Idle"));
        Frames.Run(1f);
        Assert.True(rat.appeared && !cam.inCinematic && a.GetInteger("ChooseDefault") > 0);
        int n = MusicController.instance.queue.Count;
        Frames.Run(8.1f);
        Assert.Equal(n + 1, MusicController.instance.queue.Count);
        rat.Hurt(0.5f, DamageSource.InkDestroy);
        sword.Interact(ToolType.Sword, 1.5f, default, Player.instance);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Slash" && g.transform.position == rat.head.position);
        Frames.Run(0.4f);
        Assert.True(rat.GetComponent<Renderer>().material.color == Color.white && rat.destroyObjectOnDeath == null);
        Frames.Run(0.1f);
        Assert.Equal(Color.red, rat.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void PitRat2AppearsChasesShootsAndSlamsWithin5OfItsFist()
    {
        EnemyPitRat2 b = Boss();
        b.Appear();
        Frames.Run(7.3f);
        Assert.True(b.moodController.gameObject.activeSelf && b.animator.GetBool("Appear") && MainCamera.instance.shakeTimer > 0f);
        Frames.Run(6f);
        Assert.True(b.currentAction > CreatureAction.Attack1 && b.animator.GetBool(b.currentAction.ToString()));
        Frames.Run(1.5f);
        Assert.True(Player.instance.health == 2f && b.currentAction == CreatureAction.Chasing);
        foreach (float z in new[] { 5.1f, 4.9f })
        {
            b.transform.position = new Vector3(4f, 1f, z);
            b.SetCurrentAction(CreatureAction.Attack1);
            Frames.Run(1.1f);
        }
        Assert.Equal(1f, Player.instance.health);
    }

    [Fact]
    public void PitRat2HitsEveryQuarterRedderAndFasterUntilDefeated()
    {
        EnemyPitRat2 b = Boss();
        b.Hurt(0.5f);
        Assert.False(b.animator.GetBool("Hit"));
        b.Hurt(0.25f);
        Frames.Run(0.3f);
        Assert.True(b.animator.GetBool("Hit") && b.GetComponent<Renderer>().material.color == new Color(1f, 0.9f, 0.9f) && b.speed > 8.79f);
        b.defeatCutscene.instructions = [new() { stickman = Player.instance, stickmanInfo = new() { walkInfo = new() } }];
        b.Hurt(3f);
        Assert.True(!b.moodController.gameObject.activeSelf && CutsceneController.instance.playing);
        Assert.Contains(GameAchievement.BeatFirstBoss, AchievementService.instance.earned);
    }

    static T Make<T>(float x) where T : Enemy
    {
        Level.Build();
        Level.CreateStickman<Player>("Player", Vector3.up * 4.25f);
        return Level.CreateEnemy<T>("Rat", new Vector3(x, 1f, 0f), 30f, 3f);
    }

    static EnemyPitRat2 Boss()
    {
        EnemyPitRat2 b = Make<EnemyPitRat2>(60f);
        b.fistSlamPoint = b.inkBoltSpawn = Level.CreatePoint(b.gameObject, "Fist", Vector3.right * 4f);
        b.inkRingSpawn = Player.instance.transform;
        b.inkRing = new GameObject().AddComponent<InkSpikeRing>();
        b.inkBolt = new GameObject().AddComponent<InkSpikeBolt>();
        b.moodController = new GameObject().AddComponent<NPCMoodProximity>();
        b.defeatCutscene = new GameObject().AddComponent<Cutscene>();
        b.speed = 8f;
        b.fistSlamDamage = 1f;
        Frames.Run(0.1f);
        return b;
    }
}
