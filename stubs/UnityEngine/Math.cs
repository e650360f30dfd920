// Stand-in for the Unity engine, which can't run here: the maths.
using System;
using static UnityEngine.Mathf;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 zero => new(0, 0);
    public static Vector2 one => new(1, 1);
    public float sqrMagnitude => x * x + y * y;
    public float magnitude => Sqrt(sqrMagnitude);
    public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;
    public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static Vector2 operator /(Vector2 a, float d) => new(a.x / d, a.y / d);
    public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;
    public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public override bool Equals(object other) => other is Vector2 v && x == v.x && y == v.y;
    public override int GetHashCode() => (x, y).GetHashCode();
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2})");
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new(0, 0, 0);
    public static Vector3 one => new(1, 1, 1);
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 down => new(0, -1, 0);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);
    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => Sqrt(sqrMagnitude);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
    public void Normalize() => this = normalized;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    internal static Vector3 Divide(Vector3 a, Vector3 b) => Scale(a, new(b.x == 0 ? 0 : 1 / b.x, b.y == 0 ? 0 : 1 / b.y, b.z == 0 ? 0 : 1 / b.z));
    internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
    internal static Vector3 Abs(Vector3 a) => new(Mathf.Abs(a.x), Mathf.Abs(a.y), Mathf.Abs(a.z));
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Clamp01(t);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 diff = target - current;
        float dist = diff.magnitude;
        return dist <= maxDistanceDelta || dist == 0 ? target : current + diff / dist * maxDistanceDelta;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    public override bool Equals(object other) => other is Vector3 v && (x, y, z) == (v.x, v.y, v.z);
    public override int GetHashCode() => (x, y, z).GetHashCode();
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
    Quaternion(Vector3 v, float w) : this(v.x, v.y, v.z, w) { }

    public static Quaternion identity => new(0, 0, 0, 1);
    Vector3 v => new(x, y, z);

    // Unity's order: z first, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
    public static Quaternion AngleAxis(float angle, Vector3 axis) => new(axis.normalized * Sin(angle * Deg2Rad / 2), Cos(angle * Deg2Rad / 2));
    public static Quaternion Inverse(Quaternion q) => new(-q.v, q.w);

    public Vector3 eulerAngles { get => Angles(this * Vector3.forward, this * Vector3.right); set => this = Euler(value); }

    static float Wrap(float degrees) => (degrees % 360 + 360) % 360;

    // Pitch and yaw that turn forward onto f, then the roll that turns right onto r; in [0, 360).
    static Vector3 Angles(Vector3 f, Vector3 r)
    {
        Vector3 e = new(Atan2(-f.y, Sqrt(f.x * f.x + f.z * f.z)) * Rad2Deg, Atan2(f.x, f.z) * Rad2Deg, 0);
        Quaternion q = Euler(e);
        return new(Wrap(e.x), Wrap(e.y), Wrap(Atan2(Vector3.Dot(r, q * Vector3.up), Vector3.Dot(r, q * Vector3.right)) * Rad2Deg));
    }

    public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => Euler(Angles(forward.normalized, Vector3.Cross(upwards, forward).normalized));

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        float s = Vector3.Dot(a.v, b.v) + a.w * b.w < 0 ? -1 : 1, w = Mathf.Lerp(a.w, b.w * s, t);
        Vector3 v = Vector3.Lerp(a.v, b.v * s, t);
        float n = Sqrt(v.sqrMagnitude + w * w);
        return new(v / n, w / n);
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(b.v * a.w + a.v * b.w + Vector3.Cross(a.v, b.v), a.w * b.w - Vector3.Dot(a.v, b.v));

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        Vector3 t = Vector3.Cross(rotation.v, point) * 2;
        return point + t * rotation.w + Vector3.Cross(rotation.v, t);
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    public Color(float r, float g, float b) : this(r, g, b, 1) { }

    public static Color white => new(1, 1, 1);
    public static Color black => new(0, 0, 0);
    public static Color red => new(1, 0, 0);
    public static Color clear => new(0, 0, 0, 0);

    public static Color Lerp(Color a, Color b, float t) => new(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));

    public static bool operator ==(Color p, Color q) => new Vector3(p.r - q.r, p.g - q.g, p.b - q.b).sqrMagnitude + (p.a - q.a) * (p.a - q.a) < 1e-10f;
    public static bool operator !=(Color p, Color q) => !(p == q);
    public override bool Equals(object other) => other is Color c && (r, g, b, a) == (c.r, c.g, c.b, c.a);
    public override int GetHashCode() => (r, g, b, a).GetHashCode();
    public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
}

public struct Bounds
{
    public Bounds(Vector3 center, Vector3 size) => (this.center, extents) = (center, size / 2);

    public Vector3 center { get; set; }
    public Vector3 extents { get; set; }
    public Vector3 size { get => extents * 2; set => extents = value / 2; }
    public Vector3 min => center - extents;
    public Vector3 max => center + extents;

    public bool Contains(Vector3 point) => SqrDistance(point) == 0;

    // Per axis, how far apart the boxes are (negative: how deep they overlap).
    internal Vector3 Gap(Bounds b) => Vector3.Abs(center - b.center) - extents - b.extents;
    public bool Intersects(Bounds bounds) => Gap(bounds) is Vector3 g && g.x <= 0 && g.y <= 0 && g.z <= 0;

    public float SqrDistance(Vector3 point)
    {
        Vector3 d = Vector3.Abs(point - center) - extents;
        return Vector3.Scale(d, new(d.x > 0 ? 1 : 0, d.y > 0 ? 1 : 0, d.z > 0 ? 1 : 0)).sqrMagnitude;
    }

    // Slab test; the distance is negative from inside.
    public bool IntersectRay(Ray ray, out float distance)
    {
        float near = float.NegativeInfinity, far = float.PositiveInfinity;
        for (int i = 0; i < 3; i++)
        {
            float o = ray.origin[i], d = ray.direction[i], lo = min[i], hi = max[i];
            if (d == 0)
            {
                if (o < lo || o > hi) { distance = 0; return false; }
                continue;
            }
            float t1 = (lo - o) / d, t2 = (hi - o) / d;
            near = Max(near, Min(t1, t2));
            far = Min(far, Max(t1, t2));
        }
        distance = near;
        return far >= Max(near, 0);
    }
}

public struct Ray
{
    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction.normalized);

    public Vector3 origin { get; }
    public Vector3 direction { get; }
}

public struct RaycastHit
{
    internal Collider hitCollider;

    public float distance { get; set; }
    public Vector3 point { get; set; }
    public Collider collider => hitCollider;
}

public struct Mathf
{
    public const float PI = 3.14159274F;
    public const float Rad2Deg = 57.29578F;
    public const float Deg2Rad = PI / 180;
    public const float Infinity = float.PositiveInfinity;

    public static float Abs(float f) => Math.Abs(f);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    public static float Clamp01(float value) => Clamp(value, 0, 1);
    public static float Sin(float f) => MathF.Sin(f);
    public static float Cos(float f) => MathF.Cos(f);
    public static float Tan(float f) => MathF.Tan(f);
    public static float Asin(float f) => MathF.Asin(f);
    public static float Acos(float f) => MathF.Acos(f);
    public static float Atan(float f) => MathF.Atan(f);
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static float Sqrt(float f) => MathF.Sqrt(f);
    public static float Pow(float f, float p) => MathF.Pow(f, p);
    public static float Exp(float power) => MathF.Exp(power);
    public static float Round(float f) => MathF.Round(f);
    public static int RoundToInt(float f) => (int)Round(f);
    public static int FloorToInt(float f) => (int)MathF.Floor(f);
    public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    public static float Min(float a, float b) => Math.Min(a, b);
    public static float Max(float a, float b) => Math.Max(a, b);
    public static int Min(int a, int b) => Math.Min(a, b);
    public static int Max(int a, int b) => Math.Max(a, b);
    public static float MoveTowards(float current, float target, float maxDelta) => Abs(target - current) <= maxDelta ? target : current + Sign(target - current) * maxDelta;
    public static bool Approximately(float a, float b) => Abs(b - a) < Max(1e-6f * Max(Abs(a), Abs(b)), float.Epsilon * 8);
}
