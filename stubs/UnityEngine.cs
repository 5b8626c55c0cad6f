// Stand-in for the Unity engine: the plain parts of UnityEngine that the scripts call, and Engine,
// which plays the engine's frames. It draws, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
}

public struct Quaternion {
    Vector3 euler;
    public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
    // Unity's order: about z, then x, then y.
    public static Vector3 operator *(Quaternion q, Vector3 v) {
        Turn(ref v.x, ref v.y, q.euler.z);
        Turn(ref v.y, ref v.z, q.euler.x);
        Turn(ref v.z, ref v.x, q.euler.y);
        return v;
    }
    static void Turn(ref float a, ref float b, float degrees) {
        double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
        float t = (float)(a * c - b * s);
        b = (float)(a * s + b * c);
        a = t;
    }
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf {
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    public static float LerpAngle(float a, float b, float t) {
        float delta = ((b - a) % 360 + 360) % 360;
        return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
    }
}

public static class Time {
    public static float deltaTime, time;
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public static class PlayerPrefs {
    internal static Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
    public static void SetInt(string key, int value) => ints[key] = value;
}

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public static class Application {
    public static int loadedLevel;
    /// <summary>
    /// Unlike Unity, which replaces the scene with the level's own objects, this destroys every
    /// unkept object at once and builds nothing.
    /// </summary>
    public static void LoadLevel(int index) {
        loadedLevel = index;
        foreach (GameObject g in GameObject.all.ToArray())
            if (!g.kept)
                Object.DestroyImmediate(g);
    }
}

public class Object {
    public string name;
    internal bool destroyed;
    internal virtual bool dead => destroyed;
    // A destroyed object is false, and equal to null, as in Unity.
    public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.dead;
    public static bool operator ==(Object a, Object b) => a || b ? ReferenceEquals(a, b) : true;
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => base.Equals(o);
    public override int GetHashCode() => base.GetHashCode();
    /// <summary>
    /// Only a GameObject is accepted here, whereas Unity also takes a component and keeps its whole
    /// object.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    public static void DestroyImmediate(Object target) {
        target.destroyed = true;
        GameObject.all.Remove(target as GameObject);
        (target as Component)?.gameObject.components.Remove((Component)target);
    }
}

public class GameObject : Object {
    internal static List<GameObject> all = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    internal bool kept;
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name) {
        this.name = name;
        transform = new Transform { gameObject = this };
        all.Add(this);
    }
    public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);
    public T AddComponent<T>() where T : Component, new() {
        T component = new T { gameObject = this };
        components.Add(component);
        // Awake runs here even on an inactive object, whereas Unity waits until the object is
        // first active.
        Engine.Call(component, "Awake");
        return component;
    }
    public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Activating calls no OnEnable and children are not affected, unlike Unity.
    /// </summary>
    public void SetActive(bool value) {
        if (activeSelf && !value)
            foreach (Behaviour b in components.OfType<Behaviour>().Where(b => b.enabled).ToArray())
                Engine.Call(b, "OnDisable");
        activeSelf = value;
    }
    /// <summary>
    /// The options are ignored: Unity logs an error under RequireReceiver when no method is found,
    /// but here nothing happens.
    /// </summary>
    public void SendMessage(string methodName, SendMessageOptions options) {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            Engine.Call(b, methodName);
    }
}

public class Component : Object {
    public GameObject gameObject;
    internal override bool dead => destroyed || gameObject.destroyed;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
}

public class Transform : Component {
    public Vector3 position, eulerAngles;
    public void Translate(Vector3 translation) => position += Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z) * translation;
    public void LookAt(Transform target) {
        Vector3 d = target.position - position;
        eulerAngles = new Vector3(Degrees(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
    }
    static float Degrees(double radians) => (float)(radians * 180 / Math.PI + 360) % 360;
}

public class Behaviour : Component {
    bool on = true;
    public bool enabled {
        get => on;
        // Enabling calls no OnEnable, unlike Unity.
        set {
            if (on && !value && gameObject.activeSelf)
                Engine.Call(this, "OnDisable");
            on = value;
        }
    }
}

public class WaitForSeconds {
    internal float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class MonoBehaviour : Behaviour {
    internal bool started;
    List<(IEnumerator routine, float wake, int frame)> routines = new List<(IEnumerator, float, int)>();

    public static void print(object message) => Debug.Log(message);
    // Runs to the first yield at once; the rest runs in later frames once its wait is over.
    public void StartCoroutine(IEnumerator routine) {
        if (routine.MoveNext())
            routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Engine.frame));
    }
    internal void RunCoroutines() {
        foreach (var r in routines.ToArray())
            if (r.frame < Engine.frame && Time.time >= r.wake) {
                routines.Remove(r);
                StartCoroutine(r.routine);
            }
    }
}

public class AnimationClip {
    public float length;
}

public struct AnimatorClipInfo {
    public AnimationClip clip;
}

public class Animator : Component {
    Dictionary<string, bool> bools = new Dictionary<string, bool>();
    // The clip the stand-in reports as playing; none gives an empty clip info array.
    public AnimationClip clip;
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) =>
        clip == null ? new AnimatorClipInfo[0] : new[] { new AnimatorClipInfo { clip = clip } };
}

public class AudioSource : Component {
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
}

public class CharacterController : Behaviour { }

public class NavMeshAgent : Component {
    public Vector3 destination;
    public bool SetDestination(Vector3 target) {
        destination = target;
        return true;
    }
}

// The engine's part: plays frames over the active objects' enabled scripts.
public static class Engine {
    internal static int frame;

    public static void Frame(float deltaTime) {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        frame++;
        Each(b => {
            if (!b.started) {
                b.started = true;
                Call(b, "Start");
            }
        });
        Each(b => Call(b, "Update"));
        Each(b => b.RunCoroutines());
        Each(b => Call(b, "LateUpdate"));
    }

    // Destroys every object and forgets what was saved, so each test starts from nothing.
    internal static void Reset() {
        foreach (GameObject g in GameObject.all.ToArray())
            Object.DestroyImmediate(g);
        PlayerPrefs.ints.Clear();
        Application.loadedLevel = 0;
        Purchasing.Store.paid = false;
    }

    internal static void Call(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

    // An exception from a script is logged and the frame goes on.
    static void Each(Action<MonoBehaviour> step) {
        foreach (GameObject g in GameObject.all.ToArray())
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                try {
                    if (g.activeSelf && b.enabled && !b.dead)
                        step(b);
                } catch (Exception e) {
                    Debug.Log(e.InnerException ?? e);
                }
    }
}
