using UnityEngine;
using Xunit;

public class PiranhaFrogTests
{
    static void Build()
    {
        Level.Build();
        Level.CreateStickman<Player>("Player", Vector3.up * 4.25f);
    }

    static EnemyPiranha Fish(float x)
    {
        EnemyPiranha p = Level.CreateEnemy<EnemyPiranha>("F", Vector3.zero, 40f, 1.5f);
        Transform water = p.transform.parent = new GameObject().transform;
        water.position = new Vector3(x, 4.25f, 0f);
        p.targets = new[] { Level.CreatePoint(water.gameObject, "A", Vector3.zero), Level.CreatePoint(water.gameObject, "B", Vector3.forward * 12f) };
        p.damageTrigger = p.attackTrigger;
        p.sightBlocked = true;
        return p;
    }

    static bool On(Enemy e, string name)
    {
        return e.animator.GetBool(name);
    }

    static void Ice(float x, float z, float size)
    {
        Level.CreateBox("Ice", new Vector3(x, -1f, z), Vector3.one * size).tag = "Ice";
    }

    // Built inactive so Awake sees its pad, also its tongue and sprites.
    static EnemyFrog Frog(float x, float z)
    {
        GameObject go = Level.CreatePoint(new GameObject(), "Frog", new Vector3(x, 4.25f, z)).gameObject;
        go.SetActive(false);
        go.AddComponent<Animator>();
        EnemyFrog f = go.AddComponent<EnemyFrog>();
        f.damageTrigger = Level.CreateTrigger(go, "Tongue", 1f);
        f.tongue = f.damageTrigger.gameObject.AddComponent<AnchoredLineRenderer>();
        f.tongue.gameObject.AddComponent<Renderer>();
        f.lilyPad = f.sprites = f.tongueTarget = f.tongueBackMesh = f.tongue.gameObject;
        f.tongueTargetPivot = f.tongueBackPivot = f.tongue.transform;
        go.SetActive(true);
        return f;
    }

    [Fact]
    public void PiranhaCirclesBitesJumpsOnSightAndMeetsIce()
    {
        Build();
        EnemyPiranha p = Fish(6f);
        EnemyPiranha turned = Fish(20f);
        Transform water = Fish(50f).transform.parent;
        Ice(16.5f, 0f, 1f);
        Ice(20f, 15f, 1f);
        Ice(50f, 0f, 8f);
        p.damage = 1f;
        Frames.Run(0.5f);
        Assert.Equal(3f, Vector3.Distance(p.transform.position, p.targets[0].position), 3);
        Assert.Equal(2f, Player.instance.health);
        Assert.False(p.damageTrigger.enabled);
        Assert.True(turned.swapDirection);
        Frames.Run(1.5f);
        Assert.True(p.damageTrigger.enabled);
        p.sightBlocked = turned.sightBlocked = false;
        Frames.Run(0.5f);
        p.sightBlocked = true;
        Frames.Run(0.6f);
        Assert.Equal(3f, Vector3.Distance(p.transform.position, p.targets[1].position), 3);
        Assert.True(On(turned, "Die") && turned.transform.position.y > 7f);
        Messenger.instance.Publish("piranha", new Message(null, "kill"));
        Frames.Run(2.5f);
        Assert.True(water == null);
        Assert.Equal(-0.9f, p.transform.position.y, 1);
    }

    [Fact]
    public void FrogTonguesThePlayerInRangeAndArcIdlesOtherwiseAndThaws()
    {
        Build();
        EnemyFrog f = Frog(-5f, 10f);
        EnemyFrog behind = Frog(0f, -10f);
        EnemyFrog far = Frog(16f, 5f);
        Renderer tongue = f.tongue.GetComponent<Renderer>();
        f.damage = f.thawTime = 1f;
        Assert.Equal(f.transform.parent, f.lilyPad.transform.parent);
        Frames.Run(1f);
        Assert.True(On(f, "Warning") && f.sprites.transform.localScale.x < 0f);
        Assert.False(On(behind, "Warning") || On(far, "Warning"));
        Frames.Run(0.7f);
        Assert.True(tongue.enabled && On(f, "Attack") && On(f, "Tongue"));
        Assert.Equal(2f, Player.instance.health);
        Frames.Run(0.8f);
        Assert.False(tongue.enabled);
        Frames.Run(2f);
        f.OnIced();
        Assert.True(On(f, "Ice") && !tongue.enabled);
        Frames.Run(2.9f);
        Assert.False(On(f, "Ice") || On(f, "Warning"));
        Frames.Run(0.3f);
        Assert.True(On(f, "Warning"));
        Frames.Run(16.5f);
        Assert.True(On(behind, "IdleA") && On(behind, "IdleB"));
    }
}
