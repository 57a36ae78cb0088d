// UnityEngine stand-in (not Unity's code): the built-in components that the game uses. Cameras are
// orthographic and look straight down the y axis; colliders are boxes along the axes; animation,
// audio, particles and renderers keep their state and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class Camera : Behaviour {
    public float orthographicSize = 5f;
    public Rect rect = new Rect(0, 0, 1, 1);

    /// The active camera tagged MainCamera.
    public static Camera main {
        get {
            foreach (var g in Engine.objects)
                if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c) return c;
            return null;
        }
    }

    float viewWidth => orthographicSize * 2 * Screen.width / Screen.height;

    /// Screen x runs along world x and screen y along world z; the ray points down.
    public Ray ScreenPointToRay(Vector3 p) {
        var c = transform.position;
        return new Ray(new Vector3(c.x + (p.x / Screen.width - 0.5f) * viewWidth, c.y, c.z + (p.y / Screen.height - 0.5f) * orthographicSize * 2), Vector3.down);
    }

    public Vector3 WorldToScreenPoint(Vector3 w) {
        var c = transform.position;
        return new Vector3(((w.x - c.x) / viewWidth + 0.5f) * Screen.width, ((w.z - c.z) / (orthographicSize * 2) + 0.5f) * Screen.height, c.y - w.y);
    }
}

public class Collider : Component {
    public Vector3 size = Vector3.one;
    public Bounds bounds {
        get {
            var s = transform.localScale;
            return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
        }
    }
}

public class BoxCollider : Collider { }

public struct RaycastHit {
    public Vector3 point;
    public Collider collider;
    public float distance;
}

public static class Physics {
    /// The nearest active collider that the ray meets within the distance.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
        hitInfo = default;
        foreach (var c in Engine.Colliders())
            if (c.bounds.IntersectRay(ray, out float d) && d <= maxDistance && (hitInfo.collider is null || d < hitInfo.distance))
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * d, collider = c, distance = d };
        return hitInfo.collider is not null;
    }
}

/// Every clip lasts `length` seconds; the default clip plays whenever the component is enabled.
public class Animation : Behaviour {
    public float length = 1f;
    double end = double.MinValue;
    void OnEnable() => Play();
    public void Play() => end = Engine.now + length;
    public void Play(string animation) => Play();
    public bool isPlaying => Engine.now < end;
}

public class AudioClip : Object {
    public float length = 1f;
}

public class AudioSource : Behaviour {
    public AudioClip clip;
    public float pitch = 1f;
    public bool loop;
    double end = double.MinValue;
    public void Play() => end = clip is null ? end : loop ? double.MaxValue : Engine.now + clip.length;
    public void Stop() => end = double.MinValue;
    public bool isPlaying => Engine.now < end;
}

public class ParticleSystem : Component {
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Texture2D : Object { }
public class Sprite : Object { }

public class Material {
    public Texture2D mainTexture;
    readonly Dictionary<string, Vector2> offsets = new(), scales = new();
    public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
    public void SetTextureScale(string name, Vector2 scale) => scales[name] = scale;
    public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
}

public class Renderer : Component {
    Material shared;
    public Material material => shared ??= new Material();
    public Bounds bounds => new Bounds(transform.position, transform.localScale);
}

public class SpriteRenderer : Renderer {
    public Sprite sprite;
    public Color color = Color.white;
}

public class TextMesh : Component {
    public string text = "";
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
public class ExecuteInEditMode : Attribute { }
public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
