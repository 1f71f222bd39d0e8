/*
 * Turns one text line into an action on the running game: send calls a method on a named active
 * object, touch delivers enter messages to two colliders, key presses a key, wait runs frames at
 * 60 per second, and show prints one object's state or every active UI text with the listener
 * volume. Within Host, frames advance only in Step, which also lets Scenes play the intro clip
 * event after each frame; anything unrecognised prints the usage line.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The host's input: taps and animation events (send), contacts (touch), keys, time
/// (wait) and a look at the scene (show).</summary>
public static class Host
{
    public static void Execute(string line)
    {
        // Null separators split on any whitespace and empty entries are dropped, so extra spaces
        // don't shift the words; a blank line does nothing.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "send" when words.Length >= 3:
                // Words after the method are joined back with single spaces, so "send X M hello
                // world" passes "hello world", and Parse then picks its type.
                Send(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                break;
            case "touch" when words.Length == 3:
                Touch(words[1], words[2]);
                break;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key):
                Engine.PressKey(key);
                // A key press always advances exactly one frame, since 1/60 × 60 rounds to 1.
                Step(1f / 60f);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Step(seconds);
                break;
            case "show":
                if (words.Length > 1) Show(words[1]); else ShowTexts();
                break;
            default:
                Console.WriteLine("commands: send OBJECT METHOD [ARG] | touch A B | key NAME | wait SECONDS | show [OBJECT]");
                break;
        }
    }

    /// <summary>Runs the loop; the intro clip's closing animation event is played as its clip would.</summary>
    static void Step(float seconds)
    {
        // Frame count is seconds × 60 rounded: wait 0.5 runs 30 frames, wait 0.005 rounds to 0 and
        // runs none; the loop also stops once the engine asks to quit.
        for (int i = 0; i < Math.Round(seconds * 60) && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
            Scenes.PlayIntroClipEvent();
        }
    }

    static void Send(string objectName, string method, string arg)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null) { Console.WriteLine("no active object " + objectName); return; }
        if (arg == null) target.SendMessage(method);
        else target.SendMessage(method, Parse(arg));
    }

    static object Parse(string arg)
    {
        // Tried in the order int, float, bool, string: "3" arrives as int 3, "3.5" as float,
        // "True" as bool, anything else as the text itself.
        if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        if (bool.TryParse(arg, out bool b)) return b;
        return arg;
    }

    static void Touch(string a, string b)
    {
        GameObject first = GameObject.Find(a), second = GameObject.Find(b);
        Collider2D ca = first ? first.GetComponent<Collider2D>() : null;
        Collider2D cb = second ? second.GetComponent<Collider2D>() : null;
        if (ca == null || cb == null || !ca.enabled || !cb.enabled)
        {
            Console.WriteLine("no contact between " + a + " and " + b);
            return;
        }
        // If either collider is a trigger, both objects get OnTriggerEnter2D with the other's
        // collider; otherwise each gets OnCollisionEnter2D built from the other's collider, and
        // objects without a handler are skipped.
        if (ca.isTrigger || cb.isTrigger)
        {
            first.SendMessage("OnTriggerEnter2D", cb, SendMessageOptions.DontRequireReceiver);
            second.SendMessage("OnTriggerEnter2D", ca, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            first.SendMessage("OnCollisionEnter2D", new Collision2D(cb), SendMessageOptions.DontRequireReceiver);
            second.SendMessage("OnCollisionEnter2D", new Collision2D(ca), SendMessageOptions.DontRequireReceiver);
        }
    }

    public static string Describe(GameObject go)
    {
        string text = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text;
        Animator animator = go.GetComponent<Animator>();
        Image image = go.GetComponent<Image>();
        return go.name + ": active=" + go.activeInHierarchy + " position=" + go.transform.position + " scale=" + go.transform.localScale
            + (text != null ? " text=\"" + text + "\"" : "") + (animator != null ? " animator=" + animator.stateName : "")
            + (image != null ? " fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "") + " rotation=" + go.transform.rotation.eulerAngles;
    }

    static void Show(string name)
    {
        // Find is tried first; the fallback scans Engine.Objects by name, so objects Find misses,
        // such as inactive screens, can still be shown.
        GameObject go = GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
        Console.WriteLine(go == null ? "no object " + name : Describe(go));
    }

    static void ShowTexts()
    {
        foreach (GameObject go in Engine.Objects)
        {
            Text text = go.GetComponent<Text>();
            if (text != null && go.activeInHierarchy) Console.WriteLine(go.name + ": " + text.text);
        }
        Console.WriteLine("volume: " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
    }
}
