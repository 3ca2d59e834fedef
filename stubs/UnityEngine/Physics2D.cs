// Stand-in for the Unity engine: 2D trigger colliders and their contacts (uniform-grid broad phase).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        /// <summary>
        /// Colliders start as triggers in this stub, unlike Unity, where isTrigger defaults to
        /// false.
        /// </summary>
        public bool isTrigger { get; set; } = true;
        [NonSerialized] internal float cx, cy, hx, hy, r;
        [NonSerialized] internal bool fresh;
        internal abstract void Bounds();
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        internal override void Bounds()
        {
            var t = transform; Vector3 s = t.lossyScale, p = t.position;
            r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            cx = p.x + offset.x * s.x; cy = p.y + offset.y * s.y; hx = hy = r;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override void Bounds()
        {
            var t = transform; Vector3 s = t.lossyScale, p = t.position;
            r = -1;
            cx = p.x + offset.x * s.x; cy = p.y + offset.y * s.y;
            // Box extents come only from size and scale and ignore rotation, so a rotated box is
            // tested as axis-aligned, unlike Unity, where a BoxCollider2D turns with its
            // transform.
            hx = Math.Abs(size.x * s.x) / 2; hy = Math.Abs(size.y * s.y) / 2;
        }
    }

    public static class Physics2D
    {
        static HashSet<long> prev = new HashSet<long>(), cur = new HashSet<long>();
        static readonly HashSet<long> tested = new HashSet<long>();
        static readonly Dictionary<long, List<Collider2D>> grid = new Dictionary<long, List<Collider2D>>();
        static readonly Stack<List<Collider2D>> pool = new Stack<List<Collider2D>>();
        static readonly List<Collider2D> live = new List<Collider2D>(), big = new List<Collider2D>();
        static readonly List<(Collider2D, Collider2D)> enters = new List<(Collider2D, Collider2D)>();

        internal static void Clear() { prev.Clear(); cur.Clear(); }

        internal static void Simulate()
        {
            live.Clear(); big.Clear(); tested.Clear(); enters.Clear();
            foreach (var l in grid.Values) { l.Clear(); pool.Push(l); }
            grid.Clear();
            foreach (var c in Host.colliders)
                if (!c.destroyed && c.enabled && c.go.live) { c.Bounds(); live.Add(c); }
            if (live.Count < 2) { prev.Clear(); return; }
            var sizes = new float[live.Count];
            for (int i = 0; i < sizes.Length; i++) sizes[i] = Math.Max(live[i].hx, live[i].hy);
            Array.Sort(sizes);
            float cell = Math.Max(4 * sizes[sizes.Length / 2], 1e-3f);
            foreach (var c in live)
            {
                int x0 = (int)Math.Floor((c.cx - c.hx) / cell), x1 = (int)Math.Floor((c.cx + c.hx) / cell);
                int y0 = (int)Math.Floor((c.cy - c.hy) / cell), y1 = (int)Math.Floor((c.cy + c.hy) / cell);
                if ((long)(x1 - x0 + 1) * (y1 - y0 + 1) > 64) { big.Add(c); continue; }
                for (int x = x0; x <= x1; x++)
                    for (int y = y0; y <= y1; y++)
                    {
                        long k = ((long)x << 32) ^ (uint)y;
                        if (!grid.TryGetValue(k, out var l)) grid[k] = l = pool.Count > 0 ? pool.Pop() : new List<Collider2D>();
                        l.Add(c);
                    }
            }
            foreach (var l in grid.Values)
                for (int i = 0; i < l.Count; i++)
                    for (int j = i + 1; j < l.Count; j++) Test(l[i], l[j]);
            foreach (var b in big)
                foreach (var c in live) if (!ReferenceEquals(b, c)) Test(b, c);
            foreach (var c in live) c.fresh = false;
            (prev, cur) = (cur, prev);
            cur.Clear();
            // Only pairs that start overlapping get a message here; nothing is sent while a pair
            // stays overlapped or when it separates, unlike Unity's stay and exit callbacks.
            foreach (var (a, b) in enters)
            {
                Send(a, b);
                Send(b, a);
            }
        }

        static void Test(Collider2D a, Collider2D b)
        {
            if (ReferenceEquals(a.go, b.go)) return;
            long k = a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
            // Pairs are tested with no check of isTrigger or of any Rigidbody2D, unlike Unity,
            // which needs a Rigidbody2D and a trigger in the pair for trigger messages.
            if (!tested.Add(k) || !Overlap(a, b) || OneBody(a.transform, b.transform)) return;
            cur.Add(k);
            if (!prev.Contains(k) || a.fresh || b.fresh) enters.Add((a, b));
        }

        /// <summary>A collider and the colliders below it in the hierarchy make one body, whose parts do not trigger each other.</summary>
        static bool OneBody(Transform a, Transform b)
        {
            for (Transform t = a.par; t != null; t = t.par) if (ReferenceEquals(t, b)) return true;
            for (Transform t = b.par; t != null; t = t.par) if (ReferenceEquals(t, a)) return true;
            return false;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            float dx = a.cx - b.cx, dy = a.cy - b.cy;
            if (a.r >= 0 && b.r >= 0) return dx * dx + dy * dy < (a.r + b.r) * (a.r + b.r);
            if (a.r < 0 && b.r < 0) return Math.Abs(dx) < a.hx + b.hx && Math.Abs(dy) < a.hy + b.hy;
            Collider2D c = a.r >= 0 ? a : b, q = a.r >= 0 ? b : a;
            float nx = Math.Max(q.cx - q.hx, Math.Min(c.cx, q.cx + q.hx)) - c.cx;
            float ny = Math.Max(q.cy - q.hy, Math.Min(c.cy, q.cy + q.hy)) - c.cy;
            return nx * nx + ny * ny < c.r * c.r;
        }

        static void Send(Collider2D self, Collider2D other)
        {
            if (self.destroyed || self.go.destroyed) return;
            foreach (var comp in self.go.comps.ToArray())
                if (comp is MonoBehaviour mb && !mb.destroyed)
                {
                    var m = Msgs.Of(mb.GetType()).trigger;
                    if (m != null) Host.Guard(() => m.Invoke(mb, new object[] { other }));
                }
        }
    }
}
