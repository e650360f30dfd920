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
}
