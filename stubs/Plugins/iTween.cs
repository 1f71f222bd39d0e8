// Stand-in for the iTween plugin: each call adds a tween component to its object that runs over
// game time (after "delay", for "time" seconds, with the named ease) toward "scale", "position"
// (with "isLocal") or "alpha" (the object's SpriteRenderer, Image or Text colour), then sends
// "oncomplete". "name" is for StopByName; Pause and Resume hold every tween.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInElastic, easeOutElastic,
        easeInBounce, easeOutBounce,
        easeInCirc, easeOutCirc,
        easeInExpo, easeOutExpo
    }

    enum Kind { Scale, Move, Fade }

    static bool paused;

    Kind kind;
    Hashtable args;
    /// <summary>
    /// No easetype gives linear here; iTween defaults to easeOutExpo and also takes the ease as a
    /// string, which this stub ignores.
    /// </summary>
    EaseType ease = EaseType.linear;
    float delay, duration, elapsed;
    bool isLocal, begun;
    Vector3 from, to;
    float alphaFrom, alphaTo;
    string tweenName = "";

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.Fade, args); }

    public static void Pause() { paused = true; }

    public static void Resume() { paused = false; }

    public static void StopByName(string name)
    {
        foreach (GameObject go in Engine.Objects)
            foreach (Component c in go.GetComponents(typeof(iTween)))
                if (((iTween)c).tweenName == name) Destroy(c);
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = Number(args, "delay");
        // A missing time gives 0 here, so the tween finishes on its first frame after the delay;
        // iTween defaults to one second.
        tween.duration = Number(args, "time");
        if (args["easetype"] is EaseType e) tween.ease = e;
        if (args["islocal"] is bool local) tween.isLocal = local;
        if (args["isLocal"] is bool local2) tween.isLocal = local2;
        if (args["name"] is string n) tween.tweenName = n;
    }

    static float Number(Hashtable args, string key)
    {
        return args[key] == null ? 0 : Convert.ToSingle(args[key]);
    }

    void Update()
    {
        if (paused) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) Begin();
        float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
        Apply(Ease(ease, t));
        if (t >= 1)
        {
            Destroy(this);
            // Only oncomplete is read, sent to this object with no argument; iTween also honours
            // oncompletetarget and oncompleteparams.
            if (args["oncomplete"] is string method) gameObject.SendMessage(method);
        }
    }

    void Begin()
    {
        begun = true;
        switch (kind)
        {
            case Kind.Scale:
                from = transform.localScale;
                // Only a Vector3 counts here, so a Transform target means no change; iTween also
                // accepts a Transform for scale and position.
                to = args["scale"] is Vector3 s ? s : from;
                break;
            case Kind.Move:
                from = isLocal ? transform.localPosition : transform.position;
                to = args["position"] is Vector3 p ? p : from;
                break;
            case Kind.Fade:
                alphaFrom = Alpha();
                alphaTo = Number(args, "alpha");
                break;
        }
    }

    void Apply(float k)
    {
        switch (kind)
        {
            case Kind.Scale:
                transform.localScale = from + (to - from) * k;
                break;
            case Kind.Move:
                if (isLocal) transform.localPosition = from + (to - from) * k;
                else transform.position = from + (to - from) * k;
                break;
            case Kind.Fade:
                SetAlpha(alphaFrom + (alphaTo - alphaFrom) * k);
                break;
        }
    }

    float Alpha()
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite != null) return sprite.color.a;
        Graphic graphic = GetComponent<Graphic>();
        return graphic != null ? graphic.color.a : 1;
    }

    void SetAlpha(float a)
    {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite != null) sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, a);
        Graphic graphic = GetComponent<Graphic>();
        if (graphic != null) graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, a);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeOutElastic: return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
            case EaseType.easeInElastic: return t <= 0 || t >= 1 ? t : (float)(-Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * (2 * Math.PI / 3)));
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInBounce: return 1 - Bounce(1 - t);
            case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
            case EaseType.easeInCirc: return (float)(1 - Math.Sqrt(1 - t * t));
            case EaseType.easeOutExpo: return t >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * t));
            case EaseType.easeInExpo: return t <= 0 ? 0 : (float)Math.Pow(2, 10 * t - 10);
            default: return t;
        }
    }

    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1 / d) return n * t * t;
        if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
        if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
