// A plain stand-in for the Unity engine, not the engine itself: only the members that the scripts
// in src/ and the example call, doing enough that the scripts run. No rendering and no sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    /// <summary>
    /// Unity's copy keeps the original's position and rotation; this overload places it at the
    /// default position and rotation instead.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object => Instantiate(original, default, default);

    // Prefabs are not shipped: a copy is a new, empty, active object named like Unity's clones.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return (T)(Object)copy;
    }

    public static void Destroy(Object obj)
    {
        // Unity destroys at the end of the frame and also removes a component that is passed in;
        // here only GameObjects are destroyed, and at once.
        if (obj is not GameObject gameObject) return;
        foreach (var child in gameObject.Children()) Destroy(child);
        gameObject.destroyed = true;
        gameObject.components.ForEach(c => c.destroyed = true);
        SceneManager.objects.Remove(gameObject);
    }

    // There is one scene here and it is never unloaded.
    public static void DontDestroyOnLoad(Object target) { }

    public static T FindObjectOfType<T>() where T : Object =>
        SceneManager.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();
    bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        SceneManager.objects.Add(this);
    }

    public GameObject gameObject => this;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// Unity sends OnDisable when an object turns inactive; this stub sends nothing then.
    /// </summary>
    public void SetActive(bool value)
    {
        bool wasActive = activeInHierarchy;
        activeSelf = value;
        if (!wasActive && activeInHierarchy) Enable();
    }

    void Enable()
    {
        foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Enable();
        foreach (var child in Children()) if (child.activeSelf) child.Enable();
    }

    internal List<GameObject> Children() => SceneManager.objects.Where(g => g.transform.parent == transform).ToList();

    public T AddComponent<T>() where T : Component, new()
    {
        // Unity runs Awake and OnEnable inside AddComponent when the object is active; here they
        // run only when an inactive object is activated.
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    /// <summary>
    /// Unity skips components on inactive objects unless asked to include them; this search
    /// includes them.
    /// </summary>
    public T GetComponentInChildren<T>() =>
        components.OfType<T>().Concat(Children().Select(c => c.GetComponentInChildren<T>())).FirstOrDefault(c => c != null);

    public static GameObject FindGameObjectWithTag(string tag) =>
        SceneManager.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
}

// Awake, OnEnable, Start, Update and OnGUI are private methods found by name, as in Unity.
public class MonoBehaviour : Component
{
    class Routine { public IEnumerator steps; public float wait; public bool realtime; }

    bool awoken, started;
    readonly List<Routine> routines = new List<Routine>();

    internal void Enable()
    {
        if (!awoken) { awoken = true; Send("Awake"); }
        Send("OnEnable");
    }

    internal void Begin()
    {
        if (!started) { started = true; Send("Start"); }
    }

    internal void Send(string message)
    {
        Guard(() => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null));
    }

    // A script's exception is written out and the frame goes on, as in Unity.
    static void Guard(Action action)
    {
        try { action(); }
        catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException ? e.InnerException : e); }
    }

    public void StartCoroutine(IEnumerator routine)
    {
        var r = new Routine { steps = routine };
        routines.Add(r);
        Step(r);
    }

    void Step(Routine r)
    {
        if (!r.steps.MoveNext()) { routines.Remove(r); return; }
        var wait = r.steps.Current as WaitForSeconds;
        r.wait = wait?.seconds ?? 0;
        r.realtime = wait is WaitForSecondsRealtime;
    }

    internal void RunCoroutines()
    {
        foreach (var r in routines.ToList())
        {
            if (!routines.Contains(r)) continue;
            r.wait -= r.realtime ? Time.unscaledDeltaTime : Time.deltaTime;
            if (r.wait <= 0) Guard(() => Step(r));
        }
    }

    // Unity stops only the routines started by this name, and the stand-in starts none by name.
    public void StopCoroutine(string methodName) { }

    public void StopAllCoroutines() => routines.Clear();
}

public class Camera : Component
{
    public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
}

public class Light : Component { public float intensity = 1; }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1;
    public bool loop;
    public bool isPlaying { get; private set; }
    /// <summary>
    /// Unity's isPlaying turns false when a non-looping clip ends; here it stays true until Stop.
    /// </summary>
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Sprite : Object { }

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime { get; internal set; }
    public static float unscaledDeltaTime { get; internal set; }
}

public static class Screen
{
    /// <summary>
    /// Unity reports the actual screen or window size; these values are fixed.
    /// </summary>
    public static int width => 1280;
    public static int height => 720;
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;
    public static void SetInt(string key, int value) => ints[key] = value;
}

// Assets are not shipped: a load gives a blank placeholder, outside the scene, named after the path's last part.
public static class Resources
{
    /// <summary>
    /// Unity returns null when no asset is found at the path; this never does.
    /// </summary>
    public static Object Load(string path)
    {
        var placeholder = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        SceneManager.objects.Remove(placeholder);
        return placeholder;
    }
}

public static class Debug
{
    public static void LogError(object message) => Console.Error.WriteLine(message);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
        float distance = MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        if (distance <= maxDistanceDelta || distance == 0) return target;
        float f = maxDistanceDelta / distance;
        return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion { }

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Rect
{
    public float x, y, width, height;
    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
}

public enum TextAnchor { UpperLeft }

public class GUIStyleState { public Color textColor; }

public class GUIStyle
{
    public TextAnchor alignment;
    public int fontSize;
    public GUIStyleState normal = new GUIStyleState();
}

// Nothing is drawn: the texts of the last frame's labels are kept for the host to read.
public static class GUI
{
    public static readonly List<string> labels = new List<string>();
    public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class WaitForSecondsRealtime : WaitForSeconds
{
    public WaitForSecondsRealtime(float time) : base(time) { }
}
