using UnityEngine;
using Xunit;

public class EnemyTests
{
    private static Player Build()
    {
        Level.Build();
        return Level.CreateStickman<Player>("P", Vector3.up * 4.25f);
    }

    private static Vector3 At(float x, float z)
    {
        return new Vector3(x, 1f, z);
    }

    private static T Make<T>(float x, float z) where T : Enemy
    {
        return Level.CreateEnemy<T>("E", At(x, z), 1f, 1f);
    }

    private static void Wander(EnemyMoving e, float x)
    {
        e.speed = 6f;
        e.currentAction = CreatureAction.Wandering;
        e.targetPosition = At(x, e.transform.position.z);
    }

    [Fact]
    public void SightsOnceBitesIfThePlayerStaysAndChasesTillOutOfSight()
    {
        Player player = Build();
        EnemyRat rat = Level.CreateRat(At(5f, 0f));
        rat.sightedMod = 2f;
        Enemy s = Make<Enemy>(0f, -40f);
        s.damage = 1f;
        s.damageTrigger = Level.CreateTrigger(s.gameObject, "D", 5f);
        Frames.Run(0.25f);
        var sight = (SphereCollider)rat.sightTrigger.collider;
        Assert.True(sight.radius == 60f && rat.animator.GetBool("PlayerSighted"));
        Assert.Equal("Alert", rat.transform.GetChild(3).name);
        Assert.True(rat.animator.GetBool("Attack") && player.health == 3f);
        Frames.Run(0.1f);
        Assert.Equal(2.5f, player.health);
        Frames.Run(0.75f);
        player.transform.position = At(-20f, 0f);
        Frames.Run(0.5f);
        Assert.True(player.health == 2.5f && rat.transform.position.x == 5f);
        player.transform.position = new Vector3(4f, 4.25f, -40f);
        Frames.Run(0.1f);
        Assert.Equal(1.5f, player.health);
        Frames.Run(1f);
        Assert.True(rat.transform.position.z < -1f);
        Assert.Single(MusicController.instance.queue);
        player.transform.position = At(-200f, 0f);
        Frames.Run(0.1f);
        Assert.Equal(CreatureAction.None, rat.currentAction);
        Assert.True(sight.radius == 30f && !rat.animator.GetBool("PlayerSighted"));
    }

    [Fact]
    public void HurtFlashesKnocksBackAnimatesEachThresholdAndDies()
    {
        Build();
        Enemy e = Make<Enemy>(50f, 0f);
        e.aegisTime = 0.2f;
        e.hitAnimThreshold = e.knockBackMultiplier = 2f;
        e.currentAction = CreatureAction.Patroling;
        Frames.Run(0.1f);
        Material m = e.GetComponent<Renderer>().material;
        e.Hurt(1f, DamageSource.Sword, new KnockBack { force = Vector3.right });
        Assert.False(e.Hurt(1f));
        Assert.True(e.transform.position.x == 52f && m.color == Color.red && e.currentAction == CreatureAction.Patroling);
        Frames.Run(0.3f);
        Assert.Equal(Color.white, m.color);
        e.Hurt(1f);
        Assert.True(e.currentAction == CreatureAction.Hit && e.animator.GetBool("Hit"));
        Frames.Run(0.6f);
        Assert.Equal(CreatureAction.Patroling, e.currentAction);
        e.Hurt(1f);
        Frames.Run(0.3f);
        Assert.True(e.currentAction == CreatureAction.Dying && !e.Hurt(1f) && !e.Die());
        Frames.Run(0.8f);
        Assert.True(e == null);
    }

    [Fact]
    public void IcedEnemyThawsAndWaterSendsItBackToDryGround()
    {
        Build();
        Level.CreateBox("W", new Vector3(10f, -1f, 50f), new Vector3(4f, 2f, 9f)).tag = "Water";
        Enemy a = Make<Enemy>(50f, 0f);
        EnemyMoving c = Make<EnemyMoving>(0f, 50f);
        a.thawTime = 1f;
        a.iceCubeOffset = Vector3.up;
        a.iceCubeScale = Vector3.one * 2f;
        c.checkLiquids = true;
        Frames.Run(0.1f);
        Wander(c, 20f);
        a.OnIced();
        Transform cube = a.transform.GetChild(3);
        Assert.True(cube.position == At(50f, 0f) + Vector3.up && cube.localScale == Vector3.one * 2f);
        Assert.True(cube.gameObject.activeSelf && !a.animator.enabled && a.currentAction == CreatureAction.Frozen);
        Frames.Run(2f);
        Assert.True(a.animator.enabled && !cube.gameObject.activeSelf && a.currentAction == CreatureAction.None);
        Assert.InRange(c.transform.position.x, 7.5f, 8.2f);
    }

    [Fact]
    public void PatrolsNearestFirstInALoopAndWandersTillThereOrBlocked()
    {
        Build();
        var group = new GameObject("P");
        Level.CreatePoint(group, "A", At(30f, 30f));
        Level.CreatePoint(group, "B", At(-1f, 30f));
        Level.CreateBox("R", At(6f, 60f), Vector3.one * 2f);
        EnemyMoving e = Make<EnemyMoving>(0f, 30f), a = Make<EnemyMoving>(0f, 50f), b = Make<EnemyMoving>(0f, 60f);
        e.patrolPointGroup = group.AddComponent<PatrolPointGroup>();
        Frames.Run(0.1f);
        a.transform.position = new Vector3(0f, 0.9f, 50f);
        Wander(a, 5f);
        Wander(b, 20f);
        e.speed = 10f;
        e.directionLimit = 1f;
        e.currentAction = CreatureAction.Patroling;
        Frames.Run(0.55f);
        Assert.True(e.transform.position.x > 1f && e.transform.localScale.x < 0f);
        Frames.Run(1f);
        Assert.True(e.transform.localScale.x > 0f && e.animator.GetBool("Moving"));
        Assert.True(a.currentAction == CreatureAction.None && !a.animator.GetBool("Moving"));
        Assert.InRange(a.transform.position.x, 4.7f, 5.1f);
        Assert.Equal(CreatureAction.None, b.currentAction);
        Assert.InRange(b.transform.position.x, 3f, 4f);
        Frames.Run(2.5f);
        Assert.InRange(e.transform.position.x, 15f, 29f);
    }

    [Fact]
    public void RatPicksIdleActionsEachIdleTimeAndTreesHurtItFourfold()
    {
        Build();
        EnemyRat rat = Level.CreateRat(At(50f, 50f));
        rat.idleActions = 2;
        rat.wanderFrequency = 0;
        Frames.Run(0.02f);
        rat.animator.ResetTrigger("ChooseState");
        Frames.Run(0.3f);
        Assert.False(rat.animator.GetBool("ChooseState"));
        Frames.Run(0.3f);
        Assert.True(rat.animator.GetBool("ChooseState"));
        rat.extraVulnerableToTrees = true;
        rat.Hurt(1f, DamageSource.InkDestroy);
        Assert.Equal(1f, rat.health);
    }
}
