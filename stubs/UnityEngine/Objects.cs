// Stand-in for the Unity engine: Object, Component, Behaviour, MonoBehaviour, GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal readonly int id = ++nextId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) { if (!(obj is null)) Host.QueueDestroy(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }
        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Instantiate(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Instantiate(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Cloner.Instantiate(original, parent, true, position, rotation);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; if (this is Collider2D c) c.fresh = true; if (value && go != null) Host.Enabled(this); }
        }
        public bool isActiveAndEnabled => m_Enabled && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, startQueued;
        [NonSerialized] internal Action updateFn, fixedUpdateFn;
        [NonSerialized] internal List<Coroutine> routines;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine)
        {
            if (routines == null) return;
            foreach (var c in routines) if (ReferenceEquals(c.root, routine)) c.done = true;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines()
        {
            if (routines == null) return;
            foreach (var c in routines) c.done = true;
            routines.Clear();
        }
        public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Host.CancelInvoke(this, methodName);
        public void CancelInvoke() => Host.CancelInvoke(this, null);
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> comps = new List<Component>();
        [NonSerialized] internal bool active = true, asset, kept;
        [NonSerialized] readonly Transform tr;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { Host.AddRoot(this); }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            // Every GameObject here gets a RectTransform as its transform, unlike Unity, where a
            // plain GameObject gets a Transform and has a RectTransform only when one is added.
            tr = new RectTransform();
            tr.go = this;
            comps.Add(tr);
        }

        public Transform transform => tr;
        public bool activeSelf => active;
        public bool activeInHierarchy
        {
            get { for (Transform t = tr; !(t is null); t = t.parent) if (!t.go.active) return false; return true; }
        }
        internal bool live => !destroyed && !asset && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = live;
            active = value;
            bool now = live;
            if (!was && now) Host.Activate(this);
            else if (was && !now) Host.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = NewComponent(type);
            if (live) Host.ActivateComponent(c);
            return c;
        }
        internal Component NewComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform)) return tr;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            if (!asset) Host.Register(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var r = new List<T>();
            foreach (var c in comps) if (c is T t && !c.destroyed) r.Add(t);
            return r.ToArray();
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var r = new List<T>();
            Collect(r, includeInactive);
            return r.ToArray();
        }
        void Collect<T>(List<T> r, bool all)
        {
            if (!all && !activeInHierarchy) return;
            r.AddRange(GetComponents<T>());
            foreach (var ch in tr.children) ch.go.Collect(r, all);
        }
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            T t = GetComponent<T>();
            if (t != null) return t;
            foreach (var ch in tr.children)
            {
                t = ch.go.GetComponentInChildren<T>();
                if (t != null) return t;
            }
            return default;
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!live) return;
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed) Host.CallByName(mb, methodName, value);
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (var root in Host.roots.ToArray())
            {
                var r = FindIn(root, parts);
                if (r != null) return r;
            }
            return null;
        }
        static GameObject FindIn(GameObject g, string[] parts)
        {
            if (!g.active || g.destroyed) return null;
            if (g.name == parts[parts.Length - 1] && Matches(g.tr, parts)) return g;
            foreach (var ch in g.tr.children)
            {
                var r = FindIn(ch.go, parts);
                if (r != null) return r;
            }
            return null;
        }
        static bool Matches(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.par)
                if (t is null || t.go.name != parts[i]) return false;
            return true;
        }
    }
}
