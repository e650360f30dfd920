using System.Linq;
using UnityEngine;
using Xunit;
using static StickmanCutsceneAction;
using Info = StickmanInstructionInfo;

public class CutsceneTests
{
    static void Play(params Info[] infos)
    {
        Cutscene scene = new GameObject().AddComponent<Cutscene>();
        scene.instructions = infos.Select(i => new CutsceneInstruction { stickman = Player.instance, stickmanInfo = i }).ToList();
        CutsceneController.instance.StartCutscene(scene);
    }

    static Player NewPlayer()
    {
        Level.Build();
        Player player = Level.CreateStickman<Player>("Player", new Vector3(0f, 4.25f, 0f));
        Level.CreatePoint(player.gameObject, "Bubble", Vector3.up).gameObject.AddComponent<SpeechBubble>();
        Frames.Run(0.1f);
        return player;
    }

    [Fact]
    public void WalksThenSpeaksThenActsInOrder()
    {
        Player player = NewPlayer();
        SpeechBubble bubble = player.speechBubble;
        player.runSpeed = 3f;
        Transform mark = Level.CreatePoint(new GameObject(), "Mark", new Vector3(10f, 0f, 5f));
        Play(new Info { type = Walk, walkInfo = new StickmanInstructionWalkInfo { walkSpeed = 0.5f, walkTarget = mark, walkPosition = new Vector2(2f, 3f) } },
            new Info { type = Speech, speechInfo = new StickmanInstructionSpeechInfo { text = "Hi", fontSize = 30, show = true, showSpecial = true, specialIndex = 2 } },
            new Info { type = Action, actionInfo = new StickmanInstructionActionInfo { action = StickmanAction.Chopping } });
        Frames.Run(1f);
        Assert.Equal(1.5f, player.stickman.distortion.animator.speed);
        Assert.False(bubble.visible);

        Frames.Run(0.7f);
        Assert.Equal("(12.00, 4.25, 8.00)", player.transform.position.ToString());
        Assert.Equal(StickmanAction.Chopping, player.currentAction);
        Assert.Equal("Hi 30 2 True True", $"{bubble.text} {bubble.fontSize} {bubble.animationIndex} {bubble.visible} {bubble.showingAnimation}");
    }

    [Fact]
    public void TeleportOrSkipJumpsAndABubbleKeepsItsFontSize()
    {
        Player player = NewPlayer();
        SpeechBubble bubble = player.speechBubble;
        bubble.fontSize = 18;
        bubble.visible = bubble.showingAnimation = true;
        Play(new Info { type = Walk, walkInfo = new StickmanInstructionWalkInfo { walkPosition = new Vector2(6f, 7f), teleport = true } },
            new Info { type = Walk, walkInfo = new StickmanInstructionWalkInfo { walkPosition = new Vector2(-3f, 2f) } },
            new Info { type = Speech, speechInfo = new StickmanInstructionSpeechInfo { text = "Bye", hideSpecial = true } });
        Assert.Equal("(6.00, 4.25, 7.00)", player.transform.position.ToString());
        MainCamera.instance.skippingCutscene = true;
        Frames.Run(0.1f);
        Assert.Equal("(-3.00, 4.25, 2.00)", player.transform.position.ToString());
        Assert.Equal("Bye 18 False", $"{bubble.text} {bubble.fontSize} {bubble.visible || bubble.showingAnimation}");
    }
}
