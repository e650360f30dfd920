using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StickmanWalkTests
{
    [Fact]
    public void WalksToAPointAndStandsIdleThere()
    {
        Level.Build();
        Player player = Level.CreateStickman<Player>("Player", new Vector3(0f, 4.25f, 0f));
        Frames.Run(0.1f);

        player.WalkToPoint(new Vector2(10f, 5f));
        Frames.Run(0.1f);
        Assert.Equal(StickmanAction.Walking, player.currentAction);
        Frames.Run(2f);

        Assert.Equal(StickmanAction.Idle, player.currentAction);
        Assert.Equal(10f, player.transform.position.x, 2);
        Assert.Equal(5f, player.transform.position.z, 2);
    }

    [Fact]
    public void WalkTriggerWalksToWalkLocationAndDrivesTheAnimator()
    {
        Player player = Spawn();
        Animator anim = player.stickman.distortion.animator;
        player.walkLocation = new Vector2(0f, -10f);
        player.walkTrigger = true;
        Frames.Run(0.02f);
        Assert.Equal(180f, player.angleToTarget, 2);
        Assert.Equal(0.5f, anim.GetFloat("MoveDirection"), 3);
        Assert.True(anim.GetBool("Moving"));
        Frames.Run(1f);
        Assert.Equal(-10f, player.transform.position.z, 2);
        Assert.False(anim.GetBool("Moving"));
    }

    [Fact]
    public void WalksInXAndYWithYWalking()
    {
        Player player = Spawn();
        player.yWalking = true;
        player.WalkToPoint(new Vector3(3f, 12f, 50f));
        Frames.Run(1f);
        Assert.Equal(StickmanAction.Idle, player.currentAction);
        Assert.Equal(new Vector3(3f, 12f, 0f), player.transform.position);
    }

    [Fact]
    public void PathToWalksRoundAWallAndFindsNoPathIntoIt()
    {
        Player player = Spawn("Wall", 5f, 2f, 8f);
        Assert.False(player.PathTo(new Vector3(5f, 0f, 0f)));
        Assert.True(player.PathTo(new Vector3(10f, 0f, 0f)));
        AssertArrives(player, 3f);
    }

    [Fact]
    public void WalkOnPathPassesEachWaypointInOrder()
    {
        Player player = Spawn();
        List<Transform> path = new List<Transform>();
        for (int i = 0; i < 3; i++)
        {
            path.Add(new GameObject().transform);
            path[i].position = new Vector3(i < 2 ? 5f : 0f, 4.25f, i > 0 ? 5f : 0f);
        }
        player.WalkOnPath(path);
        int next = 0;
        for (int i = 0; i < 120; i++)
        {
            Frames.Run(0.02f);
            if (next < 3 && Vector3.Distance(player.transform.position, path[next].position) < 0.1f)
            {
                next++;
            }
        }
        Assert.Equal(3, next);
        Assert.Equal(StickmanAction.Idle, player.currentAction);
    }

    [Fact]
    public void GetsUnstuckFromAWallAfterThirtyFramesByPathingRoundIt()
    {
        Player player = Spawn("Wall", 5f, 2f, 8f);
        player.WalkToPoint(new Vector2(10f, 0f));
        Frames.Run(0.4f);
        Assert.False(player.pathWalking);
        AssertArrives(player, 3f);
    }

    [Fact]
    public void GivesUpStuckOnAWallWithNoWayRound()
    {
        Player player = Spawn("Wall", 8f, 6f, 6f);
        player.WalkToPoint(new Vector2(8f, 0f));
        Frames.Run(0.4f);
        Assert.Equal(StickmanAction.Walking, player.currentAction);
        Frames.Run(0.4f);
        Assert.Equal(StickmanAction.Idle, player.currentAction);
        Assert.True(player.transform.position.x < 3f);
    }

    [Fact]
    public void InkSlowsItAndLeavingTheInkRestoresItsSpeed()
    {
        Player player = Spawn("Ink");
        player.WalkToPoint(new Vector2(10f, 0f));
        Frames.Run(0.4f);
        Assert.True(player.inInk);
        Assert.Equal(0.15f, player.speedMod);
        Assert.Equal(0.15f, player.stickman.distortion.animator.speed, 3);
        AssertArrives(player, 2f);
        Assert.False(player.inInk);
        Assert.Equal(1f, player.speedMod);
    }

    [Fact]
    public void WaterPutsItBackToPathRoundWhenTheMouseIsUpOrStopIfTheTargetIsWater()
    {
        Player player = Spawn("Water");
        player.WalkToPoint(new Vector2(10f, 0f));
        for (int i = 0; i < 30; i++)
        {
            Input.HoldMouseButton(0);
            Frames.Run(0.02f);
        }
        Assert.Equal(StickmanAction.Walking, player.currentAction);
        Assert.True(player.transform.position.x < 3f);
        AssertArrives(player, 2f);
        player.WalkToPoint(new Vector2(5f, 0f));
        Frames.Run(0.5f);
        Assert.Equal(StickmanAction.Idle, player.currentAction);
        Assert.True(player.transform.position.x > 7f);
    }

    // The player at the origin; a wall, or a trigger tagged Water or Ink, at (x, 0).
    private static Player Spawn(string tag = null, float x = 5f, float sizeX = 4f, float sizeZ = 4f)
    {
        Level.Build();
        if (tag != null)
        {
            GameObject box = Level.CreateBox(tag, new Vector3(x, 4f, 0f), new Vector3(sizeX, 8f, sizeZ));
            box.tag = tag == "Wall" ? "Untagged" : tag;
            box.GetComponent<Collider>().isTrigger = tag != "Wall";
        }
        Player player = Level.CreateStickman<Player>("Player", new Vector3(0f, 4.25f, 0f));
        Frames.Run(0.1f);
        return player;
    }

    private static void AssertArrives(Player player, float seconds)
    {
        Frames.Run(seconds);
        Assert.Equal(StickmanAction.Idle, player.currentAction);
        Assert.Equal(10f, player.transform.position.x, 0.1f);
        Assert.Equal(0f, player.transform.position.z, 0.1f);
    }
}
