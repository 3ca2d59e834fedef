// Stand-in for the Unity engine: the player loop (Host), lifecycle messages, coroutines, invokes, scenes, time and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal const float Dt = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Animation> animations = new List<Animation>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Component> deferredAwake = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(string obj, string method, string arg)> messages = new List<(string, string, string)>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressRelease = new HashSet<KeyCode>();
        static bool building, anyDestroyed;
        internal static string activeScene = "", pendingScene;
        internal static int frame;
        internal static double time;

        public static bool InternetReachable = Environment.GetEnvironmentVariable("NETWORK_REACHABLE") != "0";
        public static TextWriter Log = Console.Out;
        public static event Action<float> TweenStep;
        public static event Action OnReset;
        public static readonly List<Exception> Exceptions = new List<Exception>();

        class Inv { public MonoBehaviour owner; public string method; public double at; public float rate; public bool dead; }

        public static void Reset()
        {
            foreach (var g in roots.ToArray()) DestroyNow(g);
            roots.Clear(); behaviours.Clear(); colliders.Clear(); animations.Clear(); cameras.Clear();
            pendingStart.Clear(); deferredAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            messages.Clear(); asyncOps.Clear(); down.Clear(); up.Clear(); held.Clear(); pressRelease.Clear();
            Physics2D.Clear(); Resources.Clear(); Exceptions.Clear();
            frame = 0; time = 0; activeScene = ""; pendingScene = null; building = false;
            OnReset?.Invoke();
        }

        public static void RegisterScene(string name, Action build) { builders[name] = build; }
        public static void LoadSceneNow(string name) { SwitchScene(name); RunPendingStarts(); }

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) Step(); }
        public static void RunSeconds(float s) { RunFrames((int)Math.Round(s / Dt)); }

        public static void Step()
        {
            frame++;
            time = frame * (double)Dt;
            foreach (var m in messages.ToArray())
            {
                messages.Remove(m);
                Guard(() => GameObject.Find(m.obj)?.SendMessage(m.method, m.arg));
            }
            RunPendingStarts();
            int n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                var b = behaviours[i];
                // FixedUpdate runs exactly once per Step here, before the physics step. In Unity
                // it runs zero or more times per rendered frame on a fixed timestep.
                if (b.fixedUpdateFn != null && b.started && !b.destroyed && b.enabled && b.go.live) Guard(b.fixedUpdateFn);
            }
            Physics2D.Simulate();
            RunPendingStarts();
            n = behaviours.Count;
            for (int i = 0; i < n; i++)
            {
                var b = behaviours[i];
                if (b.updateFn != null && b.started && !b.destroyed && b.enabled && b.go.live) Guard(b.updateFn);
            }
            // Step sends no LateUpdate. Unity calls LateUpdate on enabled scripts after every
            // Update of the frame.
            RunInvokes();
            RunCoroutines();
            foreach (var a in animations.ToArray()) a.Tick();
            if (TweenStep != null)
                foreach (Action<float> h in TweenStep.GetInvocationList()) Guard(() => h(Dt));
            RunDestroys();
            SceneSwitch();
            down.Clear(); up.Clear();
            foreach (var k in pressRelease) { up.Add(k); held.Remove(k); }
            pressRelease.Clear();
        }

        public static void PressKey(KeyCode k) { down.Add(k); held.Add(k); pressRelease.Add(k); }
        public static void KeyDown(KeyCode k) { down.Add(k); held.Add(k); }
        public static void KeyUp(KeyCode k) { up.Add(k); held.Remove(k); }

        public static void SendMessageLater(string objectName, string method, string arg) { messages.Add((objectName, method, arg)); }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- scenes
        static void SwitchScene(string name)
        {
            foreach (var g in roots.ToArray()) if (!g.kept) DestroyNow(g);
            Compact();
            activeScene = name;
            if (!builders.TryGetValue(name, out var build)) { Debug.Log("No builder for scene " + name); return; }
            building = true;
            try { Guard(build); }
            finally { building = false; }
            foreach (var c in deferredAwake.ToArray()) if (!c.destroyed && c.go.live) ActivateComponent(c);
            deferredAwake.Clear();
        }

        static void SceneSwitch()
        {
            foreach (var op in asyncOps.ToArray())
            {
                op.prog = Math.Min(0.9f, op.prog + 0.3f);
                if (op.allowSceneActivation && op.prog >= 0.9f) { asyncOps.Remove(op); pendingScene = op.scene; op.prog = 1f; op.done = true; }
            }
            if (pendingScene == null) return;
            string s = pendingScene;
            pendingScene = null;
            asyncOps.Clear();
            SwitchScene(s);
        }

        // ---- lifecycle
        internal static void AddRoot(GameObject g) => roots.Add(g);

        internal static void Register(Component c)
        {
            switch (c)
            {
                case MonoBehaviour mb:
                    var m = Msgs.Of(mb.GetType());
                    if (m.update != null) mb.updateFn = (Action)Delegate.CreateDelegate(typeof(Action), mb, m.update);
                    if (m.fixedUpdate != null) mb.fixedUpdateFn = (Action)Delegate.CreateDelegate(typeof(Action), mb, m.fixedUpdate);
                    if (mb.updateFn != null || mb.fixedUpdateFn != null) behaviours.Add(mb);
                    break;
                case Collider2D col: colliders.Add(col); break;
                case Animation an: animations.Add(an); break;
                case Camera cam: cameras.Add(cam); break;
            }
        }

        internal static void Activate(GameObject g)
        {
            if (!g.live) return;
            foreach (var c in g.comps.ToArray())
            {
                if (!g.live) return;
                if (!c.destroyed) ActivateComponent(c);
            }
            foreach (var ch in g.transform.children.ToArray()) if (ch.go.active) Activate(ch.go);
        }

        internal static void ActivateComponent(Component c)
        {
            if (building) { deferredAwake.Add(c); return; }
            if (c is Animation an) an.Restart();
            if (!(c is MonoBehaviour mb)) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                var m = Msgs.Of(mb.GetType());
                if (m.awake != null) Guard(() => m.awake.Invoke(mb, null));
            }
            if (!mb.started && !mb.startQueued && mb.enabled && !mb.destroyed) { mb.startQueued = true; pendingStart.Add(mb); }
        }

        internal static void Enabled(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.awoken && !mb.started && !mb.startQueued && b.go.live) { mb.startQueued = true; pendingStart.Add(mb); }
        }

        internal static void Deactivate(GameObject g)
        {
            // No OnDisable message is sent here. Unity calls OnDisable on each enabled script of a
            // deactivated object and its children.
            foreach (var c in g.comps)
            {
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
                else if (c is Animation an) an.playing = an.pending = false;
                else if (c is Collider2D col) col.fresh = true;
            }
            foreach (var ch in g.transform.children) Deactivate(ch.go);
        }

        static void RunPendingStarts()
        {
            while (pendingStart.Count > 0)
            {
                var list = pendingStart;
                pendingStart = new List<MonoBehaviour>();
                foreach (var mb in list)
                {
                    mb.startQueued = false;
                    if (mb.destroyed || mb.started || !mb.enabled || !mb.go.live) continue;
                    mb.started = true;
                    var st = Msgs.Of(mb.GetType()).start;
                    if (st == null) continue;
                    Guard(() =>
                    {
                        object r = st.Invoke(mb, null);
                        if (r is IEnumerator e) StartCoroutine(mb, e);
                    });
                }
            }
        }

        // ---- destroy
        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

        static void RunDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                var o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o.destroyed) continue;
                if (o is GameObject g) DestroyNow(g);
                else if (o is Transform t) DestroyNow(t.go);
                else if (o is Component c) DestroyComponent(c);
                else o.destroyed = true;
            }
            if (anyDestroyed) Compact();
        }

        internal static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            var all = new List<GameObject>();
            Collect(g, all);
            foreach (var x in all)
                foreach (var c in x.comps.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) CallOnDestroy(mb);
            foreach (var x in all)
            {
                foreach (var c in x.comps) { c.destroyed = true; if (c is MonoBehaviour mb) mb.StopAllCoroutines(); }
                x.destroyed = true;
            }
            var t = g.transform;
            if (t.par is object) t.par.children.Remove(t); else roots.Remove(g);
            anyDestroyed = true;
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (var ch in g.transform.children) Collect(ch.go, all);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken) CallOnDestroy(mb);
            c.destroyed = true;
            if (c is MonoBehaviour m2) m2.StopAllCoroutines();
            c.go.comps.Remove(c);
            anyDestroyed = true;
        }

        static void CallOnDestroy(MonoBehaviour mb)
        {
            var od = Msgs.Of(mb.GetType()).onDestroy;
            if (od != null) Guard(() => od.Invoke(mb, null));
        }

        static void Compact()
        {
            anyDestroyed = false;
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(b => b.destroyed);
            animations.RemoveAll(b => b.destroyed);
            cameras.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.dead || i.owner.destroyed);
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
        }

        // ---- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.go.live)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            (owner.routines ??= new List<Coroutine>()).Add(c);
            coroutines.Add(c);
            c.Advance();
            return c;
        }

        static void RunCoroutines()
        {
            int n = coroutines.Count;
            for (int i = 0; i < n; i++)
            {
                var c = coroutines[i];
                if (!c.done && !c.owner.destroyed && c.Ready()) c.Advance();
            }
            coroutines.RemoveAll(c =>
            {
                if (!c.done && !c.owner.destroyed) return false;
                c.owner.routines?.Remove(c);
                return true;
            });
        }

        // ---- invokes
        internal static void AddInvoke(MonoBehaviour mb, string method, float t, float rate)
            => invokes.Add(new Inv { owner = mb, method = method, at = time + t, rate = rate });

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            foreach (var i in invokes) if (i.owner == mb && (method == null || i.method == method)) i.dead = true;
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.dead || i.owner.destroyed || i.at > time + 1e-6) continue;
                if (i.rate > 0) i.at += i.rate; else i.dead = true;
                CallByName(i.owner, i.method, null);
            }
            invokes.RemoveAll(i => i.dead || i.owner.destroyed);
        }

        // ---- messages by name
        internal static bool CallByName(MonoBehaviour mb, string method, object arg)
        {
            for (Type t = mb.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != method) continue;
                    var ps = mi.GetParameters();
                    if (ps.Length > 1) continue;
                    object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
                    Guard(() =>
                    {
                        object r = mi.Invoke(mb, args);
                        if (r is IEnumerator e) StartCoroutine(mb, e);
                    });
                    return true;
                }
            return false;
        }

        internal static object Convert(object v, Type t)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (v is GameObject g && typeof(Component).IsAssignableFrom(t)) return g.GetComponent(t);
            if (v is Component c)
            {
                if (t == typeof(GameObject)) return c.gameObject;
                if (typeof(Component).IsAssignableFrom(t)) return c.GetComponent(t);
            }
            if (t.IsEnum) return v is string s ? Enum.Parse(t, s, true) : Enum.ToObject(t, System.Convert.ToInt64(v));
            if (t == typeof(string)) return v.ToString();
            if (v is IConvertible) return System.Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
            return v;
        }

        public static void FillBlanks(Component c) => Prefabs.FillBlanks(c);
    }

    class Msgs
    {
        static readonly Dictionary<Type, Msgs> cache = new Dictionary<Type, Msgs>();
        public MethodInfo awake, start, update, fixedUpdate, onDestroy, trigger;
        public static Msgs Of(Type t)
        {
            if (cache.TryGetValue(t, out var m)) return m;
            m = new Msgs
            {
                awake = Find(t, "Awake"), start = Find(t, "Start"), update = Find(t, "Update"),
                fixedUpdate = Find(t, "FixedUpdate"), onDestroy = Find(t, "OnDestroy"), trigger = Find(t, "OnTriggerEnter2D", typeof(Collider2D))
            };
            if (m.update != null && m.update.ReturnType != typeof(void)) m.update = null;
            if (m.fixedUpdate != null && m.fixedUpdate.ReturnType != typeof(void)) m.fixedUpdate = null;
            return cache[t] = m;
        }
        static MethodInfo Find(Type t, string name, Type arg = null)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name) continue;
                    var ps = mi.GetParameters();
                    if (arg == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(arg)) return mi;
                }
            return null;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal int wakeFrame;
        internal double wakeTime;
        internal object waitOn;

        internal bool Ready()
        {
            if (Host.frame < wakeFrame || Host.time + 1e-6 < wakeTime) return false;
            if (waitOn is Coroutine c && !c.done && !c.owner.destroyed) return false;
            if (waitOn is AsyncOperation a && !a.isDone) return false;
            return true;
        }

        internal void Advance()
        {
            waitOn = null;
            while (!done)
            {
                var e = stack.Peek();
                bool more = false;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = e.Current;
                wakeFrame = Host.frame + 1;
                switch (y)
                {
                    case WaitForSeconds w: wakeTime = Host.time + w.seconds; return;
                    case IEnumerator sub: stack.Push(sub); continue;
                    case Coroutine co: waitOn = co; return;
                    case AsyncOperation op: waitOn = op; return;
                    default: return;
                }
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal float prog;
        internal bool done;
        internal string scene;
        public float progress => prog;
        public bool isDone => done;
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Time
    {
        /// <summary>
        /// In this stub it is always 0.02, even inside FixedUpdate, and time advances by exactly
        /// that much per Step, so 50 frames make one second. In Unity, deltaTime is the measured
        /// length of the last frame and time follows real elapsed time.
        /// </summary>
        public static float deltaTime => Host.Dt;
        public static float time => (float)Host.time;
        public static int frameCount => Host.frame;
    }

    /// <summary>
    /// This stub defines only six key codes. Their numbers match Unity's KeyCode, which defines
    /// many more.
    /// </summary>
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => Host.up.Contains(key);
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        /// <summary>
        /// This returns every root, including roots that SwitchScene keeps across scene switches.
        /// Unity places objects kept across loads in a separate scene, so the active scene does not
        /// list them.
        /// </summary>
        public GameObject[] GetRootGameObjects() => Host.roots.ToArray();
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Host.asyncOps.Add(op);
            return op;
        }
    }
}
