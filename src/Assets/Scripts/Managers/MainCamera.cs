using System;
using System.Collections.Generic;
using UnityEngine;

public enum CameraTransitionType { Linear, Decelerating }

public class MainCamera : MonoBehaviour
{
    public static MainCamera instance;
    public CameraTransitionType transitionMode;
    public bool preventDamage;
    public bool finalBossBehavior;
    public bool skippingCutscene;
    public void StartCinematic(Transform target, Vector3 offset, float time, bool a, bool b, bool c) => throw null;
    public void EndCinematic(bool b) => throw null;
    public void Shake(float duration, float intensity) => throw null;
}
