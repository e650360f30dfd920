using UnityEngine;

public static class DrawingUtilities
{
    public static float DistanceSquared(Vector3 a, Vector3 b)
    {
        return (b - a).sqrMagnitude;
    }

    // Radians, counter-clockwise from the x axis.
    public static float AngleBetweenPoints(Vector2 a, Vector2 b)
    {
        return Mathf.Atan2(b.y - a.y, b.x - a.x);
    }
}
