// Stand-in for the Unity engine, which can't run here: the frame loop, messages, coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public sealed class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class WaitForFixedUpdate { }

public static class EngineLoop
{
    internal class Routine
    {
        public MonoBehaviour owner;
        public Stack<IEnumerator> stack = new();
        public object wait;
        public int frame;
        public double until;
    }

    internal static List<GameObject> scene = new();
    internal static List<Object> doomed = new();
    internal static List<Routine> routines = new();
    static Dictionary<(System.Type, string, int), MethodInfo> _methods = new();
    static int _frame;

    internal static List<T> Live<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

    // The most-derived method of that name and arity, any access level; exceptions reach the host unwrapped.
    internal static void Send(MonoBehaviour target, string message, params object[] args)
    {
        var key = (target.GetType(), message, args.Length);
        if (!_methods.TryGetValue(key, out MethodInfo found))
            for (System.Type t = key.Item1; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
        (_methods[key] = found)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    static bool Runs(MonoBehaviour m) => m.enabled && m.gameObject.activeInHierarchy;

    internal static void SendToAll(GameObject target, string message, params object[] args)
    {
        foreach (var m in target.components.OfType<MonoBehaviour>().ToArray()) if (Runs(m)) Send(m, message, args);
    }

    internal static void Awaken(MonoBehaviour m)
    {
        m.awoken = true;
        Send(m, "Awake");
        if (Runs(m)) Send(m, "OnEnable");
    }

    // Start goes to behaviours that haven't started, the rest to those that have.
    static void Broadcast(string message)
    {
        foreach (var m in Live<MonoBehaviour>())
        {
            if (!Runs(m) || m.started != (message != "Start")) continue;
            m.started = true;
            Send(m, message);
        }
    }

    // Runs until the routine yields something other than a nested IEnumerator.
    internal static void Resume(Routine r)
    {
        while (r.stack.TryPeek(out IEnumerator top))
        {
            if (!top.MoveNext()) r.stack.TryPop(out _);
            else if (r.stack.Count > 0 && top.Current is IEnumerator nested) r.stack.Push(nested);
            else
            {
                (r.wait, r.frame, r.until) = (top.Current, _frame, Time.now + (top.Current is WaitForSeconds w ? w.seconds : 0));
                return;
            }
        }
    }

    // Paused while the owner is inactive, stopped when it is destroyed.
    static void RunRoutines(bool fixedPass)
    {
        routines.RemoveAll(r => r.stack.Count == 0 || r.owner.destroyed);
        foreach (var r in routines.ToArray())
        {
            if (r.stack.Count == 0 || !r.owner.gameObject.activeInHierarchy) continue;
            if (fixedPass ? r.wait is WaitForFixedUpdate : !(r.wait is WaitForFixedUpdate) && r.frame < _frame && Time.now + 1e-6 >= r.until) Resume(r);
        }
    }

    public static void Step(float deltaTime)
    {
        (Time.deltaTime, Time.now, _frame) = (deltaTime, Time.now + deltaTime, _frame + 1);
        Broadcast("Start");
        Broadcast("FixedUpdate");
        Physics.Step(deltaTime);
        RunRoutines(true);
        Broadcast("Update");
        RunRoutines(false);
        foreach (var a in Live<Animator>()) if (a.enabled) a.Advance(deltaTime);
        Broadcast("LateUpdate");
        for (int i = 0; i < doomed.Count; i++) Kill(doomed[i]);
        doomed.Clear();
        Input.held.Clear();
    }

    static void Kill(Object o)
    {
        if (o.destroyed) return;
        if (o is GameObject g)
        {
            foreach (var c in g.components.ToArray()) Kill(c);
            foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
            scene.Remove(g);
        }
        else if (o is Component c)
        {
            if (c is MonoBehaviour m && m.awoken)
            {
                if (Runs(m)) Send(m, "OnDisable");
                Send(m, "OnDestroy");
            }
            c.gameObject.components.Remove(c);
        }
        o.destroyed = true;
    }

    // Empties the scene without messages; what was in it counts as destroyed.
    public static void Clear()
    {
        foreach (var o in scene.SelectMany(g => g.components.Append<Object>(g)).ToList()) o.destroyed = true;
        scene.Clear();
        doomed.Clear();
        routines.Clear();
        Physics.touching.Clear();
        Input.held.Clear();
        (Time.now, Time.deltaTime, _frame) = (0, 0, 0);
    }
}
