/*
 * Sets up the app and then drives it one typed command at a time. Start resets each back end, sets
 * the rewards and price list again, loads the scene and runs one frame if the load succeeds. Do
 * turns a line's first word into an engine action or, failing that, into a call of a public method
 * on a named object, then runs one frame, and a second when the first returns true. show and pref
 * print state and run no frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part on a device: it starts the app, plays the outside services' back ends and turns
/// the player's typed commands into touches, keys and collisions. After each input one frame runs.
/// </summary>
public static class Host
{
    /// <summary>
    /// Registers the scenes before any Host member runs, so Start can load them by name.
    /// </summary>
    static Host() => Scenes.Register();

    /// <summary>A fresh start of the app in that scene.</summary>
    public static void Start(string scene)
    {
        // Every back end is reset before the rewards and the price are set, because AdColony.Reset
        // and BillingStore.Reset clear them; in the other order every zone would pay a null name
        // and 0, and GetPrice would give an empty string.
        Engine.Reset();
        AdColony.Reset();
        AndroidAdMob.Client.Reset();
        BillingStore.Reset();
        AndroidGoogleAnalytics.sent.Clear();
        AdColony.SetReward("YOUR_ADCOLONY_ZONE_COINS", "Coins", 100);
        AdColony.SetReward("YOUR_ADCOLONY_ZONE_DARTS", "Darts", 1);
        AdColony.SetReward("YOUR_ADCOLONY_ZONE_WAVES", "Shockwave", 1);
        BillingStore.List("coins", "$0.99");
        if (Engine.Load(scene)) Engine.Frame();
    }

    public static void Do(string line)
    {
        // A null separator splits on any whitespace and empty entries are dropped, so "touch
        // Player   dart" gives three words.
        var w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            // wait, show and pref return at once; every other command falls through to the frames
            // below. A missing word throws an index error, which the catch below prints.
            switch (w[0])
            {
                case "wait": Engine.Run(Number(w[1])); return;
                case "show": Console.WriteLine(Show(Seek(w[1]))); return;
                case "pref": Pref(w); return;
                case "touch": Engine.Touch(Active(w[1]), Active(w[2])); break;
                case "leave": Engine.Leave(Active(w[1]), Active(w[2])); break;
                case "key": Engine.Press(Enum.Parse<KeyCode>(w[1])); break;
                case "pause": Engine.Pause(); break;
                case "slide": Active(w[1]).GetComponent<Slider>().value = Number(w[2]); break;
                case "load": Application.LoadLevel(w[1]); break;
                // Any other first word names an active object and the second a method on it, as in
                // "myinapp buycoins".
                default: Press(Active(w[0]), w[1], w.Skip(2).ToArray()); break;
            }
            if (Engine.Frame()) Engine.Frame();
        }
        catch (Exception e)
        {
            // A failed command prints one line and runs no frame; the next line is still read.
            Console.WriteLine("error: " + e.Message);
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    /// <summary>
    /// Unlike Active, this falls back to Engine.Seek when Find gives null, so show can describe
    /// objects that Find misses.
    /// </summary>
    static GameObject Seek(string name) => GameObject.Find(name) ?? Engine.Seek(name) ?? throw new ArgumentException("no object " + name);

    /// <summary>A button wired to that public method on the object's components.</summary>
    static void Press(GameObject go, string method, string[] args)
    {
        // Every component with a public method of that name and argument count is called, not just
        // the first. Each word is converted to its parameter's type, so "Move_Turn_Joystick drag 0
        // 1" calls drag(0f, 1f). An exception inside the method is only logged, so the frame still
        // runs.
        bool found = false;
        foreach (var c in go.GetComponents(typeof(Component)))
        {
            var m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            found = true;
            var values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try { m.Invoke(c, values); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
        if (!found) throw new ArgumentException(go.name + " has no method " + method);
    }

    static void Pref(string[] w)
    {
        // With a value, text that parses as an integer is saved as an int and anything else as a
        // string; without one the key is only printed.
        if (w.Length > 2)
        {
            if (int.TryParse(w[2], out int i)) PlayerPrefs.SetInt(w[1], i);
            else PlayerPrefs.SetString(w[1], w[2]);
        }
        // Prints the string when GetString gives one, otherwise the int.
        Console.WriteLine(w[1] + " = " + (PlayerPrefs.GetString(w[1], null) ?? PlayerPrefs.GetInt(w[1]).ToString()));
    }

    /// <summary>What the player would see of an object.</summary>
    public static string Show(GameObject go)
    {
        // activeInHierarchy, so a child of an inactive parent reads inactive.
        var s = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive");
        // One clause per component, in component order; other component types add nothing, and a
        // Renderer without a material is skipped.
        foreach (var c in go.GetComponents(typeof(Component)))
            switch (c)
            {
                case Text t: s += ", text \"" + t.text + "\""; break;
                case TextMesh t: s += ", text \"" + t.text + "\""; break;
                case Image i: s += ", fill " + i.fillAmount.ToString(CultureInfo.InvariantCulture); break;
                case Button b: s += ", interactable " + b.interactable; break;
                case Slider l: s += ", value " + l.value.ToString(CultureInfo.InvariantCulture); break;
                case Animation a: s += ", playing " + (a.playing ?? "nothing") + string.Concat(a.queued.Select(q => " then " + q)); break;
                case Animator a: s += ", parameters " + a; break;
                case AudioSource a: s += ", sound " + (a.playing?.name ?? "none"); break;
                case RectTransform r: s += ", anchored " + r.anchoredPosition; break;
                case Renderer r when r.sharedMaterial != null: s += ", texture " + (r.sharedMaterial.mainTexture?.name ?? "none"); break;
            }
        return s + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles;
    }
}
