// UnityEngine stand-in (not Unity's code): the engine's frame loop and the static services that the
// game calls (Time, Input, Screen, Application, Debug, Random, PlayerPrefs, Resources, WWW). Engine
// is the host's side, for player/: it holds the scene and runs frames at a fixed step of simulated
// time, calling the scripts' messages by reflection as Unity does. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
    public const float step = 1f / 60;
    internal static double now;
    internal static int frame;
    internal static readonly List<GameObject> scene = new();
    internal static readonly List<(Object obj, double at)> destroyQueue = new();
    internal static readonly List<Invocation> invokes = new();
    internal static readonly List<Routine> coroutines = new();
    static HashSet<(Collider, Collider)> touching = new();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new();

    /// Set by Application.Quit: the run ends.
    public static bool quit;
    public static IReadOnlyList<GameObject> objects => scene;

    internal class Invocation { public MonoBehaviour target; public string method; public double at, rate; }
    internal class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public double since; public int frame; }

    /// An empty scene at time 0, with PlayerPrefs kept in the given file. As a scene load does, it
    /// destroys the objects of the scene before.
    public static void Reset(string prefsPath) {
        foreach (var g in scene.ToList()) Kill(g);
        scene.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); touching.Clear();
        now = 0; frame = 0; quit = false;
        Input.touches = new Touch[0];
        Random.rng = new System.Random(1);
        Application.internetReachability = NetworkReachability.NotReachable;
        Social.Active = new SocialPlatforms.Local();
        PlayerPrefs.Open(prefsPath);
    }

    /// A game object kept out of the scene, as a prefab is: not updated, not found, only copied.
    public static GameObject Prefab(string name) => new GameObject(name, false);

    public static void SetTouches(params Touch[] touches) => Input.touches = touches;
    public static void PressKey(KeyCode key) => Input.keyDown = key;

    public static void Run(float seconds) {
        for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--) Frame();
    }

    public static void Frame() {
        frame++;
        now += step;
        Time.time = (float)now;
        Time.deltaTime = step;
        Triggers();
        foreach (var c in Live()) if (!c.started && IsLive(c)) { c.started = true; Call(c, "Start"); }
        foreach (var c in Live()) if (c.started && IsLive(c)) Call(c, "Update");
        Invocations();
        Coroutines();
        foreach (var c in Live()) if (c.started && IsLive(c)) Call(c, "LateUpdate");
        foreach (var d in destroyQueue.Where(d => d.at <= now + 1e-9).ToList()) { destroyQueue.Remove(d); Kill(d.obj); }
        Input.keyDown = null;
    }

    /// Sends a message to every active object, as Unity does with OnApplicationPause.
    public static void Broadcast(string methodName, object value) {
        foreach (var c in Live()) Call(c, methodName, value);
    }

    static List<Component> Live() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
    static bool IsLive(Component c) => !c.destroyed && c.isEnabled && c.gameObject.activeInHierarchy;

    internal static IEnumerable<Collider> Colliders() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>());

    /// OnTriggerEnter for each pair of colliders that began to overlap since the last frame.
    static void Triggers() {
        var cols = Colliders().ToList();
        var overlapping = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < cols.Count; i++)
            for (int j = i + 1; j < cols.Count; j++) {
                if (!cols[i].bounds.Intersects(cols[j].bounds)) continue;
                overlapping.Add((cols[i], cols[j]));
                if (touching.Contains((cols[i], cols[j]))) continue;
                foreach (var c in cols[i].gameObject.components.ToList()) Call(c, "OnTriggerEnter", cols[j]);
                foreach (var c in cols[j].gameObject.components.ToList()) Call(c, "OnTriggerEnter", cols[i]);
            }
        touching = overlapping;
    }

    static void Invocations() {
        foreach (var i in invokes.Where(i => i.at <= now + 1e-9).ToList()) {
            if (!invokes.Contains(i)) continue;
            if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
            if (i.target.destroyed) invokes.Remove(i);
            else Call(i.target, i.method);
        }
    }

    internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
        var r = new Routine { owner = owner, body = body };
        if (Resume(r)) coroutines.Add(r);
    }

    static bool Resume(Routine r) {
        try {
            if (!r.body.MoveNext()) return false;
        } catch (Exception e) {
            Report(e, r.owner, "coroutine");
            return false;
        }
        r.wait = r.body.Current;
        r.since = now;
        r.frame = frame;
        return true;
    }

    static void Coroutines() {
        foreach (var r in coroutines.ToList()) {
            if (!coroutines.Contains(r)) continue;
            bool ready = r.wait switch {
                WaitForSeconds w => now >= r.since + w.seconds - 1e-9,
                WWW w => w.isDone,
                _ => frame > r.frame
            };
            // Coroutines stop with their object, as in Unity.
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy || ready && !Resume(r)) coroutines.Remove(r);
        }
    }

    internal static void Activate(GameObject g, bool on) {
        if (on) foreach (var c in g.components.ToList()) Wake(c);
        else {
            foreach (var c in g.components.ToList()) if (c.isEnabled) Call(c, "OnDisable");
            coroutines.RemoveAll(r => r.owner.gameObject == g);
        }
        foreach (var child in g.transform.children.ToList()) if (child.gameObject.active) Activate(child.gameObject, on);
    }

    internal static void Wake(Component c) {
        if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
        if (c.isEnabled) Call(c, "OnEnable");
    }

    static void Kill(Object o) {
        if (o.destroyed) return;
        if (o is GameObject g) {
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
            if (g.activeInHierarchy) foreach (var c in g.components.ToList()) if (c.isEnabled) Call(c, "OnDisable");
            foreach (var c in g.components.ToList()) if (c.awoken) Call(c, "OnDestroy");
            g.transform.SetParent(null);
            foreach (var c in g.components) c.destroyed = true;
            g.destroyed = true;
            scene.Remove(g);
        } else if (o is Component c) {
            if (c.gameObject.activeInHierarchy && c.isEnabled) Call(c, "OnDisable");
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }
    }

    /// Calls the component's method of that name, of any visibility, with the value when it takes
    /// one (text is converted to the parameter's type). False when it has no such method. An
    /// exception is printed and the frame goes on, as in Unity.
    internal static bool Call(Component c, string name, object value = null) {
        var type = c.GetType();
        if (!methods.TryGetValue((type, name), out var m)) {
            for (var t = type; m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[(type, name)] = m;
        }
        if (m == null) return false;
        var ps = m.GetParameters();
        object[] args = ps.Length == 0 ? null
            : new[] { value is string s && ps[0].ParameterType != typeof(string) ? Convert.ChangeType(s, ps[0].ParameterType, CultureInfo.InvariantCulture) : value };
        try {
            m.Invoke(c, args);
        } catch (TargetInvocationException e) {
            Report(e.InnerException, c, name);
        }
        return true;
    }

    static void Report(Exception e, Component c, string where) =>
        Debug.Log($"Exception in {c.GetType().Name}.{where} on {c.gameObject.name}: {e.GetType().Name}: {e.Message}\n{e.StackTrace?.Split('\n')[0]}");
}

public static class Time {
    public static float deltaTime { get; internal set; }
    public static float time { get; internal set; }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public enum KeyCode { Escape = 27 }

public struct Touch {
    public Vector2 position;
    public TouchPhase phase;
    public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
}

public static class Input {
    internal static KeyCode? keyDown;
    public static Touch[] touches { get; internal set; } = new Touch[0];
    public static int touchCount => touches.Length;
    public static Touch GetTouch(int index) => touches[index];
    public static bool GetKeyDown(KeyCode key) => keyDown == key;
}

public static class Screen {
    public static int width => 1280;
    public static int height => 720;
}

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public static class Application {
    public static bool isEditor => false;
    /// Set by the host: this machine has no network unless the player says it is up.
    public static NetworkReachability internetReachability { get; set; }
    public static void Quit() { Debug.Log("Application.Quit: the game ends"); Engine.quit = true; }
    public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Random {
    internal static System.Random rng = new(1);
    public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
}

/// Kept in a file, so what the game saves outlives a run.
public static class PlayerPrefs {
    static string file;
    static readonly Dictionary<string, object> values = new();

    internal static void Open(string path) {
        file = path;
        values.Clear();
        if (!File.Exists(path)) return;
        foreach (var p in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
            values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
    }

    static void Set(string key, object value) {
        values[key] = value;
        File.WriteAllLines(file, values.Select(v => $"{(v.Value is int ? "i" : v.Value is float ? "f" : "s")}\t{v.Key}\t{Convert.ToString(v.Value, CultureInfo.InvariantCulture)}"));
    }

    public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
    public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
    public static float GetFloat(string key, float defaultValue) => values.GetValueOrDefault(key) is float f ? f : defaultValue;
    public static void SetString(string key, string value) => Set(key, value);
    public static void SetInt(string key, int value) => Set(key, value);
    public static void SetFloat(string key, float value) => Set(key, value);
}

/// Loads from the Resources/ folder that the build copies beside the program.
public static class Resources {
    public static Object Load(string path) {
        var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
        var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
        return file == null ? null : new Texture2D { name = Path.GetFileNameWithoutExtension(file) };
    }
}

public class WaitForSeconds {
    internal readonly float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

/// No request leaves this machine: the download completes on the next frame, with an error unless
/// the network is up.
public class WWW {
    readonly int started = Engine.frame;
    public WWW(string url) { }
    public bool isDone => Engine.frame > started;
    public string error => isDone && Application.internetReachability == NetworkReachability.NotReachable ? "no network" : null;
}
}
