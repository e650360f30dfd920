using UnityEngine;
using Xunit;

public class InkBlobTests
{
    static readonly Vector3 Home = new Vector3(20f, 1f, 20f);

    [Fact]
    public void PatrolsAnEllipseAboutWhereItStartedButNotWhileFrozen()
    {
        EnemyInkBlob blob = Blob(4f, 5f);
        blob.derp = true;
        Frames.Run(0.1f);
        Vector3 p = blob.transform.position - Home;
        Assert.Equal(1f, p.x * p.x / 16f + p.z * p.z / 25f, 3);
        Assert.True(blob.health == 12f && blob.animator.GetBool("Derp"));
        Frames.Run(6f);
        Assert.True(Vector3.Distance(p, blob.transform.position - Home) < 0.01f);
        blob.OnIced();
        Frames.Run(1f);
        Assert.True(Vector3.Distance(p, blob.transform.position - Home) < 0.01f);
    }

    [Fact]
    public void CrossesACompletedWireOnItsPath()
    {
        EnemyInkBlob blob = Blob(4f, 5f);
        Frames.Run(0.1f);
        WireDrawing wire = Wire(20f);
        Frames.Run(6f);
        Assert.True(wire.wireState == WireState.Crossed && blob.animator.GetBool("Wire"));
    }

    [Fact]
    public void IgnoresWiresOutsideItsPatrolRadiusAndDropsDestroyedOnes()
    {
        EnemyInkBlob blob = Blob(0.1f, 0.1f);
        blob.thawTime = 0.2f;
        Frames.Run(0.1f);
        blob.OnIced();
        WireDrawing outside = Wire(21f), dropped = Wire(20f), kept = Wire(20f);
        Frames.Run(0.1f);
        Object.Destroy(dropped.gameObject);
        Frames.Run(0.5f);
        Assert.Equal(WireState.Crossed, kept.wireState);
        Assert.True(outside.wireState == WireState.Intact && dropped.wireState == WireState.Intact);
    }

    [Fact]
    public void KKeyDoesNotHurtItAndItsDeathStopsInkTellsThePuzzleAndGivesTheEasterEgg()
    {
        EnemyInkBlob blob = Blob(4f, 5f);
        ParticleSystem ink = blob.gameObject.AddComponent<ParticleSystem>();
        PuzzleControllerLevel3Middle puzzle = new GameObject().AddComponent<PuzzleControllerLevel3Middle>();
        TextAsset egg = blob.easterEgg = new TextAsset("egg");
        blob.colorBuddyIntimidator = true;
        Frames.Run(0.1f);
        Input.PressKey("k");
        Frames.Run(0.1f);
        Assert.Equal(12f, blob.health);
        blob.Hurt(12f);
        Assert.True(!ink.isPlaying && puzzle.intimidatorsKilled == 1);
        Frames.Run(1.1f);
        Assert.Contains(egg, GameScreen.instance.secretStickmen);
    }

    static EnemyInkBlob Blob(float x, float z)
    {
        Level.Build();
        Level.CreateStickman<Player>("Player", Vector3.up * 4.25f);
        EnemyInkBlob blob = Level.CreateEnemy<EnemyInkBlob>("InkBlob", Home, 5f, 2f);
        blob.patrolDistance = new Vector2(x, z);
        return blob;
    }

    static WireDrawing Wire(float x)
    {
        WireDrawing wire = new GameObject().AddComponent<WireDrawing>();
        wire.lines = [new Line { abstractPoints = [new Vector3(x, 1f, 10f), new Vector3(x, 1f, 30f)] }];
        return wire;
    }
}
