// Stand-in for the Unity engine, which can't run here: objects, components, transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    string _name;
    internal bool destroyed;

    public string name
    {
        get => this is Component c ? c.gameObject.name : _name;
        set { if (this is Component c) c.gameObject.name = value; else _name = value; }
    }

    internal static bool Alive(Object o) => (object)o != null && !o.destroyed;
    public static implicit operator bool(Object exists) => Alive(exists);
    public static bool operator ==(Object a, Object b) => (object)a == null || (object)b == null ? !Alive(a) && !Alive(b) : (object)a == b;
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
    public override int GetHashCode() => base.GetHashCode();

    public static void Destroy(Object obj)
    {
        if (Alive(obj) && !(obj is Transform)) EngineLoop.doomed.Add(obj);
    }

    public static Object Instantiate(Object original)
    {
        var copy = Copy((GameObject)original, null);
        foreach (var m in copy.GetComponentsInChildren<MonoBehaviour>())
            if (!m.awoken && m.gameObject.activeInHierarchy) EngineLoop.Awaken(m);
        return copy;
    }

    static GameObject Copy(GameObject g, Transform parent)
    {
        GameObject copy = new(g.name) { tag = g.tag, layer = g.layer, active = g.active };
        Transform t = copy.transform, s = g.transform;
        t.SetParent(parent);
        (t.localPosition, t.localRotation, t.localScale) = (s.localPosition, s.localRotation, s.localScale);
        foreach (var c in g.components.Skip(1))
        {
            var cc = (Component)c.MemberwiseClone();
            cc.go = copy;
            cc.Cloned();
            copy.components.Add(cc);
        }
        foreach (var child in s.children) Copy(child.gameObject, t);
        return copy;
    }

    public static Object FindObjectOfType(System.Type type) => FindObjectsOfType(type).FirstOrDefault();
    public static Object[] FindObjectsOfType(System.Type type) => EngineLoop.Live<Component>().Where(type.IsInstanceOfType).ToArray();
}

public sealed class GameObject : Object
{
    internal List<Component> components = new();
    internal bool active = true, inScene;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name) : this(name, true) { }

    internal GameObject(string name, bool inScene)
    {
        (this.name, this.inScene, transform) = (name, inScene, new Transform { go = this });
        components.Add(transform);
        if (inScene) EngineLoop.scene.Add(this);
    }

    public Transform transform { get; }
    public string tag { get; set; } = "Untagged";
    public int layer { get; set; }
    public bool activeSelf => active;
    public bool activeInHierarchy => inScene && active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        active = value;
        if (was != activeInHierarchy) Activated(this, !was);
    }

    static void Activated(GameObject g, bool on)
    {
        foreach (var m in g.components.OfType<MonoBehaviour>().ToArray())
        {
            if (on && !m.awoken) EngineLoop.Awaken(m);
            else if (m.awoken && m.enabled) EngineLoop.Send(m, on ? "OnEnable" : "OnDisable");
        }
        foreach (var t in g.transform.children.ToArray())
            if (t.gameObject.active) Activated(t.gameObject, on);
    }

    public T AddComponent<T>() where T : Component
    {
        var c = (T)System.Activator.CreateInstance(typeof(T), true);
        c.go = this;
        components.Add(c);
        if (c is MonoBehaviour m && activeInHierarchy) EngineLoop.Awaken(m);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T GetComponentInChildren<T>() => Collect(new List<T>(), false).FirstOrDefault();
    public T[] GetComponentsInChildren<T>() => Collect(new List<T>(), true).ToArray();

    // Depth-first, self first; GetComponentInChildren skips inactive objects.
    List<T> Collect<T>(List<T> found, bool inactiveToo)
    {
        if (!active && !inactiveToo) return found;
        found.AddRange(components.OfType<T>());
        foreach (var child in transform.children) child.gameObject.Collect(found, inactiveToo);
        return found;
    }

    public static GameObject[] FindGameObjectsWithTag(string tag) => EngineLoop.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
}

public class Component : Object
{
    internal GameObject go;

    public Transform transform => go.transform;
    public GameObject gameObject => go;
    public string tag { get => go.tag; set => go.tag = value; }
    public T GetComponent<T>() => go.GetComponent<T>();
    public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();

    internal virtual void Cloned() { }
}

public class Behaviour : Component
{
    bool _enabled = true;

    public bool enabled
    {
        get => _enabled;
        set
        {
            if (_enabled == value) return;
            _enabled = value;
            if (this is MonoBehaviour m && m.awoken && go.activeInHierarchy) EngineLoop.Send(m, value ? "OnEnable" : "OnDisable");
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    internal override void Cloned() => awoken = started = false;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var r = new EngineLoop.Routine { owner = this };
        r.stack.Push(routine);
        EngineLoop.routines.Add(r);
        EngineLoop.Resume(r);
        return new Coroutine();
    }

    public void StopAllCoroutines() => EngineLoop.routines.FindAll(r => r.owner == this).ForEach(r => r.stack.Clear());
}

public sealed class Coroutine { }

public class Transform : Component
{
    Transform _parent;
    internal List<Transform> children = new();

    internal Transform() { }

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;

    Vector3 ToParent(Vector3 p) => _parent == null ? p : _parent.TransformPoint(p);
    Vector3 FromParent(Vector3 p) => _parent == null ? p : _parent.InverseTransformPoint(p);
    public Vector3 position { get => ToParent(localPosition); set => localPosition = FromParent(value); }

    public Quaternion rotation
    {
        get => _parent == null ? localRotation : _parent.rotation * localRotation;
        set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
    }

    public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
    public Vector3 forward => rotation * Vector3.forward;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];

    // Keeps the world position, rotation and scale.
    public Transform parent
    {
        get => _parent;
        set
        {
            if ((object)value == _parent) return;
            var (p, r, s) = (position, rotation, lossyScale);
            SetParent(value);
            (position, rotation) = (p, r);
            localScale = _parent == null ? s : Vector3.Divide(s, _parent.lossyScale);
        }
    }

    internal void SetParent(Transform value)
    {
        _parent?.children.Remove(this);
        _parent = value;
        _parent?.children.Add(this);
    }

    public Vector3 TransformPoint(Vector3 point) => ToParent(localPosition + localRotation * Vector3.Scale(localScale, point));
    public Vector3 InverseTransformPoint(Vector3 point) => Vector3.Divide(Quaternion.Inverse(localRotation) * (FromParent(point) - localPosition), localScale);

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 dir = worldPosition - position;
        if (dir.sqrMagnitude > 0) rotation = Quaternion.LookRotation(dir, Vector3.up);
    }
}
