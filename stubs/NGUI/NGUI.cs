// NGUI replacement (not NGUI's code): the widgets, buttons, tweens and helpers of the NGUI library
// that the game calls. Widgets keep their text and colour and draw nothing; a click reaches a button
// as NGUI's OnClick message; tweens really move their value over their duration.
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public Color color = Color.white;
}

public class UILabel : UIWidget {
    public string text = "";
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget {
    public Material material = new Material();
}

public class UIImageButton : MonoBehaviour { }

public class UIEventListener : MonoBehaviour {
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();

    void OnClick() => onClick?.Invoke(gameObject);
}

/// A click toggles it, shows or hides its check mark and sends functionName with the new state to
/// the event receiver. It starts as startsChecked says when it is first shown.
public class UICheckbox : MonoBehaviour {
    public UISprite checkSprite;
    public bool startsChecked = true;
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    bool isChecked;

    void Start() => Show(startsChecked);

    void OnClick() {
        Show(!isChecked);
        if (eventReceiver) eventReceiver.SendMessage(functionName, isChecked);
    }

    void Show(bool state) {
        isChecked = state;
        if (checkSprite) checkSprite.color = new Color(1, 1, 1, state ? 1 : 0);
    }
}

/// Moves a value from `from` to `to` over `duration` seconds while enabled, then disables itself
/// and sends callWhenFinished to the event receiver.
public abstract class UITweener : MonoBehaviour {
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float factor;

    void OnEnable() => factor = 0;

    void Update() {
        factor = duration > 0 ? System.Math.Min(1, factor + Time.deltaTime / duration) : 1;
        Sample(factor);
        if (factor < 1) return;
        enabled = false;
        if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
    }

    protected abstract void Sample(float t);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener {
        var tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0;
        tween.enabled = true;
        return tween;
    }
}

public class TweenAlpha : UITweener {
    float from, to;
    protected override void Sample(float t) {
        var widget = GetComponent<UIWidget>();
        widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, from + (to - from) * t);
    }
    public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
        var tween = Begin<TweenAlpha>(go, duration);
        tween.from = go.GetComponent<UIWidget>().color.a;
        tween.to = alpha;
        return tween;
    }
}

public class TweenPosition : UITweener {
    Vector3 from, to;
    protected override void Sample(float t) => transform.localPosition = Vector3.Lerp(from, to, t);
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
        var tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }
}

public class TweenRotation : UITweener {
    Quaternion from, to;
    protected override void Sample(float t) => transform.rotation = Quaternion.Slerp(from, to, t);
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) {
        var tween = Begin<TweenRotation>(go, duration);
        tween.from = go.transform.rotation;
        tween.to = rot;
        return tween;
    }
}

public class TweenScale : UITweener {
    Vector3 from, to;
    protected override void Sample(float t) => transform.localScale = Vector3.Lerp(from, to, t);
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) {
        var tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }
}

public class TweenColor : UITweener {
    public Color from = Color.white, to = Color.white;
    protected override void Sample(float t) => GetComponent<UIWidget>().color = Color.Lerp(from, to, t);
}

public static class NGUITools {
    /// Kept in PlayerPrefs, as NGUI keeps it.
    public static float soundVolume {
        get => PlayerPrefs.GetFloat("Sound", 1f);
        set => PlayerPrefs.SetFloat("Sound", value);
    }
}

/// Types its label's text out, charsPerSecond letters a second, then removes itself.
public class TypewriterEffect : MonoBehaviour {
    public int charsPerSecond = 40;
    UILabel label;
    string text;
    int shown;
    float next;

    void Update() {
        if (label == null) {
            label = GetComponent<UILabel>();
            text = label.text;
        }
        if (shown >= text.Length) {
            Destroy(this);
        } else if (next <= Time.time) {
            next = Time.time + 1f / charsPerSecond;
            label.text = text.Substring(0, ++shown);
        }
    }
}
