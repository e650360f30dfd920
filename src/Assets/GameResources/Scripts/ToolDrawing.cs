using System;
using System.Collections.Generic;
using UnityEngine;

public class ToolDrawing : MonoBehaviour, ITool   // the one ITool
{
    public ToolType toolType => throw null;
    public float toolPower => throw null;
    public EpicColor toolColor => throw null;
    public float toolSpeed => throw null;
    public void SetHand(Hand hand, Transform handTransform) => throw null;
    public void PlayInteractAnimation() => throw null;
    public void Remove() => throw null;
}
