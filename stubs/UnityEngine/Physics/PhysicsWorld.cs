// Stand-in for the Unity engine: the physics world (colliders on a grid for the queries) and its step after each FixedUpdate
// (bodies moved by velocity and gravity, collision and trigger messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // The components of one kind that have been made; Live() gives those on active objects of a scene.
    internal sealed class ComponentList<T> where T : Component
    {
        readonly List<T> m_Items = new List<T>();

        public void Add(T item) => m_Items.Add(item);


        public List<T> Live()
        {
            var live = new List<T>();
            bool dead = false;
            foreach (var c in m_Items)
            {
                if (c.m_Destroyed) { dead = true; continue; }
                GameObject go = c.m_GameObject;
                if (go != null && !go.m_IsAsset && !go.m_Destroyed && go.activeInHierarchy) live.Add(c);
            }
            if (dead) m_Items.RemoveAll(c => c.m_Destroyed);
            return live;
        }
    }

    internal static class PhysicsWorld
    {
        internal static readonly ComponentList<Rigidbody> Bodies = new ComponentList<Rigidbody>();
        internal const int StepsToSleep = 25;
        const float Friction = 0.6f;
        const float RestSpeed = 0.05f;

        // Changes at each step; colliders work out their world shapes (and bodies) again after it, as Unity reads
        // moved transforms at its next sync.
        internal static int Stamp;

        static readonly HashSet<(int, int)> s_Ignored = new HashSet<(int, int)>();
        static Dictionary<(int, int), (Collider, Collider)> s_Triggers = new Dictionary<(int, int), (Collider, Collider)>();
        static Dictionary<(int, int), (Collider, Collider)> s_Touching = new Dictionary<(int, int), (Collider, Collider)>();

        static PhysicsWorld()
        {
            EngineHost.FixedStep += Step;
        }

        static (int, int) Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x, y) : (y, x);
        }

        internal static void Ignore(Collider a, Collider b)
        {
            if (a == null || b == null) return;
            s_Ignored.Add(Key(a, b));
        }

        static bool Ignored(Collider a, Collider b) => s_Ignored.Count > 0 && s_Ignored.Contains(Key(a, b));

        // ---- the grid: every collider of a scene in the columns (x, z) its box covers ----

        const float Cell = 4f;
        const int MaxCells = 256;
        static readonly List<Collider> s_All = new List<Collider>();
        // Made or changed since the grid was laid: searched besides it.
        static readonly List<Collider> s_Loose = new List<Collider>();
        static readonly List<Collider> s_Big = new List<Collider>();
        static Dictionary<long, List<Collider>> s_Cells = new Dictionary<long, List<Collider>>();
        static int s_GridStamp = -1;
        static int s_MinX, s_MaxX, s_MinZ, s_MaxZ;
        static int s_Mark;

        internal static void Added(Collider c)
        {
            s_All.Add(c);
            s_Loose.Add(c);
        }

        internal static void Changed(Collider c) => s_Loose.Add(c);

        static long CellKey(int x, int z) => ((long)x << 32) ^ (uint)z;
        static int CellOf(float v) => (int)Math.Floor(v / Cell);

        static void EnsureGrid()
        {
            if (s_GridStamp == Stamp) return;
            s_GridStamp = Stamp;
            s_Cells = new Dictionary<long, List<Collider>>();
            s_Big.Clear();
            s_Loose.Clear();
            s_MinX = s_MinZ = int.MaxValue;
            s_MaxX = s_MaxZ = int.MinValue;
            s_All.RemoveAll(c => c.m_Destroyed);
            foreach (var c in s_All)
            {
                GameObject go = c.m_GameObject;
                if (go == null || go.m_IsAsset) continue;
                Bounds b = c.Shape.Bounds;
                int x0 = CellOf(b.min.x), x1 = CellOf(b.max.x), z0 = CellOf(b.min.z), z1 = CellOf(b.max.z);
                if ((long)(x1 - x0 + 1) * (z1 - z0 + 1) > MaxCells) { s_Big.Add(c); continue; }
                s_MinX = Math.Min(s_MinX, x0); s_MaxX = Math.Max(s_MaxX, x1);
                s_MinZ = Math.Min(s_MinZ, z0); s_MaxZ = Math.Max(s_MaxZ, z1);
                for (int x = x0; x <= x1; x++)
                    for (int z = z0; z <= z1; z++)
                    {
                        long key = CellKey(x, z);
                        if (!s_Cells.TryGetValue(key, out var list)) s_Cells[key] = list = new List<Collider>();
                        list.Add(c);
                    }
            }
        }

        static void Take(Collider c, List<Collider> into)
        {
            if (c.m_Mark == s_Mark || c.m_Destroyed) return;
            c.m_Mark = s_Mark;
            into.Add(c);
        }

        static List<Collider> StartGather()
        {
            EnsureGrid();
            s_Mark++;
            var found = new List<Collider>();
            foreach (var c in s_Big) Take(c, found);
            foreach (var c in s_Loose) Take(c, found);
            return found;
        }

        // The colliders that may meet a box (each once; not yet checked for being enabled or active).
        internal static List<Collider> Near(Bounds b)
        {
            var found = StartGather();
            int x0 = Math.Max(CellOf(b.min.x), s_MinX), x1 = Math.Min(CellOf(b.max.x), s_MaxX);
            int z0 = Math.Max(CellOf(b.min.z), s_MinZ), z1 = Math.Min(CellOf(b.max.z), s_MaxZ);
            if (x0 > x1 || z0 > z1) return found;
            if ((long)(x1 - x0 + 1) * (z1 - z0 + 1) > s_Cells.Count)
            {
                foreach (var list in s_Cells.Values) foreach (var c in list) Take(c, found);
                return found;
            }
            for (int x = x0; x <= x1; x++)
                for (int z = z0; z <= z1; z++)
                    if (s_Cells.TryGetValue(CellKey(x, z), out var list))
                        foreach (var c in list) Take(c, found);
            return found;
        }

        // The colliders that may meet a ray: those in the columns it passes over.
        internal static List<Collider> AlongRay(Vector3 origin, Vector3 dir, float maxDistance)
        {
            var found = StartGather();
            if (s_MinX > s_MaxX) return found;
            float lo = 0f, hi = maxDistance;
            float minX = s_MinX * Cell, maxX = (s_MaxX + 1) * Cell, minZ = s_MinZ * Cell, maxZ = (s_MaxZ + 1) * Cell;
            if (!Clip(origin.x, dir.x, minX, maxX, ref lo, ref hi) || !Clip(origin.z, dir.z, minZ, maxZ, ref lo, ref hi)) return found;
            Vector3 p = origin + dir * lo;
            int cx = Math.Min(Math.Max(CellOf(p.x), s_MinX), s_MaxX), cz = Math.Min(Math.Max(CellOf(p.z), s_MinZ), s_MaxZ);
            int sx = dir.x > 0f ? 1 : -1, sz = dir.z > 0f ? 1 : -1;
            float tx = Math.Abs(dir.x) < 1e-9f ? float.PositiveInfinity : ((cx + (dir.x > 0f ? 1 : 0)) * Cell - origin.x) / dir.x;
            float tz = Math.Abs(dir.z) < 1e-9f ? float.PositiveInfinity : ((cz + (dir.z > 0f ? 1 : 0)) * Cell - origin.z) / dir.z;
            float dx = Math.Abs(dir.x) < 1e-9f ? float.PositiveInfinity : Cell / Math.Abs(dir.x);
            float dz = Math.Abs(dir.z) < 1e-9f ? float.PositiveInfinity : Cell / Math.Abs(dir.z);
            while (cx >= s_MinX && cx <= s_MaxX && cz >= s_MinZ && cz <= s_MaxZ)
            {
                if (s_Cells.TryGetValue(CellKey(cx, cz), out var list))
                    foreach (var c in list) Take(c, found);
                if (Math.Min(tx, tz) > hi) break;
                if (tx < tz) { cx += sx; tx += dx; }
                else { cz += sz; tz += dz; }
            }
            return found;
        }

        // Narrows [lo, hi] to where origin + dir * t lies between min and max along one axis.
        static bool Clip(float origin, float dir, float min, float max, ref float lo, ref float hi)
        {
            if (Math.Abs(dir) < 1e-9f) return origin >= min && origin <= max;
            float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
            if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
            lo = Math.Max(lo, t1);
            hi = Math.Min(hi, t2);
            return lo <= hi;
        }

        // ---- the step ----

        internal static void Step()
        {
            Stamp++;
            EnsureGrid();
            var events = new List<Action>();
            var touching = new Dictionary<(int, int), (Collider, Collider)>();
            bool moved = false;
            foreach (var rb in Bodies.Live())
                if (!rb.isKinematic) { Move(rb, touching, events); moved = true; }
            s_Touching = touching;
            if (moved)
            {
                Stamp++;
                EnsureGrid();
            }
            FindTriggers(events);
            foreach (var e in events) e();
        }

        // ---- bodies ----

        static void Move(Rigidbody rb, Dictionary<(int, int), (Collider, Collider)> touching, List<Action> events)
        {
            float dt = Time.fixedDeltaTime;
            Vector3 v = rb.velocity, w = rb.angularVelocity;
            if (rb.useGravity) v += Physics.gravity * dt;
            v *= Math.Max(0f, 1f - rb.drag * dt);
            w *= Math.Max(0f, 1f - rb.angularDrag * dt);
            RigidbodyConstraints k = rb.constraints;
            if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
            if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
            if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
            if ((k & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
            if ((k & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
            if ((k & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;

            var attached = new List<Collider>();
            foreach (var c in rb.GetComponentsInChildren<Collider>())
                if (c.Body == rb) attached.Add(c);
            var own = new List<Collider>();
            if (rb.detectCollisions)
                foreach (var c in attached)
                    if (c.Live && !c.isTrigger) own.Add(c);

            Vector3 move = v * dt;
            var contacts = new List<(Collider mine, Collider other, Vector3 point, Vector3 normal)>();
            if (own.Count > 0)
            {
                // What it touches already (within the skin) stops the motion along the touching normal only.
                foreach (var mine in own)
                {
                    WorldShape s = Inflated(mine.Shape, Skin);
                    Bounds b = s.Bounds;
                    foreach (var other in Near(b))
                    {
                        if (!Solid(other, rb) || Ignored(mine, other)) continue;
                        WorldShape o = other.Shape;
                        if (!o.Bounds.Intersects(b) || !ShapeMath.Overlap(s, o)) continue;
                        contacts.Add((mine, other, ShapeMath.ClosestPoint(o, s.Center), Normal(s.Center, o, move)));
                    }
                }
                foreach (var ct in contacts)
                {
                    float into = Vector3.Dot(move, ct.normal);
                    if (into < 0f) move -= ct.normal * into;
                }

                // Sweep: the first point of the step where a shape meets something it did not touch.
                float dist = move.magnitude;
                if (dist > 1e-7f)
                {
                    float allowed = 1f;
                    var hits = new List<(Collider mine, Collider other, float at)>();
                    foreach (var mine in own)
                    {
                        WorldShape s = mine.Shape;
                        Bounds swept = s.Bounds;
                        swept.Encapsulate(Shifted(s, move).Bounds);
                        int samples = Math.Min(100, (int)Math.Ceiling(dist / Math.Max(0.01f, MinExtent(s))));
                        foreach (var other in Near(swept))
                        {
                            if (!Solid(other, rb) || Ignored(mine, other) || !other.Shape.Bounds.Intersects(swept)) continue;
                            bool already = false;
                            foreach (var ct in contacts) if (ct.mine == mine && ct.other == other) { already = true; break; }
                            if (already) continue;
                            WorldShape o = other.Shape;
                            float free = 0f, met = -1f;
                            for (int step = 1; step <= samples; step++)
                            {
                                float f = (float)step / samples;
                                if (ShapeMath.Overlap(Shifted(s, move * f), o)) { met = f; break; }
                                free = f;
                            }
                            if (met < 0f) continue;
                            for (int i = 0; i < 12; i++)
                            {
                                float mid = (free + met) * 0.5f;
                                if (ShapeMath.Overlap(Shifted(s, move * mid), o)) met = mid; else free = mid;
                            }
                            hits.Add((mine, other, free));
                            allowed = Math.Min(allowed, free);
                        }
                    }
                    foreach (var h in hits)
                    {
                        if (h.at > allowed + 1e-4f) continue;
                        Vector3 c = h.mine.Shape.Center + move * allowed;
                        WorldShape o = h.other.Shape;
                        contacts.Add((h.mine, h.other, ShapeMath.ClosestPoint(o, c), Normal(c, o, move)));
                    }
                    move *= allowed;
                }
            }

            Vector3 before = v;
            Vector3 up = -Physics.gravity.normalized;
            // Only this body's velocity changes on contact; the other body keeps its velocity,
            // unlike Unity, where a non-kinematic body that is hit is pushed as well.
            foreach (var ct in contacts)
            {
                float into = Vector3.Dot(v, ct.normal);
                if (into < 0f) v -= ct.normal * into;
                if (Vector3.Dot(ct.normal, up) > 0.5f)
                {
                    // Resting on something: friction slows the sliding and the spinning.
                    float slow = Friction * Physics.gravity.magnitude * dt;
                    Vector3 along = v - up * Vector3.Dot(v, up);
                    float speed = along.magnitude;
                    v -= speed > slow ? along * (slow / speed) : along;
                    float spin = w.magnitude, r = Math.Max(0.1f, ct.mine.Shape.Bounds.extents.magnitude);
                    w = spin > slow / r ? w * (1f - slow / r / spin) : Vector3.zero;
                }
            }

            Transform tr = rb.transform;
            tr.position += move;
            // Angular velocity is never capped here, unlike Unity, which limits it to the body's
            // maxAngularVelocity.
            float angle = w.magnitude * dt * Mathf.Rad2Deg;
            if (angle > 1e-5f) tr.rotation = Quaternion.AngleAxis(angle, w.normalized) * tr.rotation;
            rb.m_RestingSteps = v.magnitude < RestSpeed && w.magnitude < RestSpeed ? rb.m_RestingSteps + 1 : 0;
            rb.m_Velocity = v;
            rb.m_AngularVelocity = w;

            // Only OnCollisionEnter is sent in this stub, once for a pair that keeps touching from
            // step to step; Unity also sends OnCollisionStay each step and OnCollisionExit when
            // the pair parts.
            foreach (var ct in contacts)
            {
                var key = Key(ct.mine, ct.other);
                if (touching.ContainsKey(key)) continue;
                touching[key] = (ct.mine, ct.other);
                if (s_Touching.ContainsKey(key)) continue;
                var other = ct.other;
                var mine = ct.mine;
                Vector3 point = ct.point, normal = ct.normal;
                Rigidbody otherBody = other.Body;
                Vector3 relative = before - (otherBody != null ? otherBody.velocity : Vector3.zero);
                events.Add(() =>
                {
                    // Each side gets a single contact point and no relative velocity or impulse,
                    // where Unity can report several contacts and fills in both values.
                    Send(mine, rb, "OnCollisionEnter", new Collision { m_Collider = other, m_Contacts = new[] { new ContactPoint { m_Point = point, m_Normal = normal, m_OtherCollider = other } } });
                    Send(other, otherBody, "OnCollisionEnter", new Collision { m_Collider = mine, m_Contacts = new[] { new ContactPoint { m_Point = point, m_Normal = -normal, m_OtherCollider = mine } } });
                });
            }
        }

        // From the other shape's nearest point toward a centre (against the motion if the centre is inside it).
        static Vector3 Normal(Vector3 center, in WorldShape other, Vector3 move)
        {
            Vector3 n = center - ShapeMath.ClosestPoint(other, center);
            if (n.sqrMagnitude > 1e-10f) return n.normalized;
            return move.sqrMagnitude > 1e-10f ? -move.normalized : -Physics.gravity.normalized;
        }

        static float MinExtent(in WorldShape s) =>
            s.IsBox ? Math.Min(s.HalfExtents.x, Math.Min(s.HalfExtents.y, s.HalfExtents.z)) : s.Radius;

        // Something a body can hit: a solid collider not on the body itself.
        static bool Solid(Collider other, Rigidbody rb) => other.Live && !other.isTrigger && other.Body != rb;

        // A touch counts within this distance, so a body resting on something keeps touching it.
        const float Skin = 0.01f;

        static WorldShape Inflated(WorldShape s, float by)
        {
            if (s.IsBox) s.HalfExtents += new Vector3(by, by, by);
            else s.Radius += by;
            return s;
        }

        static WorldShape Shifted(WorldShape s, Vector3 by)
        {
            s.Center += by;
            s.P0 += by;
            s.P1 += by;
            return s;
        }

        // ---- triggers ----

        static void FindTriggers(List<Action> events)
        {
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            foreach (var a in s_All.ToArray())
            {
                if (!a.isTrigger || !a.Live) continue;
                Bounds ab = a.Shape.Bounds;
                Rigidbody ra = a.Body;
                foreach (var b in Near(ab))
                {
                    if (b == a || !b.Live) continue;
                    var key = Key(a, b);
                    if (now.ContainsKey(key)) continue;
                    Rigidbody rbody = b.Body;
                    if (ra == null && rbody == null) continue;
                    if (ra != null && ra == rbody) continue;
                    if (!ab.Intersects(b.Shape.Bounds) || Ignored(a, b) || !ShapeMath.Overlap(a.Shape, b.Shape)) continue;
                    now[key] = (a, b);
                }
            }
            foreach (var pair in now)
            {
                var (a, b) = pair.Value;
                string message = s_Triggers.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                Rigidbody ra = a.Body, rbody = b.Body;
                events.Add(() => { Send(a, ra, message, b); Send(b, rbody, message, a); });
            }
            foreach (var pair in s_Triggers)
            {
                if (now.ContainsKey(pair.Key)) continue;
                var (a, b) = pair.Value;
                if (!a.Live || !b.Live) continue;
                Rigidbody ra = a.Body, rbody = b.Body;
                events.Add(() => { Send(a, ra, "OnTriggerExit", b); Send(b, rbody, "OnTriggerExit", a); });
            }
            s_Triggers = now;
        }

        // To the collider's object, and to its body's object when that is another one.
        static void Send(Collider to, Rigidbody body, string message, object value)
        {
            if (to == null || to.gameObject == null) return;
            GameObject go = to.gameObject;
            if (Handles(go, message)) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
            if (body != null && body.gameObject != null && body.gameObject != go && Handles(body.gameObject, message))
                body.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }

        static readonly Dictionary<(Type, string), bool> s_Handles = new Dictionary<(Type, string), bool>();

        // Whether a script on the object has a method of that name (most have none, and looking is slow).
        static bool Handles(GameObject go, string message)
        {
            foreach (var c in go.m_Components)
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
                var key = (c.GetType(), message);
                if (!s_Handles.TryGetValue(key, out bool has))
                {
                    for (Type t = key.Item1; t != null && t != typeof(MonoBehaviour) && !has; t = t.BaseType)
                        foreach (var m in t.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                                       System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                            if (m.Name == message) { has = true; break; }
                    s_Handles[key] = has;
                }
                if (has) return true;
            }
            return false;
        }
    }
}
