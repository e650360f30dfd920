using System;
using System.Collections.Generic;
using UnityEngine;

public static class DrawingUtilities
{
    public static float DistanceSquared(Vector3 a, Vector3 b) => throw null;
    public static float AngleBetweenPoints(Vector2 a, Vector2 b) => throw null;
}
