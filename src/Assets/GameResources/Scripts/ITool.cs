using UnityEngine;

public enum ToolType { None, Pickaxe, Sword, Key }

public interface ITool
{
    ToolType toolType { get; }
    float toolPower { get; }
    EpicColor toolColor { get; }
    float toolSpeed { get; }
    void SetHand(Hand hand, Transform handTransform);
    void PlayInteractAnimation();
}
