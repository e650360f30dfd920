using UnityEngine;
using Xunit;

public class StickmanHealthTests
{
    [Fact]
    public void HurtPlaysTheVoiceAndFlashesThroughTheInvincibilityTime()
    {
        Player player = Spawn();
        AudioClip ouch = new AudioClip("Ouch");
        player.soundsHurt = new[] { ouch };
        player.Hurt(1f);
        player.Hurt(1f);
        Assert.Equal(2f, player.health);
        Assert.Equal(new[] { ouch }, player.audioSource.played);
        Frames.Run(0.02f);
        Material flash = player.stickman.materialOverride;
        Assert.Equal(EpicColors.DamageRed, flash.color);
        Frames.Run(0.2f);
        Assert.Null(player.stickman.materialOverride);
        Frames.Run(0.4f);
        Assert.Null(player.stickman.materialOverride);
        player.Hurt(1f);
        Assert.Equal(1f, player.health);
    }

    [Fact]
    public void PreventDamageStopsHurtAndDebugTriggersHurtAndHealUpToMax()
    {
        Player player = Spawn();
        MainCamera.instance.preventDamage = true;
        player.Hurt(3f);
        MainCamera.instance.preventDamage = false;
        DLCManager.instance.preventDamage = true;
        player.Hurt(3f);
        Assert.Equal(3f, player.health);
        DLCManager.instance.preventDamage = false;
        player.soundsHurt = new AudioClip[0];
        player.damageTrigger = true;
        Frames.Run(0.02f);
        Assert.Equal(2.5f, player.health);
        Assert.Empty(player.audioSource.played);
        player.health = 1f;
        player.healTrigger = true;
        Frames.Run(0.02f);
        Assert.Equal(2f, player.health);
        player.GainHealth(5f);
        Assert.Equal(3f, player.health);
    }

    [Fact]
    public void DyingStopsAndPlaysTheDeathThenDestroysAnNpcButNotThePlayer()
    {
        Player player = Spawn();
        Stickman npc = Npc();
        npc.WalkToPoint(new Vector2(20f, 10f));
        Frames.Run(0.1f);
        npc.Hurt(3f);
        player.Hurt(3f);
        Assert.True(npc.isDead && player.isDead);
        Assert.False(npc.moving || npc.movingTowardTarget);
        Assert.True(npc.stickman.distortion.animator.GetBool("Death"));
        Frames.Run(0.9f);
        Assert.False(npc == null);
        Frames.Run(0.2f);
        Assert.True(npc == null);
        Assert.False(player == null);
    }

    [Fact]
    public void SetStickmanDrawingReplacesTheOldAndBillboardsForIntroOrBoss()
    {
        Player player = Spawn();
        StickmanDrawing old = player.stickman;
        Assert.Null(old.GetComponent<Billboard>());
        DrawingManager.instance.intro = true;
        StickmanDrawing drawing = Level.CreateDrawing();
        player.SetStickmanDrawing(drawing);
        player.WalkToPoint(new Vector2(10f, 0f));
        Frames.Run(0.02f);
        Assert.True(old == null);
        Assert.Same(player.transform, drawing.transform.parent);
        Assert.True(drawing.distortion.animator.GetBool("Moving"));
        Billboard billboard = drawing.GetComponent<Billboard>();
        Assert.True(billboard.x && !billboard.y && drawing.forceDraw);
        DrawingManager.instance.intro = false;
        MainCamera.instance.finalBossBehavior = true;
        player.SetStickmanDrawing(drawing = Level.CreateDrawing());
        Assert.True(drawing.GetComponent<Billboard>().y);
    }

    [Fact]
    public void ShadowLiesOnTheGroundFadingWithHeightAndColliderSizeResizesIt()
    {
        Player player = Spawn();
        Transform shadow = player.footOffset.transform.GetChild(0);
        Material shade = shadow.GetComponent<Renderer>().material;
        Assert.Equal(0.01f, shadow.position.y, 3);
        Assert.Equal(Color.white, shade.color);
        Assert.Equal(4.5f * 1.5f / 1.175f, shadow.localScale.x, 3);
        player.transform.position = new Vector3(0f, 14.25f, 0f);
        Frames.Run(0.02f);
        Assert.Equal(0.325f, shade.color.a, 3);
        Assert.Equal(4.5f * 1.5f / 2.175f, shadow.localScale.x, 3);
        player.transform.position = new Vector3(1000f, 4.25f, 0f);
        Frames.Run(0.02f);
        Assert.Equal(Color.clear, shade.color);
        player.SetColliderSize(new Vector3(0.2f, 2f, 1f));
        player.AdaptToStickman();
        Assert.Equal(1.25f, player.capsuleCollider.radius);
        Assert.Equal(17f, player.capsuleCollider.height);
        Assert.Equal(-4.551f, player.footOffset.transform.localPosition.z, 3);
        Assert.Equal(new Vector2(2f, 6.5f), (Vector2)shadow.localScale);
    }

    [Fact]
    public void ShrinkDestroysOnlyWhenAskedAndKinematicWaitsAFixedUpdate()
    {
        Player player = Spawn();
        Stickman npc = Npc();
        player.Shrink(1f, false);
        npc.Shrink(1f, true);
        player.SetIsKinematic(true);
        Assert.False(player.rigidbody.isKinematic);
        Frames.Run(0.02f);
        Assert.True(player.rigidbody.isKinematic);
        Frames.Run(0.48f);
        Assert.Equal(0.5f, npc.transform.localScale.x, 2);
        Frames.Run(0.6f);
        Assert.True(npc == null);
        Assert.False(player == null);
        Assert.Equal(Vector3.zero, player.transform.localScale);
    }

    private static Player Spawn()
    {
        Level.Build();
        Player player = Level.CreateStickman<Player>("Player", new Vector3(0f, 4.25f, 0f));
        Frames.Run(0.1f);
        return player;
    }

    private static Stickman Npc()
    {
        Stickman npc = Level.CreateStickman<Stickman>("Npc", new Vector3(20f, 4.25f, 0f));
        npc.stickmanType = StickmanType.Friend;
        Frames.Run(0.1f);
        return npc;
    }
}
