using UnityEngine;

public class CutsceneInstruction
{
    public Stickman stickman;
    public StickmanInstructionInfo stickmanInfo;
}

public class StickmanInstructionInfo
{
    public StickmanCutsceneAction type;
    public StickmanInstructionWalkInfo walkInfo;
    public StickmanInstructionActionInfo actionInfo;
    public StickmanInstructionSpeechInfo speechInfo;
    public StickmanInstructionDrawingInfo drawingInfo;
}

public class StickmanInstructionWalkInfo
{
    public float walkSpeed;
    public Transform walkTarget;
    public Vector2 walkPosition;
    public bool teleport;
}

public class StickmanInstructionActionInfo
{
    public StickmanAction action;
}

public class StickmanInstructionDrawingInfo
{
    public StickmanVariant npcVariant;
}

public class StickmanInstructionSpeechInfo
{
    public int fontSize;
    public string text;
    public TextEffect textEffect;
    public bool show;
    public bool showSpecial;
    public bool hideSpecial;
    public int specialIndex;
    public int specialState;
}
