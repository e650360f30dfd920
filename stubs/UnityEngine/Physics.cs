// Stand-in for the Unity engine, which can't run here: colliders as boxes, contacts, raycasts.
using System.Collections.Generic;

namespace UnityEngine;

public class Collider : Component
{
    public bool enabled { get; set; } = true;
    public bool isTrigger { get; set; }
    public Bounds bounds => new(transform.position, Size(Vector3.Abs(transform.lossyScale)));

    internal virtual Vector3 Size(Vector3 scale) => scale;

    public Rigidbody attachedRigidbody => Body(transform);
    static Rigidbody Body(Transform t) => t == null ? null : t.GetComponent<Rigidbody>() ?? Body(t.parent);
}

public class SphereCollider : Collider
{
    public float radius { get; set; } = 0.5f;

    internal override Vector3 Size(Vector3 scale) => Vector3.one * (2 * radius * Mathf.Max(scale.x, Mathf.Max(scale.y, scale.z)));
}

public class CapsuleCollider : Collider
{
    public float radius { get; set; } = 0.5f;
    public float height { get; set; } = 2;

    internal override Vector3 Size(Vector3 scale) => Vector3.Scale(new(2 * radius, Mathf.Max(height, 2 * radius), 2 * radius), scale);
}

public class BoxCollider : Collider
{
    public Vector3 size { get; set; } = Vector3.one;

    internal override Vector3 Size(Vector3 scale) => Vector3.Scale(size, scale);
}

public class Rigidbody : Component
{
    public bool isKinematic { get; set; }
    public Vector3 velocity { get; set; }
    public bool useGravity { get; set; } = true;
}

public class Collision
{
    public Collider collider { get; internal set; }
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}

public static class Physics
{
    internal static HashSet<(Collider, Collider)> touching = new();

    static List<Collider> Live() => EngineLoop.Live<Collider>().FindAll(c => c.enabled);
    static bool Dynamic(Collider c) => c.attachedRigidbody is Rigidbody b && !b.isKinematic;

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        Ray ray = new(origin, direction);
        hitInfo = default;
        foreach (var c in Live())
            if ((layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.IntersectRay(ray, out float d) && d >= 0 && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
                hitInfo = new() { distance = d, point = origin + ray.direction * d, hitCollider = c };
        return hitInfo.collider != null;
    }

    static bool Under(Transform t, Transform a) => t != null && (t == a || Under(t.parent, a));

    // Strict overlap; never two colliders of one GameObject or of a GameObject and its ancestor.
    static bool Touch(Collider a, Collider b) =>
        !Under(a.transform, b.transform) && !Under(b.transform, a.transform) && a.bounds.Gap(b.bounds) is Vector3 g && g.x < 0 && g.y < 0 && g.z < 0;

    internal static void Step(float deltaTime)
    {
        foreach (var body in EngineLoop.Live<Rigidbody>()) if (!body.isKinematic) body.transform.position += body.velocity * deltaTime;
        var all = Live();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < all.Count; i++)
            for (int j = i + 1; j < all.Count; j++)
                if (Touch(all[i], all[j])) now.Add((all[i], all[j]));
        foreach (var (a, b) in now) Contact(a, b, touching.Remove((a, b)) || touching.Remove((b, a)) ? "Stay" : "Enter");
        foreach (var (a, b) in touching) Contact(a, b, "Exit");
        touching = now;
        // Push-out along the axis of least overlap, half each if both bodies move.
        foreach (var (a, b) in now)
        {
            bool da = Dynamic(a), db = Dynamic(b);
            if (a.isTrigger || b.isTrigger || !(da || db) || !Touch(a, b)) continue;
            Vector3 gap = a.bounds.Gap(b.bounds);
            int k = gap.x >= gap.y && gap.x >= gap.z ? 0 : gap.y >= gap.z ? 1 : 2;
            float depth = (a.bounds.center[k] >= b.bounds.center[k] ? -gap[k] : gap[k]) / (da && db ? 2 : 1);
            Vector3 push = new(k == 0 ? depth : 0, k == 1 ? depth : 0, k == 2 ? depth : 0);
            if (da) a.attachedRigidbody.transform.position += push;
            if (db) b.attachedRigidbody.transform.position -= push;
        }
    }

    static void Contact(Collider a, Collider b, string phase)
    {
        bool trigger = a.isTrigger || b.isTrigger;
        foreach (var (me, other) in new[] { (a, b), (b, a) })
            EngineLoop.SendToAll(me.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : new Collision { collider = other });
    }
}
