using UnityEngine;
using Xunit;

public class GhostGoblinkTests
{
    static void NewLevel()
    {
        Level.Build();
        Level.CreateStickman<Player>("Player", new Vector3(0f, 4.25f, 0f));
    }

    static T Make<T>(float x, float z) where T : Enemy
    {
        return Level.CreateEnemy<T>("E", new Vector3(x, 4.25f, z), 20f, 3f);
    }

    static float X(Enemy e)
    {
        return e.transform.position.x;
    }

    [Fact]
    public void GhostAppearsChasesWhileAngryLungesAndHides()
    {
        NewLevel();
        EnemyGhost g = Make<EnemyGhost>(9f, 0f);
        GameObject mood = new GameObject();
        mood.SetActive(false);
        g.moodController = mood.AddComponent<NPCMoodProximity>();
        g.appearWait = g.angeredTime = g.idleTimeBeforeHide = g.attackDuration = 1f;
        g.damageOnTime = 0.6f;
        g.lungeTime = g.thawTime = 0.2f;
        g.lungeSpeed = 2f;
        Frames.Run(0.9f);
        Assert.Equal(CreatureAction.Appearing, g.currentAction);
        Assert.True(g.animator.GetBool("Appear"));
        Frames.Run(1.2f);
        Assert.True(mood.activeSelf);
        Assert.Equal(8f, X(g), 1);
        Frames.Run(0.5f);
        Assert.Equal(8f, X(g), 1);
        // In range: it stands, then lunges 0.4 s into its attack.
        g.transform.position = new Vector3(5f, 4.25f, 0f);
        Frames.Run(0.3f);
        Assert.Equal(5f, X(g));
        Frames.Run(0.5f);
        Assert.Equal(4.23f, X(g), 2);
        g.OnIced();
        Assert.Equal(new Vector3(0f, 5f, 0f), g.transform.GetChild(3).localPosition);
        g.transform.position = new Vector3(30f, 4.25f, 0f);
        Frames.Run(1.3f);
        Assert.Equal(CreatureAction.Hiding, g.currentAction);
        Assert.False(mood.activeSelf);
        Assert.True(g.animator.GetBool("Hide") || g.animator.GetBool("Silly"));
    }

    [Fact]
    public void GhostWithoutASightTriggerThrows()
    {
        NewLevel();
        Make<EnemyGhost>(9f, 0f).sightTrigger = null;
        Assert.Throws<System.Exception>(() => EngineLoop.Step(0.1f));
    }

    [Fact]
    public void GoblinkChargesAfterItsAlertAndFleesWhenItsShieldBreaks()
    {
        NewLevel();
        EnemyGoblink g = Make<EnemyGoblink>(12f, 0f);
        EnemyGoblink brave = Make<EnemyGoblink>(12f, 6f);
        Level.CreateBox("Water", new Vector3(17f, -1f, 0f), Vector3.one * 2f).tag = "Water";
        Renderer shield = (g.shield = new GameObject()).AddComponent<Renderer>();
        g.alertTime = 0.5f;
        g.maxHealth = brave.maxHealth = 12f;
        g.checkLiquids = brave.neverFrightened = true;
        Frames.Run(0.4f);
        Assert.True(g.animator.GetBool("Alert"));
        Assert.Equal(12f, X(g), 1);
        Frames.Run(0.5f);
        Assert.True(g.animator.GetBool("Charge"));
        Assert.Equal(11f, X(g), 1);
        g.Hurt(2f, DamageSource.InkDestroy);
        brave.Hurt(5f);
        Assert.Equal(6f, g.health);
        Frames.Run(0.6f);
        Assert.False(shield.enabled);
        Assert.Equal(CreatureAction.Fleeing, g.currentAction);
        Assert.Equal(CreatureAction.Chasing, brave.currentAction);
        Frames.Run(3f);
        Assert.Equal(CreatureAction.Chasing, g.currentAction);
        Assert.True(X(g) < 16f);
    }

    [Fact]
    public void HitGoblinkWakesSleepersWithin16()
    {
        string heard = null;
        NewLevel();
        EnemyGoblink hit = Make<EnemyGoblink>(40f, 0f);
        EnemyGoblink near = Make<EnemyGoblink>(40f, 15f);
        EnemyGoblink far = Make<EnemyGoblink>(40f, -17f);
        Frames.Run(0.1f);
        hit.sleeping = near.sleeping = far.sleeping = true;
        Messenger.instance.Subscribe("goblink", m => heard = m.message);
        hit.Hurt();
        Frames.Run(0.2f);
        Assert.False(near.sleeping);
        Assert.True(far.sleeping);
        Messenger.instance.Publish("goblink", new Message(null, "wake"));
        Assert.False(far.sleeping);
        hit.DeathComplete();
        Frames.Run(0.1f);
        Assert.Equal("destroyed", heard);
    }
}
