using System;
using System.Collections.Generic;
using UnityEngine;

public class StickmanDistortion : MonoBehaviour
{
    public bool actionTrigger;
    public bool actionEndTrigger;
    public Animator animator;
    public float leftHeight;
    public float oHeight;
    public Vector3 Distort(Vector2 point) => throw null;
    public void ActionTrigger() => throw null;      // needed through a gap: animation events set actionTrigger
    public void ActionEndTrigger() => throw null;   // and actionEndTrigger (Unity calls them by name)
}
