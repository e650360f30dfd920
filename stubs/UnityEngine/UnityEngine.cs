// Stand-in for the Unity engine (UnityEngine), which can't run here: a skeleton to be filled.
using System.Collections;

namespace UnityEngine
{
    public class Object
    {
        public string name { get => throw null; set => throw null; }
        public static implicit operator bool(Object exists) => throw null;
        public static void Destroy(Object obj) => throw null;
        public static Object Instantiate(Object original) => throw null;
        public static Object FindObjectOfType(System.Type type) => throw null;
    }

    public class Component : Object
    {
        public Transform transform => throw null;
        public GameObject gameObject => throw null;
        public string tag { get => throw null; set => throw null; }
        public T GetComponent<T>() => throw null;
        public T GetComponentInChildren<T>() => throw null;
    }

    public class Behaviour : Component
    {
        public bool enabled { get => throw null; set => throw null; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => throw null;
    }

    public sealed class Coroutine { }

    public sealed class GameObject : Object
    {
        public GameObject() { }
        public Transform transform => throw null;
        public void SetActive(bool value) => throw null;
        public T AddComponent<T>() where T : Component => throw null;
        public T GetComponent<T>() => throw null;
    }

    public class Transform : Component
    {
        public Vector3 position { get => throw null; set => throw null; }
        public Vector3 localPosition { get => throw null; set => throw null; }
        public Vector3 localScale { get => throw null; set => throw null; }
        public Quaternion rotation { get => throw null; set => throw null; }
        public Quaternion localRotation { get => throw null; set => throw null; }
        public Transform parent { get => throw null; set => throw null; }
        public void LookAt(Vector3 worldPosition) => throw null;
    }

    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => throw null;
        public static float Distance(Vector2 a, Vector2 b) => throw null;
        public static bool operator ==(Vector2 lhs, Vector2 rhs) => throw null;
        public static bool operator !=(Vector2 lhs, Vector2 rhs) => throw null;
        public static implicit operator Vector3(Vector2 v) => throw null;
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => throw null;
        public static Vector3 up => throw null;
        public static Vector3 down => throw null;
        public static Vector3 forward => throw null;
        public static Vector3 right => throw null;
        public Vector3 normalized => throw null;
        public float sqrMagnitude => throw null;
        public void Normalize() => throw null;
        public static float Distance(Vector3 a, Vector3 b) => throw null;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => throw null;
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) => throw null;
        public static Vector3 operator +(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator -(Vector3 a, Vector3 b) => throw null;
        public static Vector3 operator *(Vector3 a, float d) => throw null;
        public static bool operator ==(Vector3 lhs, Vector3 rhs) => throw null;
        public static bool operator !=(Vector3 lhs, Vector3 rhs) => throw null;
        public override bool Equals(object other) => throw null;
        public override int GetHashCode() => throw null;
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles { get => throw null; set => throw null; }
        public static Quaternion Euler(float x, float y, float z) => throw null;
        public static Quaternion Euler(Vector3 euler) => throw null;
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => throw null;
        public static Quaternion LookRotation(Vector3 forward) => throw null;
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) => throw null;
        public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => throw null;
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => throw null;
    }

    public struct Color
    {
        public Color(float r, float g, float b, float a) { }
        public static Color clear => throw null;
        public static Color Lerp(Color a, Color b, float t) => throw null;
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size) { }
        public Vector3 center { get => throw null; set => throw null; }
        public Vector3 size { get => throw null; set => throw null; }
        public Vector3 extents { get => throw null; set => throw null; }
        public bool IntersectRay(Ray ray, out float distance) => throw null;
        public bool Contains(Vector3 point) => throw null;
        public float SqrDistance(Vector3 point) => throw null;
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { }
    }

    public struct RaycastHit
    {
        public float distance { get => throw null; set => throw null; }
        public Vector3 point { get => throw null; set => throw null; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) => throw null;
    }

    public struct Mathf
    {
        public const float PI = 3.14159274F;
        public const float Rad2Deg = 57.29578F;
        public static float Abs(float f) => throw null;
        public static float Sign(float f) => throw null;
        public static float Clamp(float value, float min, float max) => throw null;
        public static float Sin(float f) => throw null;
        public static float Cos(float f) => throw null;
        public static float Tan(float f) => throw null;
        public static float Atan2(float y, float x) => throw null;
        public static float Lerp(float a, float b, float t) => throw null;
        public static float Min(float a, float b) => throw null;
        public static float Max(float a, float b) => throw null;
    }

    public class Time
    {
        public static float deltaTime => throw null;
    }

    public static class Random
    {
        public static float value => throw null;
        public static int Range(int minInclusive, int maxExclusive) => throw null;
        public static float Range(float minInclusive, float maxInclusive) => throw null;
    }

    public class Input
    {
        public static bool GetKeyDown(string name) => throw null;
        public static bool GetMouseButton(int button) => throw null;
    }

    public class Debug
    {
        public static void LogError(object message) => throw null;
    }

    public static class Resources
    {
        public static Object Load(string path) => throw null;
        public static T Load<T>(string path) where T : Object => throw null;
    }

    public sealed class Shader : Object { }

    public class Material : Object
    {
        public Material(Shader shader) { }
        public Color color { get => throw null; set => throw null; }
    }

    public class Renderer : Component
    {
        public bool enabled { get => throw null; set => throw null; }
        public Material material { get => throw null; set => throw null; }
    }

    public class Collider : Component
    {
        public bool enabled { get => throw null; set => throw null; }
        public Bounds bounds => throw null;
    }

    public class SphereCollider : Collider
    {
        public float radius { get => throw null; set => throw null; }
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get => throw null; set => throw null; }
        public float height { get => throw null; set => throw null; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get => throw null; set => throw null; }
        public Vector3 velocity { get => throw null; set => throw null; }
    }

    public class Collision
    {
        public Collider collider => throw null;
    }

    public class Animator : Behaviour
    {
        public float speed { get => throw null; set => throw null; }
        public void Play(string stateName) => throw null;
        public void Play(string stateName, int layer, float normalizedTime) => throw null;
        public void SetBool(string name, bool value) => throw null;
        public void SetTrigger(string name) => throw null;
        public void SetInteger(string name, int value) => throw null;
        public void SetFloat(string name, float value) => throw null;
        public void SetLayerWeight(int layerIndex, float weight) => throw null;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => throw null;
    }

    public struct AnimatorStateInfo
    {
        public bool IsName(string name) => throw null;
    }

    public sealed class AudioClip : Object { }

    public enum AudioRolloffMode { Linear }

    public sealed class AudioSource : Behaviour
    {
        public bool playOnAwake { get => throw null; set => throw null; }
        public float maxDistance { get => throw null; set => throw null; }
        public AudioRolloffMode rolloffMode { get => throw null; set => throw null; }
        public float dopplerLevel { get => throw null; set => throw null; }
        public float spatialBlend { get => throw null; set => throw null; }
        public void PlayOneShot(AudioClip clip) => throw null;
    }

    public class TextAsset : Object { }

    public sealed class ParticleSystem : Component
    {
        public void Stop() => throw null;
    }

    public sealed class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public sealed class WaitForFixedUpdate { }

    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : System.Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name => throw null;
    }

    public class SceneManager
    {
        public static Scene GetActiveScene() => throw null;
    }
}
