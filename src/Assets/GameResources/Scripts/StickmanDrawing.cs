using System;
using System.Collections.Generic;
using UnityEngine;

public class StickmanDrawing : MonoBehaviour
{
    public StickmanDistortion distortion;
    public Material materialOverride;
    public Transform leftFootWorld;
    public Transform rightFootWorld;
    public Transform leftHandWorld;
    public Transform rightHandWorld;
    public Vector2? leftFoot;
    public Vector2? rightFoot;
    public bool forceDraw;
    public float Kill(DamageSource damageSource) => throw null;
    public void Remove() => throw null;
    public void SetStickman(Stickman stickman) => throw null;
}
