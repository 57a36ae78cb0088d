// UnityEngine stand-in (not Unity's code): the object model of the engine's scripting API, with only
// the members that src/ and player/ call: game objects and their components, activation, Destroy and
// Instantiate, and the MonoBehaviour calls (Invoke, coroutines, SendMessage). Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    public virtual string name { get; set; }
    internal bool destroyed;

    /// Takes effect at the end of the frame, or t seconds later.
    public static void Destroy(Object obj, float t = 0f) {
        if (obj) Engine.destroyQueue.Add((obj, Engine.now + t));
    }

    /// Copies a game object with its components and children; references inside the copy point at
    /// the copy. The copy is named "<name>(Clone)".
    public static Object Instantiate(Object original) {
        var map = new Dictionary<Object, Object>();
        // Only a game object can be copied: a component passed in fails this cast, unlike Unity,
        // which copies the component's game object and returns the copied component.
        var copy = ((GameObject)original).Copy(map);
        copy.name = original.name + "(Clone)";
        foreach (var c in map.Values.OfType<Component>()) c.Remap(map);
        copy.Enter();
        return copy;
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
        // Awake and OnEnable of the copy have already run inside Instantiate, at the original's
        // position and rotation, unlike Unity, which places the copy before Awake.
        var copy = (GameObject)Instantiate(original);
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    /// A destroyed object counts as null, as in Unity.
    public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => o is Object other ? this == other : o is null && !this;
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => name;
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    internal bool awoken, started;
    internal virtual bool isEnabled => true;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public Transform transform => gameObject.transform;
    public string tag { get => gameObject.tag; set => gameObject.tag = value; }
    public Renderer renderer => GetComponent<Renderer>();
    public Animation animation => GetComponent<Animation>();
    public Camera camera => GetComponent<Camera>();
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner) {
        // Every field is copied, private ones too, and lists and other reference fields stay
        // shared with the original, unlike Unity, which copies only serialized fields into a new
        // component.
        var c = (Component)MemberwiseClone();
        c.gameObject = owner;
        c.awoken = c.started = false;
        return c;
    }

    /// Points the copy's references to the original's objects at their copies.
    internal void Remap(Dictionary<Object, Object> map) {
        for (var t = GetType(); t != typeof(Component); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.GetValue(this) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(this, copy);
    }
}

public class Behaviour : Component {
    bool on = true;
    internal override bool isEnabled => on;

    public bool enabled {
        get => on;
        set {
            if (on == value) return;
            on = value;
            if (gameObject.inScene && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
        }
    }
}

public class MonoBehaviour : Behaviour {
    public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
        Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Engine.now + time, rate = repeatRate });
    public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
    public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    public void StopAllCoroutines() => Engine.coroutines.RemoveAll(r => r.owner == this);
}

public class MissingReferenceException : Exception {
    public MissingReferenceException(string name) : base(name + " is destroyed and can no longer be used") { }
}

public sealed class GameObject : Object {
    internal readonly List<Component> components = new();
    internal bool active = true, inScene;
    public string tag = "Untagged";
    public Transform transform { get; }
    public GameObject gameObject => this;

    public GameObject(string name) : this(name, true) { }

    internal GameObject(string name, bool scene) {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        if (scene) Enter();
    }

    public bool activeSelf => active;
    public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
    public Renderer renderer => GetComponent<Renderer>();

    public void SetActive(bool value) {
        if (active == value) return;
        bool was = activeInHierarchy;
        active = value;
        if (inScene && was != activeInHierarchy) Engine.Activate(this, !was);
    }

    /// A destroyed object throws, as in Unity.
    public T GetComponent<T>() where T : Component =>
        destroyed ? throw new MissingReferenceException(name) : components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type) {
        var c = (Component)Activator.CreateInstance(type);
        c.gameObject = this;
        components.Add(c);
        if (inScene && activeInHierarchy) Engine.Wake(c);
        return c;
    }

    public void SendMessage(string methodName, object value = null) {
        bool received = false;
        foreach (var c in components.ToList()) received |= Engine.Call(c, methodName, value);
        if (!received) Debug.Log($"SendMessage {methodName} has no receiver on {name}");
    }

    /// The active object of that name.
    public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    /// <summary>
    /// Any tag is accepted and an unknown one gives an empty array, unlike Unity, which throws for
    /// a tag not defined in the project.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

    internal GameObject Copy(Dictionary<Object, Object> map) {
        var copy = new GameObject(name, false) { tag = tag, active = active };
        map[this] = copy;
        map[transform] = copy.transform;
        copy.transform.localPosition = transform.localPosition;
        copy.transform.rotation = transform.rotation;
        copy.transform.localScale = transform.localScale;
        foreach (var c in components.Where(c => c != transform)) {
            var cc = c.CopyTo(copy);
            copy.components.Add(cc);
            map[c] = cc;
        }
        foreach (var child in transform.children) child.gameObject.Copy(map).transform.SetParent(copy.transform);
        return copy;
    }

    /// Puts the object and its children into the scene and wakes what is active.
    internal void Enter() {
        foreach (var g in Tree()) { g.inScene = true; Engine.scene.Add(g); }
        if (activeInHierarchy) Engine.Activate(this, true);
    }

    internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
}

public sealed class Transform : Component {
    Transform parentTransform;
    internal readonly List<Transform> children = new();
    public Vector3 localPosition;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    /// Setting the parent keeps the world position.
    public Transform parent {
        get => parentTransform;
        set { var p = position; SetParent(value); position = p; }
    }

    internal void SetParent(Transform p) {
        parentTransform?.children.Remove(this);
        parentTransform = p;
        p?.children.Add(this);
    }

    /// World position: the parent's position plus the local one.
    public Vector3 position {
        // The parent's rotation and scale are ignored, and rotation is kept per object, unlike
        // Unity, where a child's world position and rotation follow its parent's position,
        // rotation and scale.
        get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = parentTransform is null ? value : value - parentTransform.position;
    }

    public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

    public void Rotate(Vector3 axis, float angle, Space relativeTo) =>
        rotation = relativeTo == Space.World ? Quaternion.AngleAxis(angle, axis) * rotation : rotation * Quaternion.AngleAxis(angle, axis);

    public void RotateAround(Vector3 point, Vector3 axis, float angle) {
        var q = Quaternion.AngleAxis(angle, axis);
        position = point + q * (position - point);
        rotation = q * rotation;
    }
}

public enum Space { World, Self }
}
