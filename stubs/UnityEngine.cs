// Stand-in for the Unity engine (not rebuilt): only the members that src/ and the host call, and the player loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
    public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step)
    {
        var d = to - from;
        var length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        return length <= step ? to : from + d * (step / length);
    }
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Vector2 { }

public enum KeyCode { Space, Mouse0 }

public static class Mathf
{
    public static float Sin(float f) => (float)Math.Sin(f);
    public static int RoundToInt(float f) => (int)Math.Round(f);
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    /// <summary>
    /// deltaTime is fixed at 1/30 s here, while Unity measures it each frame.
    /// </summary>
    public static float deltaTime = 1 / 30f, timeSinceLevelLoad;
}

public static class Input
{
    public static Vector3 mousePosition;
    public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class Object
{
    public string name;
    /// <summary>
    /// Only a GameObject is accepted here; Unity's Destroy also takes a single component.
    /// </summary>
    public static void Destroy(Object o, float t = 0) => ((GameObject)o).dieAt = Engine.time + t;
    public static implicit operator bool(Object o) => o is Component c ? c.gameObject : o != null && Engine.objects.Contains(o);
    public static void DontDestroyOnLoad(Object o) => ((Component)o).gameObject.kept = true;
}

public class RequireComponent : Attribute
{
    internal readonly Type type;
    public RequireComponent(Type type) => this.type = type;
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal float dieAt = float.MaxValue;
    internal bool kept;
    public readonly Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
        var c = (Component)Activator.CreateInstance(type);
        c.name = name;
        c.gameObject = this;
        components.Add(c);
        c.Send("Awake");
        c.Send("OnEnable");
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal void Send(string message) =>
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1), eulerAngles;
    /// <summary>
    /// Adds straight to the stored angles, so they can go negative or past 360; Unity keeps
    /// eulerAngles within 0 to 360.
    /// </summary>
    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
    public void Translate(Vector3 v) => position += v;
    public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class MonoBehaviour : Component
{
    internal bool started;
    readonly List<(IEnumerator routine, float wake)> waiting = new List<(IEnumerator, float)>();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            waiting.Add((routine, Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
    }

    internal void Resume()
    {
        foreach (var c in waiting.Where(c => c.wake <= Engine.time).ToList())
        {
            waiting.Remove(c);
            StartCoroutine(c.routine);
        }
    }
}

public class Texture : Object { }

public class Material
{
    public Texture mainTexture;
}

public class Renderer : Component
{
    public Material material = new Material();
    internal bool seen;
}

public class TextMesh : Component
{
    public string text;
}

public class Collider : Component { }

public struct Ray
{
    public Vector3 origin;
}

public struct RaycastHit
{
    public Collider collider;
}

public class Camera : Component
{
    public float orthographicSize, aspect;
    /// <summary>
    /// The first object with a Camera counts as main here; Unity picks an enabled camera tagged
    /// MainCamera.
    /// </summary>
    public static Camera main => Engine.All<Camera>().FirstOrDefault();
    /// <summary>
    /// The screen point is used as world x and y with no projection, unlike Unity, which maps
    /// pixels through the camera.
    /// </summary>
    public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = new Vector3(p.x, p.y, transform.position.z) };
    internal bool Sees(Vector3 p) =>
        Math.Abs(p.x - transform.position.x) <= orthographicSize * aspect && Math.Abs(p.y - transform.position.y) <= orthographicSize;
}

public static class Physics
{
    /// <summary>
    /// Tests only boxes sized by scale, straight ahead along +z, and the nearest front face within
    /// distance wins; Unity tests real collider shapes along the ray's direction.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
    {
        hit = default;
        foreach (var c in Engine.All<Collider>())
        {
            Vector3 p = c.transform.position, s = c.transform.localScale;
            float d = p.z - s.z / 2 - ray.origin.z;
            if (Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.y - p.y) <= s.y / 2 && d >= 0 && d <= distance)
            {
                distance = d;
                hit.collider = c;
            }
        }
        return hit.collider != null;
    }
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values live only in memory and are lost when the process ends; Unity saves them between
    /// runs.
    /// </summary>
    static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
    public static float GetFloat(string key) => floats.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => floats[key] = value;
}

public static class Application
{
    public static string loadedLevelName;
    public static void LoadLevel(string name) => Engine.pending = name;
    /// <summary>
    /// Prints the address instead of opening it as Unity does.
    /// </summary>
    public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
}

public static class GUILayout
{
    public static void Label(string text) => Engine.gui.Add(text);
    /// <summary>
    /// A button counts as pressed when its label equals the host's clicked text, not by pointer
    /// position as in Unity.
    /// </summary>
    public static bool Button(string text)
    {
        Engine.gui.Add("[" + text + "]");
        return text == Engine.clicked;
    }
    public static void BeginHorizontal() { }
    public static void EndHorizontal() { }
}

public static class Social
{
    public static ISocialPlatform Active;
    public static ILocalUser localUser => Active.localUser;
    public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
}

// The player loop that the host drives: levels loaded, frames played, messages sent by name to each MonoBehaviour.
public static class Engine
{
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static readonly List<string> gui = new List<string>();
    public static Action<string> build;
    public static string clicked;
    internal static string pending;
    internal static float time;

    internal static List<T> All<T>() where T : Component => objects.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();

    static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

    static void Remove(GameObject o)
    {
        objects.Remove(o);
        foreach (var c in o.components) c.Send("OnDisable");
    }

    public static void Load(string level)
    {
        foreach (var o in objects.Where(o => !o.kept).ToList()) Remove(o);
        Application.loadedLevelName = level;
        Time.timeSinceLevelLoad = 0;
        pending = null;
        build(level);
    }

    public static void Frame()
    {
        time += Time.deltaTime;
        Time.timeSinceLevelLoad += Time.deltaTime;
        foreach (var b in Behaviours().Where(b => !b.started && b.gameObject.dieAt > time))
        {
            b.started = true;
            b.Send("Start");
        }
        foreach (var b in Behaviours().Where(b => b.started)) b.Send("Update");
        foreach (var b in Behaviours()) b.Resume();
        var camera = Camera.main;
        foreach (var r in All<Renderer>())
        {
            bool sees = camera?.Sees(r.transform.position) == true;
            if (r.seen && !sees) foreach (var c in r.gameObject.components) c.Send("OnBecameInvisible");
            r.seen = sees;
        }
        gui.Clear();
        foreach (var b in Behaviours()) b.Send("OnGUI");
        foreach (var o in objects.Where(o => o.dieAt <= time).ToList()) Remove(o);
        Input.down.Clear();
        clicked = null;
        if (pending != null) Load(pending);
    }
}
