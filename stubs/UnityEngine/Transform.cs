// Stand-in for the Unity engine: Transform and RectTransform (hierarchy, positions, rotations, scales).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField] internal Vector3 lpos;
        [SerializeField] internal Quaternion lrot = Quaternion.identity;
        [SerializeField] internal Vector3 lscale = Vector3.one;
        [NonSerialized] internal Transform par;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => lpos; set => lpos = value; }
        public Quaternion localRotation { get => lrot; set => lrot = value; }
        public Vector3 localScale { get => lscale; set => lscale = value; }
        public Vector3 localEulerAngles { get => lrot.eulerAngles; set => lrot = Quaternion.Euler(value); }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Quaternion rotation
        {
            get { Quaternion q = lrot; for (Transform t = par; !(t is null); t = t.par) q = t.lrot * q; return q; }
            set { lrot = par is null ? value : Quaternion.Inverse(par.rotation) * value; }
        }
        public Vector3 lossyScale
        {
            get { Vector3 s = lscale; for (Transform t = par; !(t is null); t = t.par) s = Vector3.Scale(t.lscale, s); return s; }
        }
        public Vector3 position
        {
            get { return par is null ? lpos : par.TransformPoint(lpos); }
            set { lpos = par is null ? value : par.InverseTransformPoint(value); }
        }
        public Vector3 TransformPoint(Vector3 p)
        {
            for (Transform t = this; !(t is null); t = t.par) p = t.lrot * Vector3.Scale(t.lscale, p) + t.lpos;
            return p;
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (par is object) p = par.InverseTransformPoint(p);
            p = Quaternion.Inverse(lrot) * (p - lpos);
            return new Vector3(Div(p.x, lscale.x), Div(p.y, lscale.y), Div(p.z, lscale.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Transform parent { get => par; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, par)) return;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            bool was = go.live;
            if (par is object) par.children.Remove(this); else Host.roots.Remove(go);
            par = p;
            if (p is object) p.children.Add(this); else if (!go.asset) Host.roots.Add(go);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 ps = par is null ? Vector3.one : par.lossyScale;
                lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            bool now = go.live;
            if (!was && now) Host.Activate(go);
            else if (was && !now) Host.Deactivate(go);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// A root gives 0 here, unlike Unity, which gives its index among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => par is null ? 0 : par.children.IndexOf(this);
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform found = null;
                foreach (var c in t.children) if (c.go.name == part && !c.destroyed) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        [SerializeField] internal Vector2 size = new Vector2(100, 100);
        [SerializeField] internal Vector2 piv = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get => size; set => size = value; }
        public Vector2 pivot { get => piv; set => piv = value; }
        /// <summary>
        /// anchoredPosition is just the local x and y here, and rect uses only sizeDelta and pivot,
        /// unlike Unity, where both also depend on the anchors and the parent's rect.
        /// </summary>
        public Vector2 anchoredPosition { get => lpos; set => lpos = new Vector3(value.x, value.y, lpos.z); }
        public Rect rect => new Rect(-piv.x * size.x, -piv.y * size.y, size.x, size.y);
    }
}
