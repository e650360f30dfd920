using System;
using System.Collections.Generic;
using UnityEngine;

public enum WireState { Intact, Crossed }

public class WireDrawing : MonoBehaviour
{
    public WireState wireState;
    public List<Line> lines;
    public Bounds bounds;
}
