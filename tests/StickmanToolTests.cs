using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static StickmanAction;
using static ToolType;

public class StickmanToolTests
{
    class Target : InteractableObject
    {
        public string hits = "";

        public override void Interact(ToolType toolType, float toolPower, EpicColor toolColor, Stickman stickman)
        {
            hits += $"{toolType} {toolPower} {stickman != null}";
        }
    }

    static Player NewPlayer()
    {
        Level.Build();
        return Level.CreateStickman<Player>("Player", new Vector3(0f, 4.25f, 0f));
    }

    [Fact]
    public void TheStartPrintsTheFightToAWinnerOr30Seconds()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Main();
        Console.SetOut(console);
        string text = output.ToString();
        float[] h = text.Split("health ").Skip(1).Select(s => float.Parse(s[..3])).ToArray();
        Assert.True(h.Length > 4 && h[^2] < h[0] && h[^1] < h[1]);
        Assert.Matches(@"(wins|passed)\.$", text);
    }

    [Fact]
    public void EquipNeedsADrawingAndSwapsToolsInTheHand()
    {
        Player player = NewPlayer();
        Player bare = new GameObject().AddComponent<Player>();
        ToolDrawing sword = Level.CreateSword(1f, 1f);
        ToolDrawing key = Level.CreateSword(1f, 1f);
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        bare.Equip(sword);
        Console.SetError(error);
        Assert.Contains("Could not equip Sword", log.ToString());
        player.activeHand = Hand.Left;
        player.Equip(sword);
        player.Equip(key, true);
        Assert.Same(player.stickman.leftHandWorld, key.transform.parent);
        player.Unequip();
        Assert.Null(player.activeTool);
        Frames.Run(0.1f);
        Assert.True(!sword && key);
        player.Equip(key);
        player.Unequip(true);
        Frames.Run(0.1f);
        Assert.False(key);
    }

    [Theory]
    [InlineData(Sword, Sword, Attacking, 1.5f, "Sword 2 True")]
    [InlineData(Pickaxe, Pickaxe, Chopping, 1.5f, "Pickaxe 2 True")]
    [InlineData(Key, Key, Unlocking, 1f, "Key 2 True")]
    [InlineData(Key, ToolType.None, Interacting, 1f, "None 0 False")]
    [InlineData(ToolType.None, Key, Idle, 1f, "")]
    public void ActsOnATargetByToolHitsMidwayThenIdles(ToolType tool, ToolType supported, StickmanAction action, float speed, string hits)
    {
        Player player = NewPlayer();
        player.soundSword = new AudioClip();
        GameObject go = new GameObject();
        go.transform.position = new Vector3(-5f, 1f, 0f);
        Target target = go.AddComponent<Target>();
        target.supportedToolTypes.Add(supported);
        target.playerTrigger = Level.CreateTrigger(go, "Reach", 6f);
        ToolDrawing drawing = Level.CreateSword(2f, 1.5f);
        drawing.type = tool;
        player.Equip(drawing);
        if (tool == ToolType.None)
        {
            player.Unequip();
        }
        Animator anim = player.stickman.distortion.animator;
        player.SetInteractTarget(target);
        Frames.Run(0.1f);
        Assert.Equal(action, player.currentAction);
        Assert.Equal(speed, anim.speed);
        Assert.Equal(action == Idle ? "Idle" : "player_chop_left", anim.currentState);
        Assert.Equal(tool == Sword, player.audioSource.played.Contains(player.soundSword));
        Frames.Run(0.25f);
        Assert.Equal(hits, target.hits);
        Frames.Run(1f);
        Assert.Equal(Idle, player.currentAction);
        Assert.Equal(hits, target.hits);
    }

    [Fact]
    public void SwordHurtsAndKnocksBackTheEnemyOnlyWhileEnabled()
    {
        Player player = NewPlayer();
        EnemyPitRat rat = Level.CreateEnemy<EnemyPitRat>("Rat", new Vector3(3f, 1f, 4f), 1f, 1f);
        rat.head = rat.transform;
        Swordable swordable = rat.GetComponent<Swordable>();
        swordable.enableInteraction = false;
        swordable.Interact(Sword, 1f, default, player);
        swordable.enableInteraction = true;
        Assert.Equal(3f, rat.health);
        swordable.Interact(Sword, 2f, default, player);
        Assert.Equal(1f, rat.health);
        Assert.True(rat.transform.position == new Vector3(3.6f, 1f, 4.8f));
        // slashes for DamageSource.Sword
        Assert.Contains(Renderer.FindObjectsOfType(typeof(Renderer)), r => r.name == "Slash");
    }
}
