// The player: builds the scenes, starts LandScene and runs typed commands (the phone's screen and touch).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs the game without a screen, taking commands from standard input. Main fixes the invariant
/// culture, attaches the shell, registers the scene builders and loads LandScene. It then reads one
/// line at a time, echoes it, splits it into words and passes the command to Run, running five
/// frames after each command that changes state. Commands find objects through Take and Lookup,
/// call methods through Call by reflection with arguments converted by Parse, and print the tree
/// with Show. The Dragging set carries drag state from one command to the next.
/// </summary>
public static class Program
{
    /// <summary>
    /// ScrollRects whose drag has begun and not yet been released, so a run of "drag" commands
    /// sends OnBeginDrag only once.
    /// </summary>
    static readonly HashSet<ScrollRect> Dragging = new HashSet<ScrollRect>();

    public static void Main(string[] args)
    {
        // The invariant culture makes number text use '.', both when read and when printed (Show
        // appends the volume without a format).
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        IOSShell.Attach();
        Scenes.Register();
        Host.LoadSceneNow("LandScene");
        Host.RunFrames(5);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without an echo.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            List<string> words = Split(line);
            string cmd = words[0].ToLowerInvariant();
            words.RemoveAt(0);
            // Input ends at "quit" or at the end of the stream, where ReadLine gives null.
            if (cmd == "quit") break;
            try
            {
                // Run returns false for wait and show. Wait advances time by itself and show
                // changes nothing, so neither needs the extra frames.
                if (Run(cmd, words)) Host.RunFrames(5);
            }
            catch (Exception e)
            {
                // Reflection wraps an exception thrown by the called method in a
                // TargetInvocationException. The inner message is the useful one.
                Console.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
            }
            Console.Out.Flush();
        }
    }

    /// <summary>
    /// The number passed to Take is how many trailing words the command still needs: call and
    /// toggle need one, drag needs two, and type, release, show and the key commands need none.
    /// </summary>
    static bool Run(string cmd, List<string> w)
    {
        switch (cmd)
        {
            case "call":
                {
                    GameObject go = Take(w, 1, out _);
                    string method = w[0];
                    return Call(go, method, w.Skip(1).ToList());
                }
            case "toggle":
                {
                    GameObject go = Take(w, 1, out _);
                    Need<Toggle>(go).isOn = ParseBool(w[0]);
                    return true;
                }
            case "type":
                {
                    GameObject go = Take(w, 0, out _);
                    Need<InputField>(go).text = string.Join(" ", w);
                    return true;
                }
            case "drag":
                {
                    GameObject go = Take(w, 2, out _);
                    ScrollRect sr = Need<ScrollRect>(go);
                    // HashSet.Add is true only for a ScrollRect that is not yet dragging, which
                    // starts a new drag.
                    if (Dragging.Add(sr)) sr.OnBeginDrag(new PointerEventData());
                    // Only the delta is set, e.g. "drag List 0 -50" moves by (0, -50).
                    sr.OnDrag(new PointerEventData { delta = new Vector2(float.Parse(w[0], CultureInfo.InvariantCulture), float.Parse(w[1], CultureInfo.InvariantCulture)) });
                    return true;
                }
            case "release":
                {
                    GameObject go = Take(w, 0, out _);
                    // release ends a drag on a ScrollRect. Otherwise it sends pointer-up to any
                    // IPointerUpHandler, which ends a hold made through BtnHandler-style buttons.
                    ScrollRect sr = go.GetComponent<ScrollRect>();
                    if (sr != null)
                    {
                        Dragging.Remove(sr);
                        sr.OnEndDrag(new PointerEventData());
                        return true;
                    }
                    IPointerUpHandler up = go.GetComponent<IPointerUpHandler>();
                    if (up == null) throw new Exception("nothing to release on " + go.name);
                    up.OnPointerUp(new PointerEventData());
                    return true;
                }
            case "key":
                // Key names match KeyCode ignoring case, so "escape" gives KeyCode.Escape.
                Host.PressKey(Key(w));
                return true;
            case "keydown":
                Host.KeyDown(Key(w));
                return true;
            case "keyup":
                Host.KeyUp(Key(w));
                return true;
            case "wait":
                Host.RunSeconds(float.Parse(w[0], CultureInfo.InvariantCulture));
                return false;
            case "show":
                Show(w.Count == 0 ? null : string.Join(" ", w));
                return false;
            default:
                throw new Exception("unknown command " + cmd);
        }
    }

    /// <summary>
    /// Double quotes group words and are dropped. "a  b" in quotes stays one word with both spaces,
    /// and a pair of quotes with nothing between them gives an empty word, since a quote sets any.
    /// A quote inside a word joins: ab"c d" gives abc d.
    /// </summary>
    static List<string> Split(string line)
    {
        var r = new List<string>();
        var sb = new StringBuilder();
        bool q = false, any = false;
        foreach (char c in line)
        {
            if (c == '"') { q = !q; any = true; continue; }
            if (char.IsWhiteSpace(c) && !q)
            {
                if (any) r.Add(sb.ToString());
                sb.Clear();
                any = false;
                continue;
            }
            sb.Append(c);
            any = true;
        }
        if (any) r.Add(sb.ToString());
        return r;
    }

    // Takes the longest leading words that name an active object (paths may hold spaces), leaving at least `rest` words.
    static GameObject Take(List<string> w, int rest, out string path)
    {
        // Tries the longest path first. For "call Canvas/GameObject (3) Foo" the words are
        // [Canvas/GameObject, (3), Foo] and rest is 1, so n = 2 finds "Canvas/GameObject (3)",
        // both words are removed and [Foo] is left. When fewer than rest + 1 words are given, the
        // loop never runs and the call throws.
        for (int n = w.Count - rest; n >= 1; n--)
        {
            path = string.Join(" ", w.Take(n));
            GameObject go = Lookup(path);
            if (go != null)
            {
                w.RemoveRange(0, n);
                return go;
            }
        }
        throw new Exception("no active object " + (w.Count > 0 ? w[0] : "(none)"));
    }

    static T Need<T>(GameObject go)
    {
        T c = go.GetComponent<T>();
        if (c == null) throw new Exception(go.name + " has no " + typeof(T).Name);
        return c;
    }

    static bool ParseBool(string s)
    {
        switch (s.ToLowerInvariant())
        {
            case "on": case "true": case "1": case "yes": return true;
            case "off": case "false": case "0": case "no": return false;
        }
        throw new Exception("not on/off: " + s);
    }

    static KeyCode Key(List<string> w) => (KeyCode)Enum.Parse(typeof(KeyCode), w[0], true);

    public static bool Call(GameObject go, string method, List<string> args)
    {
        // Refuses objects carrying Platform.
        if (go.GetComponent<Platform>() != null) throw new Exception(go.name + " takes the shell's callbacks, not taps");
        bool found = false;
        string why = null;
        // Searches each component's instance methods, public or not, for that name. A method is a
        // candidate when it has at least as many parameters as there are arguments. The break ends
        // only this component's search, so a matching method on a later component is called as
        // well.
        foreach (Component c in go.GetComponents<Component>())
        {
            foreach (MethodInfo mi in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (mi.Name != method) continue;
                ParameterInfo[] ps = mi.GetParameters();
                if (args.Count > ps.Length) continue;
                object[] vals = new object[ps.Length];
                try
                {
                    for (int i = 0; i < ps.Length; i++)
                        vals[i] = i < args.Count ? Parse(args[i], ps[i].ParameterType, go) : Missing(ps[i]);
                }
                catch (Exception e)
                {
                    why = e.Message;
                    continue;
                }
                object r = mi.Invoke(c, vals);
                // An IEnumerator result is started as a coroutine on that component instead of
                // being printed. Other non-void results print as "-> value".
                if (r is System.Collections.IEnumerator e2 && c is MonoBehaviour mb) mb.StartCoroutine(e2);
                else if (mi.ReturnType != typeof(void)) Console.WriteLine("-> " + (r ?? "null"));
                found = true;
                break;
            }
        }
        // When no method ran, the last parse error is reported if there was one, since it says
        // more than "no method".
        if (!found) throw new Exception(why ?? "no method " + method + " with " + args.Count + " argument(s) on " + go.name);
        return true;
    }

    /// <summary>
    /// Lets event handlers such as OnPointerClick(PointerEventData) be called with no arguments, by
    /// passing a fresh event.
    /// </summary>
    static object Missing(ParameterInfo p)
    {
        if (p.HasDefaultValue) return p.DefaultValue;
        if (typeof(BaseEventData).IsAssignableFrom(p.ParameterType)) return new PointerEventData();
        throw new Exception("missing argument " + p.Name);
    }

    /// <summary>
    /// Object arguments are found first as an active path (with # steps), then from a root by
    /// Transform.Find (which reaches inactive children), then as a path under the calling object.
    /// Transform is taken from the object itself. Any other type goes through Convert.ChangeType,
    /// so "1.5" becomes a float.
    /// </summary>
    static object Parse(string s, Type t, GameObject self)
    {
        if (t == typeof(string)) return s;
        if (t == typeof(bool)) return ParseBool(s);
        if (t.IsEnum) return Enum.Parse(t, s, true);
        if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
        {
            GameObject g = Lookup(s) ?? FindAny(s) ?? self.transform.Find(s)?.gameObject;
            if (g == null) throw new Exception("no object " + s);
            if (t == typeof(GameObject)) return g;
            Component c = t == typeof(Transform) ? g.transform : g.GetComponent(t);
            if (c == null) throw new Exception(s + " has no " + t.Name);
            return c;
        }
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// GameObject.Find, where a step "Name#N" picks the N-th active object of that name among its siblings (a list's rows share one name).
    /// </summary>
    static GameObject Lookup(string path)
    {
        // Without '#' this is plain GameObject.Find, which sees only active objects.
        if (!path.Contains('#')) return GameObject.Find(path);
        IEnumerable<Transform> level = Roots().Select(r => r.transform);
        Transform found = null;
        foreach (string step in path.Trim('/').Split('/'))
        {
            string[] p = step.Split('#');
            // The index counts from 1, and a missing or non-number index means 1.
            // "Canvas/List/Item#3" picks the third active child named Item under List. Each step
            // checks only activeSelf, so every object on the path must be active.
            int index = p.Length > 1 && int.TryParse(p[1], out int k) ? k : 1;
            found = level.Where(t => t.gameObject.activeSelf && t.name == p[0]).Skip(index - 1).FirstOrDefault();
            if (found == null) return null;
            level = Enumerable.Range(0, found.childCount).Select(found.GetChild);
        }
        return found.gameObject;
    }

    static GameObject FindAny(string path)
    {
        // Splits off only the root name. For "Canvas/Rank/List" the root is Canvas and
        // Transform.Find looks up "Rank/List" below it. Roots that share a name are tried in turn.
        string[] parts = path.Trim('/').Split('/', 2);
        foreach (GameObject root in Roots())
        {
            if (root.name != parts[0]) continue;
            if (parts.Length == 1) return root;
            Transform t = root.transform.Find(parts[1]);
            if (t != null) return t.gameObject;
        }
        return null;
    }

    static GameObject[] Roots() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();

    static void Show(string path)
    {
        if (path == null)
        {
            foreach (GameObject g in Roots()) if (g.activeSelf) Print(g, 0, false);
            return;
        }
        // Falls back to FindAny so inactive objects can be shown too. They are marked [inactive]
        // when they are not active in the hierarchy.
        GameObject go = GameObject.Find(path) ?? FindAny(path);
        if (go == null) throw new Exception("no object " + path);
        Print(go, 0, !go.activeInHierarchy);
    }

    /// <summary>
    /// Prints one line per object, indented two spaces per depth, with the state a tester checks.
    /// Fill shows only below 1, as at most three decimals (0.25 prints fillAmount=0.25). A button
    /// shows only when it is not interactable. Children are printed only when activeSelf, so
    /// inactive subtrees are hidden below the object given to Show.
    /// </summary>
    static void Print(GameObject g, int depth, bool inactive)
    {
        var sb = new StringBuilder(new string(' ', depth * 2)).Append(g.name);
        if (inactive) sb.Append(" [inactive]");
        Text text = g.GetComponent<Text>();
        // Newlines are escaped so each object stays on one output line.
        if (text != null) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
        Image img = g.GetComponent<Image>();
        if (img != null && img.fillAmount < 1f) sb.Append(" fillAmount=").Append(img.fillAmount.ToString("0.###", CultureInfo.InvariantCulture));
        Toggle tg = g.GetComponent<Toggle>();
        if (tg != null) sb.Append(tg.isOn ? " isOn=true" : " isOn=false");
        InputField input = g.GetComponent<InputField>();
        if (input != null) sb.Append(" input=\"").Append(input.text).Append('"');
        Button btn = g.GetComponent<Button>();
        if (btn != null && !btn.interactable) sb.Append(" interactable=false");
        AudioSource audio = g.GetComponent<AudioSource>();
        if (audio != null) sb.Append(" clip=").Append(audio.clip?.name).Append(audio.isPlaying ? " playing" : "").Append(" volume=").Append(audio.volume).Append(" last-one-shot=").Append(audio.LastOneShot?.name);
        Console.WriteLine(sb.ToString());
        for (int i = 0; i < g.transform.childCount; i++)
        {
            Transform ch = g.transform.GetChild(i);
            if (ch.gameObject.activeSelf) Print(ch.gameObject, depth + 1, false);
        }
    }
}
