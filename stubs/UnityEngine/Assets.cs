// Stand-in for the Unity engine: Resources.Load (text assets, prefab files, placeholders), Instantiate's deep clone, blank fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static string Root
        {
            get
            {
                string r = Environment.GetEnvironmentVariable("RESOURCES_PATH");
                // Assets are read from a folder on disk, taken from RESOURCES_PATH or else a
                // Resources folder beside the program, not from the asset data that Unity builds
                // into the player.
                return string.IsNullOrEmpty(r) ? Path.Combine(AppContext.BaseDirectory, "Resources") : r;
            }
        }
        internal static void Clear() { cache.Clear(); Prefabs.cache.Clear(); }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type t = systemTypeInstance;
            // Sprites, textures, materials, meshes and audio clips are never read from disk: any
            // path gives a cached blank object with the file name. Unity returns null for a path
            // that holds no asset.
            if (Prefabs.IsPlaceholder(t)) return Placeholder(path, t);
            string f = Path.Combine(Root, path);
            if ((t == typeof(Object) || t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) && File.Exists(f + ".prefab"))
            {
                // A prefab here is a JSON description file that is built into objects once and
                // then cached, unlike Unity's own serialized prefab assets.
                GameObject g = Prefabs.Load(path);
                return t == typeof(Component) || !typeof(Component).IsAssignableFrom(t) ? g : g.GetComponent(t);
            }
            // Text assets are looked up only as .json and then .txt files, while Unity also
            // accepts other text extensions such as .bytes, .csv and .xml.
            if (t.IsAssignableFrom(typeof(TextAsset)))
                foreach (var ext in new[] { ".json", ".txt" })
                    if (File.Exists(f + ext))
                    {
                        if (!cache.TryGetValue("text:" + path, out var ta))
                            cache["text:" + path] = ta = new TextAsset(File.ReadAllText(f + ext)) { name = Path.GetFileName(path) };
                        return ta;
                    }
            return null;
        }

        internal static Object Placeholder(string path, Type t)
        {
            if (t == typeof(Texture)) t = typeof(Texture2D);
            string key = t.Name + ":" + path;
            if (!cache.TryGetValue(key, out var o))
                cache[key] = o = Prefabs.Blank(t, Path.GetFileName(path));
            return o;
        }
    }

    static class Prefabs
    {
        internal static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly Assembly engine = typeof(Object).Assembly;
        class Job { public Component c; public JObject spec; }

        internal static bool IsPlaceholder(Type t) =>
            t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Material) || typeof(Texture).IsAssignableFrom(t) || t == typeof(Mesh);

        internal static Object Blank(Type t, string name)
        {
            Object o = t == typeof(Texture2D) ? new Texture2D(2, 2) : t == typeof(TextAsset) ? new TextAsset("") : (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        internal static GameObject Load(string path)
        {
            if (cache.TryGetValue(path, out var g)) return g;
            var jobs = new List<Job>();
            g = Build(path, jobs);
            cache[path] = g;
            foreach (var j in jobs) if (j.spec["fields"] is JObject f) SetFields(j.c, f, g);
            foreach (var j in jobs) Wire(j.c, j.spec, g);
            foreach (var j in jobs.Select(x => x.c).Distinct()) FillBlanks(j);
            return g;
        }

        static GameObject Build(string path, List<Job> jobs)
        {
            string file = Path.Combine(Resources.Root, path + ".prefab");
            var j = JObject.Parse(File.ReadAllText(file));
            string fname = Path.GetFileName(path);
            GameObject root;
            if (j["base"] != null)
            {
                root = Build((string)j["base"], jobs);
                foreach (JObject o in (j["override"] as JArray ?? new JArray()))
                {
                    Transform t = root.transform.Find((string)o["path"] ?? "");
                    Type ty = TypeOf((string)o["type"]);
                    Component c = t?.gameObject.GetComponent(ty);
                    if (c == null) { Debug.Log("prefab " + path + ": no " + o["type"] + " at '" + o["path"] + "'"); continue; }
                    jobs.Add(new Job { c = c, spec = o });
                }
                if (j["active"] != null) root.active = (bool)j["active"];
            }
            else root = Node(j, fname, null, jobs, path);
            root.name = (string)j["name"] ?? fname;
            return root;
        }

        static GameObject Node(JObject j, string defName, Transform parent, List<Job> jobs, string path)
        {
            var g = new GameObject((string)j["name"] ?? defName, true) { active = (bool?)j["active"] ?? true };
            var t = (RectTransform)g.transform;
            if (j["pos"] != null) t.lpos = (Vector3)Value(j["pos"], typeof(Vector3), null);
            if (j["rot"] != null) t.lrot = Quaternion.Euler((Vector3)Value(j["rot"], typeof(Vector3), null));
            if (j["scale"] != null) t.lscale = (Vector3)Value(j["scale"], typeof(Vector3), null);
            if (j["size"] != null) t.size = (Vector2)Value(j["size"], typeof(Vector2), null);
            if (parent is object) { t.par = parent; parent.children.Add(t); }
            foreach (JObject cj in (j["components"] as JArray ?? new JArray()))
            {
                Type ty = TypeOf((string)cj["type"]);
                if (ty == null) { Debug.Log("prefab " + path + ": unknown type " + cj["type"]); continue; }
                jobs.Add(new Job { c = g.NewComponent(ty), spec = cj });
            }
            foreach (JObject ch in (j["children"] as JArray ?? new JArray())) Node(ch, "GameObject", t, jobs, path);
            return g;
        }

        internal static Type TypeOf(string name)
        {
            if (name == null) return null;
            if (types.TryGetValue(name, out var t)) return t;
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var full in new[] { name, "UnityEngine." + name, "UnityEngine.UI." + name, "DragonBones." + name })
            {
                foreach (var a in asms.Where(a => a != engine).Append(engine))
                {
                    t = a.GetType(full);
                    if (t != null && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
                }
            }
            return null;
        }

        static void SetFields(object target, JObject fields, GameObject root)
        {
            foreach (var p in fields.Properties())
            {
                var (type, set) = Member(target.GetType(), p.Name);
                if (type == null) { Debug.Log("prefab " + root.name + ": no member " + p.Name + " on " + target.GetType().Name); continue; }
                try { set(target, Value(p.Value, type, root)); }
                catch (Exception e) { Debug.Log("prefab " + root.name + ": " + p.Name + ": " + e.Message); }
            }
        }

        static (Type, Action<object, object>) Member(Type t, string name)
        {
            const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type x = t; x != null; x = x.BaseType)
            {
                var f = x.GetField(name, F);
                if (f != null && !f.IsInitOnly) return (f.FieldType, f.SetValue);
                var p = x.GetProperty(name, F);
                if (p != null && p.CanWrite) return (p.PropertyType, p.SetValue);
                if (f != null) return (f.FieldType, f.SetValue);
            }
            return (null, null);
        }

        static void Wire(Component c, JObject spec, GameObject root)
        {
            foreach (var p in spec.Properties())
            {
                if (p.Name == "type" || p.Name == "fields" || p.Name == "path") continue;
                if (c is Animation an)
                {
                    if (p.Name == "length") an.length = (float)p.Value;
                    if (p.Name == "events")
                        foreach (JObject e in (JArray)p.Value)
                            an.events.Add(new Animation.Event { time = (float?)e["time"] ?? 0, method = (string)e["method"], arg = Value(e["arg"], typeof(object), root) });
                    an.events.Sort((a, b) => a.time.CompareTo(b.time));
                    continue;
                }
                var (type, _) = Member(c.GetType(), p.Name);
                if (type == null || !typeof(UnityEventBase).IsAssignableFrom(type) || !(p.Value is JArray arr))
                { Debug.Log("prefab " + root.name + ": cannot wire " + p.Name + " on " + c.GetType().Name); continue; }
                const BindingFlags B = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                object ev = c.GetType().GetField(p.Name, B)?.GetValue(c) ?? c.GetType().GetProperty(p.Name, B)?.GetValue(c);
                AddCalls((UnityEventBase)ev, arr, root);
            }
        }

        static void AddCalls(UnityEventBase ev, JArray arr, GameObject root)
        {
            foreach (JObject call in arr)
                ev.calls.Add(new PersistentCall
                {
                    target = Ref((string)call["target"] ?? "", root),
                    method = (string)call["method"],
                    arg = Value(call["arg"], typeof(object), root),
                    hasArg = call["arg"] != null
                });
        }

        static GameObject Ref(string path, GameObject root)
        {
            var t = root.transform.Find(path);
            if (t is null) Debug.Log("prefab " + root.name + ": no object at '" + path + "'");
            return t?.gameObject;
        }

        static object AsType(GameObject g, Type t)
        {
            if (g is null) return null;
            if (t == typeof(Transform) || t == typeof(RectTransform)) return g.transform;
            if (typeof(Component).IsAssignableFrom(t)) return g.GetComponent(t);
            return g;
        }

        static float F(JToken t) => (float)t;

        internal static object Value(JToken tok, Type t, GameObject root)
        {
            if (tok == null || tok.Type == JTokenType.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (tok is JObject o && (o["ref"] != null || o["prefab"] != null))
            {
                GameObject g = o["ref"] != null ? Ref((string)o["ref"], root) : Prefabs.Load((string)o["prefab"]);
                return AsType(g, t == typeof(object) ? typeof(GameObject) : t);
            }
            if (t == typeof(object))
                return tok.Type switch
                {
                    JTokenType.Integer => (object)(long)tok, JTokenType.Float => (double)tok, JTokenType.Boolean => (bool)tok, _ => (string)tok
                };
            if (t == typeof(Vector2)) return new Vector2(F(tok[0]), F(tok[1]));
            if (t == typeof(Vector3)) return new Vector3(F(tok[0]), F(tok[1]), tok.Count() > 2 ? F(tok[2]) : 0);
            if (t == typeof(Vector4)) return new Vector4(F(tok[0]), F(tok[1]), F(tok[2]), F(tok[3]));
            if (t == typeof(Quaternion)) return Quaternion.Euler((Vector3)Value(tok, typeof(Vector3), root));
            if (t == typeof(Color) || t == typeof(Color32))
            {
                Color c;
                if (tok.Type == JTokenType.String)
                {
                    string s = ((string)tok).TrimStart('#');
                    if (s.Length == 6) s += "FF";
                    uint v = uint.Parse(s, NumberStyles.HexNumber);
                    c = new Color((v >> 24) / 255f, ((v >> 16) & 255) / 255f, ((v >> 8) & 255) / 255f, (v & 255) / 255f);
                }
                else c = new Color(F(tok[0]), F(tok[1]), F(tok[2]), tok.Count() > 3 ? F(tok[3]) : 1f);
                return t == typeof(Color) ? c : (object)(Color32)c;
            }
            if (t.IsEnum) return tok.Type == JTokenType.String ? Enum.Parse(t, (string)tok) : Enum.ToObject(t, (long)tok);
            if (typeof(Object).IsAssignableFrom(t))
                return tok.Type == JTokenType.String && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject) ? Resources.Load((string)tok, t) : null;
            if (typeof(UnityEventBase).IsAssignableFrom(t))
            {
                var ev = (UnityEventBase)Activator.CreateInstance(t);
                AddCalls(ev, (JArray)tok, root);
                return ev;
            }
            if (t.IsArray)
            {
                var arr = (JArray)tok;
                var a = Array.CreateInstance(t.GetElementType(), arr.Count);
                for (int i = 0; i < arr.Count; i++) a.SetValue(Value(arr[i], t.GetElementType(), root), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var x in (JArray)tok) l.Add(Value(x, t.GetGenericArguments()[0], root));
                return l;
            }
            if (tok is JObject jo && !t.IsPrimitive && t != typeof(string))
            {
                object inst = Activator.CreateInstance(t, true);
                SetFields(inst, jo, root);
                return inst;
            }
            return tok.ToObject(t);
        }

        internal static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsNotSerialized) return false;
            if (f.DeclaringType.Assembly == engine) return true;
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Ser(f.FieldType);
        }

        static bool Ser(Type t)
        {
            if (t.IsValueType || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Ser(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Ser(t.GetGenericArguments()[0]);
            return t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
        }

        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (Serialized(f)) yield return f;
        }

        internal static void FillBlanks(Component c)
        {
            foreach (var f in Fields(c.GetType()))
            {
                Type t = f.FieldType;
                object v = f.GetValue(c);
                if (f.DeclaringType.Assembly == engine)
                {
                    if (t == typeof(Sprite) && f.IsDefined(typeof(SerializeField), false) && (v as Object) == null) f.SetValue(c, Blank(t, f.Name));
                    continue;
                }
                if (typeof(Object).IsAssignableFrom(t))
                {
                    if ((v as Object) != null) continue;
                    // Unlike Unity, which leaves unassigned references null, an empty field of a
                    // placeholder type, AudioClip or TextAsset gets a blank object named after the
                    // field.
                    if (IsPlaceholder(t) || t == typeof(AudioClip) || t == typeof(TextAsset)) { f.SetValue(c, Blank(t, f.Name)); continue; }
                    if (t != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t == typeof(Component))) continue;
                    // An empty GameObject field or concrete component field gets a new inactive
                    // child object, with that component added where needed, where Unity would
                    // leave the reference null.
                    var g = new GameObject(f.Name, c.go.asset) { active = false };
                    g.transform.par = c.transform;
                    c.transform.children.Add(g.transform);
                    f.SetValue(c, t == typeof(GameObject) ? g : (object)g.NewComponent(t));
                }
                else if (v == null && t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (v == null && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }
    }

    static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool pose, Vector3 pos, Quaternion rot)
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // Only GameObjects and components can be cloned here, and anything else throws. Unity
            // also instantiates other objects, such as materials.
            if (src is null) throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject dst = Tree(src, map);
            foreach (var kv in map.ToArray())
                if (kv.Key is Component sc) Copy(sc, kv.Value, map);
            dst.name = src.name + "(Clone)";
            var t = dst.transform;
            if (parent is object) { t.par = parent; parent.children.Add(t); } else Host.roots.Add(dst);
            if (pose) { t.position = pos; t.rotation = rot; }
            if (dst.live) Host.Activate(dst);
            return map[original];
        }

        static GameObject Tree(GameObject src, Dictionary<Object, Object> map)
        {
            var d = new GameObject(src.name, false) { active = src.active };
            map[src] = d;
            map[src.transform] = d.transform;
            foreach (var c in src.comps)
                if (!(c is Transform) && !c.destroyed) map[c] = d.NewComponent(c.GetType());
            foreach (var ch in src.transform.children)
            {
                if (ch.destroyed) continue;
                var cd = Tree(ch.go, map);
                cd.transform.par = d.transform;
                d.transform.children.Add(cd.transform);
            }
            return d;
        }

        static void Copy(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in Prefabs.Fields(src.GetType()))
                if (Clone(f.GetValue(src), map, out var v)) f.SetValue(dst, v);
        }

        internal static bool Clone(object v, Dictionary<Object, Object> map, out object r)
        {
            r = v;
            switch (v)
            {
                case null: return true;
                case Object o: r = map.TryGetValue(o, out var m) ? m : o; return true;
                case string _: return true;
                case ValueType _: return true;
                case Delegate _: return false;
                case UnityEventBase e: r = e.CloneWith(map); return true;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { Clone(a.GetValue(i), map, out var x); na.SetValue(x, i); }
                    r = na; return true;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var it in l) { Clone(it, map, out var x); nl.Add(x); }
                    r = nl; return true;
            }
            Type t = v.GetType();
            if (!t.IsSerializable || (t.Namespace ?? "").StartsWith("System")) return true;
            object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            Copy(v, n, map);
            r = n;
            return true;
        }
    }
}
