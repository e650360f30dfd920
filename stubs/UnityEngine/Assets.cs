// Stand-in for the Unity engine, which can't run here: assets, sound, input, time, randomness, logging.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Resources
{
    static string Name(string path) => path.Substring(path.LastIndexOf('/') + 1);
    public static Object Load(string path) => new GameObject(Name(path), false).AddComponent<Renderer>().gameObject;

    public static T Load<T>(string path) where T : Object
    {
        Object o = typeof(T) == typeof(Shader) ? new Shader(Name(path)) : typeof(T) == typeof(TextAsset) ? new TextAsset { name = Name(path) } : Load(path);
        return o as T;
    }
}

public sealed class Shader : Object
{
    public Shader(string name) { this.name = name; }
}

public class Material : Object
{
    public Material(Shader shader) { this.shader = shader; }
    public Material(Material source) : this(source.shader) { color = source.color; name = source.name; }

    public Shader shader { get; set; }
    public Color color { get; set; } = Color.white;
}

public class Renderer : Component
{
    Material _shared, _own;

    public bool enabled { get; set; } = true;
    public Material sharedMaterial { get => _own ?? (_shared ??= new Material((Shader)null)); set => (_shared, _own) = (value, null); }
    public Material material { get => _own ??= new Material(sharedMaterial); set => _own = value; }

    internal override void Cloned() => (_shared, _own) = (sharedMaterial, null);
}

public sealed class AudioClip : Object
{
    public AudioClip() { }
    public AudioClip(string name) { this.name = name; }
}

public enum AudioRolloffMode { Linear }

public sealed class AudioSource : Behaviour
{
    public List<AudioClip> played = new();

    public bool playOnAwake { get; set; }
    public float maxDistance { get; set; }
    public AudioRolloffMode rolloffMode { get; set; }
    public float dopplerLevel { get; set; }
    public float spatialBlend { get; set; }
    public void PlayOneShot(AudioClip clip) => played.Add(clip);

    internal override void Cloned() => played = new(played);
}

public class TextAsset : Object
{
    public TextAsset() : this("") { }
    public TextAsset(string text) { this.text = text; }

    public string text { get; }
}

public sealed class ParticleSystem : Component
{
    public bool isPlaying { get; private set; } = true;
    public void Stop() => isPlaying = false;
    public void Play() => isPlaying = true;
}

public class Time
{
    internal static double now;

    public static float deltaTime { get; internal set; }
    public static float time => (float)now;
}

public static class Random
{
    static System.Random _random = new();

    public static float value => (float)_random.NextDouble();
    public static int Range(int minInclusive, int maxExclusive) => minInclusive >= maxExclusive ? minInclusive : _random.Next(minInclusive, maxExclusive);
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
    public static void InitState(int seed) => _random = new System.Random(seed);
}

public class Input
{
    // Keys and buttons held for the next Step only.
    internal static HashSet<object> held = new();

    public static bool GetKeyDown(string name) => held.Contains(name);
    public static bool GetMouseButton(int button) => held.Contains(button);
    public static void PressKey(string name) => held.Add(name);
    public static void HoldMouseButton(int button) => held.Add(button);
}

public class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Log(message);
    public static void LogError(object message) => Console.Error.WriteLine(message);
}

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class TooltipAttribute : Attribute
{
    public TooltipAttribute(string tooltip) { }
}

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class SpaceAttribute : Attribute
{
    public SpaceAttribute(float height) { }
}

public sealed class HideInInspector : Attribute { }
