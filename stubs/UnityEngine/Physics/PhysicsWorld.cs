// Stand-in for the Unity engine: the physics step run after each FixedUpdate (bodies moved by velocity and gravity, collision and trigger messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // The components of one kind that have been made; Live() gives those on active objects of a scene.
    internal sealed class ComponentList<T> where T : Component
    {
        readonly List<T> m_Items = new List<T>();

        public void Add(T item) => m_Items.Add(item);

        public void Clear() => m_Items.Clear();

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
        internal static readonly ComponentList<Collider> Colliders = new ComponentList<Collider>();
        internal static readonly ComponentList<Rigidbody> Bodies = new ComponentList<Rigidbody>();
        internal const int StepsToSleep = 25;
        const float Friction = 0.6f;
        const float RestSpeed = 0.05f;

        // Changes at each step; colliders work out their world shapes again after it.
        internal static int Stamp;

        static readonly HashSet<(int, int)> s_Ignored = new HashSet<(int, int)>();
        static Dictionary<(int, int), (Collider, Collider)> s_Triggers = new Dictionary<(int, int), (Collider, Collider)>();
        static Dictionary<(int, int), (Collider, Collider)> s_Touching = new Dictionary<(int, int), (Collider, Collider)>();

        static PhysicsWorld()
        {
            EngineHost.FixedStep += Step;
            EngineHost.Resetting += Reset;
        }

        static void Reset()
        {
            Colliders.Clear();
            Bodies.Clear();
            s_Ignored.Clear();
            s_Triggers.Clear();
            s_Touching.Clear();
            Stamp = 0;
            Physics.gravity = new Vector3(0f, -9.81f, 0f);
            Physics.queriesHitTriggers = true;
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

        internal static void Step()
        {
            Stamp++;
            var colliders = Colliders.Live();
            colliders.RemoveAll(c => !c.enabled);
            var bodyOf = new Dictionary<Collider, Rigidbody>();
            foreach (var c in colliders) bodyOf[c] = c.attachedRigidbody;

            var events = new List<Action>();
            var touching = new Dictionary<(int, int), (Collider, Collider)>();
            foreach (var rb in Bodies.Live())
                if (!rb.isKinematic) Move(rb, colliders, bodyOf, touching, events);
            s_Touching = touching;

            Stamp++;
            FindTriggers(colliders, bodyOf, events);
            foreach (var e in events) e();
        }

        // ---- bodies ----

        static void Move(Rigidbody rb, List<Collider> colliders, Dictionary<Collider, Rigidbody> bodyOf,
                         Dictionary<(int, int), (Collider, Collider)> touching, List<Action> events)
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

            var own = new List<Collider>();
            if (rb.detectCollisions)
                foreach (var c in colliders)
                    if (!c.isTrigger && bodyOf[c] == rb) own.Add(c);

            Vector3 move = v * dt;
            var contacts = new List<(Collider mine, Collider other, Vector3 point, Vector3 normal)>();
            if (own.Count > 0)
            {
                // Sweep: a ray from each own shape's centre, as long as the shape reaches plus the step.
                float dist = move.magnitude, allowed = dist;
                Vector3 dir = dist > 1e-7f ? move / dist : Vector3.zero;
                if (dist > 1e-7f)
                    foreach (var mine in own)
                    {
                        WorldShape s = mine.Shape;
                        float reach = Reach(s, dir);
                        Bounds swept = s.Bounds;
                        swept.Encapsulate(Shifted(s, move).Bounds);
                        foreach (var other in colliders)
                        {
                            if (!Solid(other, rb, bodyOf) || Ignored(mine, other) || !other.Shape.Bounds.Intersects(swept)) continue;
                            if (ShapeMath.Raycast(other.Shape, s.Center, dir, reach + dist, out float t, out Vector3 n))
                            {
                                allowed = Math.Min(allowed, Math.Max(0f, t - reach));
                                contacts.Add((mine, other, s.Center + dir * t, n));
                            }
                        }
                    }
                move = dir * allowed;

                // Overlaps where the shapes end up.
                foreach (var mine in own)
                {
                    WorldShape s = mine.Shape;
                    s = Shifted(s, move);
                    Bounds b = s.Bounds;
                    foreach (var other in colliders)
                    {
                        if (!Solid(other, rb, bodyOf) || Ignored(mine, other)) continue;
                        bool known = false;
                        foreach (var ct in contacts) if (ct.mine == mine && ct.other == other) { known = true; break; }
                        if (known) continue;
                        WorldShape o = other.Shape;
                        if (!o.Bounds.Intersects(b) || !ShapeMath.Overlap(s, o)) continue;
                        Vector3 p = ShapeMath.ClosestPoint(o, s.Center);
                        Vector3 n = s.Center - p;
                        n = n.sqrMagnitude > 1e-10f ? n.normalized : -Physics.gravity.normalized;
                        contacts.Add((mine, other, p, n));
                    }
                }
            }

            Vector3 before = v;
            Vector3 up = -Physics.gravity.normalized;
            foreach (var ct in contacts)
            {
                float into = Vector3.Dot(v, ct.normal);
                if (into < 0f) v -= ct.normal * into;
                float moveInto = Vector3.Dot(move, ct.normal);
                if (moveInto < 0f) move -= ct.normal * moveInto;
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
            float angle = w.magnitude * dt * Mathf.Rad2Deg;
            if (angle > 1e-5f) tr.rotation = Quaternion.AngleAxis(angle, w.normalized) * tr.rotation;
            rb.velocity = v;
            rb.angularVelocity = w;
            rb.m_RestingSteps = v.magnitude < RestSpeed && w.magnitude < RestSpeed ? rb.m_RestingSteps + 1 : 0;

            foreach (var ct in contacts)
            {
                var key = Key(ct.mine, ct.other);
                if (touching.ContainsKey(key)) continue;
                touching[key] = (ct.mine, ct.other);
                if (s_Touching.ContainsKey(key)) continue;
                var other = ct.other;
                var mine = ct.mine;
                Vector3 point = ct.point, normal = ct.normal;
                Rigidbody otherBody = bodyOf[other];
                Vector3 relative = before - (otherBody != null ? otherBody.velocity : Vector3.zero);
                events.Add(() =>
                {
                    Send(mine, bodyOf[mine], "OnCollisionEnter", new Collision { m_Collider = other, m_Contacts = new[] { new ContactPoint { m_Point = point, m_Normal = normal, m_OtherCollider = other } } });
                    Send(other, otherBody, "OnCollisionEnter", new Collision { m_Collider = mine, m_Contacts = new[] { new ContactPoint { m_Point = point, m_Normal = -normal, m_OtherCollider = mine } } });
                });
            }
        }

        // Something a body can hit: a solid collider not on the body itself.
        static bool Solid(Collider other, Rigidbody rb, Dictionary<Collider, Rigidbody> bodyOf) => !other.isTrigger && bodyOf[other] != rb;

        // How far the shape reaches from its centre along a direction.
        static float Reach(in WorldShape s, Vector3 dir)
        {
            if (!s.IsBox) return Math.Abs(Vector3.Dot(s.P1 - s.Center, dir)) + s.Radius;
            Vector3 h = s.HalfExtents;
            return Math.Abs(Vector3.Dot(s.Rotation * Vector3.right, dir)) * h.x +
                   Math.Abs(Vector3.Dot(s.Rotation * Vector3.up, dir)) * h.y +
                   Math.Abs(Vector3.Dot(s.Rotation * Vector3.forward, dir)) * h.z;
        }

        static WorldShape Shifted(WorldShape s, Vector3 by)
        {
            s.Center += by;
            s.P0 += by;
            s.P1 += by;
            return s;
        }

        // ---- triggers ----

        static void FindTriggers(List<Collider> colliders, Dictionary<Collider, Rigidbody> bodyOf, List<Action> events)
        {
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            var items = new List<(Collider c, Bounds b)>();
            foreach (var c in colliders) items.Add((c, c.Shape.Bounds));
            items.Sort((x, y) => x.b.min.x.CompareTo(y.b.min.x));
            for (int i = 0; i < items.Count; i++)
            {
                var (a, ab) = items[i];
                for (int j = i + 1; j < items.Count; j++)
                {
                    var (b, bb) = items[j];
                    if (bb.min.x > ab.max.x) break;
                    if (!a.isTrigger && !b.isTrigger) continue;
                    Rigidbody ra = bodyOf[a], rbody = bodyOf[b];
                    if (ra == null && rbody == null) continue;
                    if (ra != null && ra == rbody) continue;
                    if (!ab.Intersects(bb) || Ignored(a, b) || !ShapeMath.Overlap(a.Shape, b.Shape)) continue;
                    now[Key(a, b)] = (a, b);
                }
            }
            foreach (var pair in now)
            {
                var (a, b) = pair.Value;
                string message = s_Triggers.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                events.Add(() => { Send(a, bodyOf[a], message, b); Send(b, bodyOf[b], message, a); });
            }
            foreach (var pair in s_Triggers)
            {
                if (now.ContainsKey(pair.Key)) continue;
                var (a, b) = pair.Value;
                if (!a.Live || !b.Live) continue;
                events.Add(() => { Send(a, a.attachedRigidbody, "OnTriggerExit", b); Send(b, b.attachedRigidbody, "OnTriggerExit", a); });
            }
            s_Triggers = now;
        }

        // To the collider's object, and to its body's object when that is another one.
        static void Send(Collider to, Rigidbody body, string message, object value)
        {
            if (to == null || to.gameObject == null) return;
            to.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
            if (body != null && body.gameObject != null && body.gameObject != to.gameObject)
                body.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}
