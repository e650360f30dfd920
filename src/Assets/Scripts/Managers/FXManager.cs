using System;
using System.Collections.Generic;
using UnityEngine;

public enum FXType { Slash, Alert }

public class FXManager : MonoBehaviour
{
    public static FXManager instance;
    public void Show(FXType type, Vector3 position, float scale, bool flip, Transform parent = null) => throw null;
}
