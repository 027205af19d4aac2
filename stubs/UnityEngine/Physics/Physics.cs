// Stand-in for the Unity engine: Physics queries (rays and overlaps against enabled colliders of active objects, by layer), RaycastHit, Collision.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity also defines Ignore (1), which keeps triggers out of a query; this stub has only
    /// UseGlobal and Collide.
    /// </summary>
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Collide = 2,
    }

    public struct RaycastHit
    {
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;

        public Vector3 point { get => m_Point; set => m_Point = value; }
        /// <summary>
        /// Read-only in this stub, though Unity also lets normal and distance be set.
        /// </summary>
        public Vector3 normal => m_Normal;
        public float distance => m_Distance;
        public Collider collider => m_Collider;
        /// <summary>
        /// Always the collider's own transform in this stub; Unity gives the transform of the hit
        /// rigidbody when there is one, and the collider's only otherwise.
        /// </summary>
        public Transform transform => m_Collider != null ? m_Collider.transform : null;
        public Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;
    }

    // The hit of a 2D query; there are no 2D colliders here, so it is never a hit.
    public struct RaycastHit2D
    {
        internal Object m_Collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.m_Collider != null;
    }

    public struct ContactPoint
    {
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal Collider m_OtherCollider;

        public Vector3 point => m_Point;
        public Vector3 normal => m_Normal;
        public Collider otherCollider => m_OtherCollider;
    }

    // What a body touched, as seen from one side: the other collider and where they met.
    public class Collision
    {
        internal Collider m_Collider;
        internal ContactPoint[] m_Contacts;

        public Collider collider => m_Collider;
        /// <summary>
        /// Internal in this stub, where Unity makes Collision.rigidbody public.
        /// </summary>
        internal Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;
        public GameObject gameObject { get { var rb = rigidbody; return rb != null ? rb.gameObject : m_Collider?.gameObject; } }
        public Transform transform => gameObject?.transform;
        public ContactPoint[] contacts => (ContactPoint[])m_Contacts.Clone();
        public int contactCount => m_Contacts.Length;
        public ContactPoint GetContact(int index) => m_Contacts[index];
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        const int AllLayers = ~0;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool queriesHitTriggers { get; set; } = true;

        public static void IgnoreCollision(Collider collider1, Collider collider2) => PhysicsWorld.Ignore(collider1, collider2);

        // ---- rays ----

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Closest(ray.origin, ray.direction, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal, out hitInfo);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Closest(origin, direction, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal, out hitInfo);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) =>
            All(ray.origin, ray.direction, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal).ToArray();

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) =>
            All(origin, direction, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal).ToArray();

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) =>
            All(origin, direction, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal).ToArray();

        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance, int layerMask)
        {
            var hits = All(ray.origin, ray.direction, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal);
            int n = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = hits[i];
            return n;
        }

        static bool Closest(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction qti, out RaycastHit hitInfo)
        {
            hitInfo = default;
            bool found = false;
            foreach (var hit in All(origin, direction, maxDistance, layerMask, qti))
                if (!found || hit.m_Distance < hitInfo.m_Distance) { hitInfo = hit; found = true; }
            return found;
        }

        static List<RaycastHit> All(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction qti)
        {
            var hits = new List<RaycastHit>();
            float len = direction.magnitude;
            if (len < 1e-7f || float.IsNaN(len)) return hits;
            Vector3 dir = direction / len;
            foreach (var c in PhysicsWorld.AlongRay(origin, dir, maxDistance))
            {
                if (!c.Live || !Accepts(c, layerMask, qti)) continue;
                if (ShapeMath.Raycast(c.Shape, origin, dir, maxDistance, out float d, out Vector3 n))
                    hits.Add(new RaycastHit { m_Point = origin + dir * d, m_Normal = n, m_Distance = d, m_Collider = c });
            }
            return hits;
        }

        // ---- overlaps ----

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Overlap(WorldShape.Sphere(position, radius), AllLayers, QueryTriggerInteraction.UseGlobal).ToArray();

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
            Overlap(WorldShape.Sphere(position, radius), layerMask, QueryTriggerInteraction.UseGlobal).ToArray();

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask, QueryTriggerInteraction queryTriggerInteraction) =>
            Fill(Overlap(WorldShape.Sphere(position, radius), layerMask, queryTriggerInteraction), results);

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask) =>
            Overlap(WorldShape.Box(center, orientation, halfExtents), layerMask, QueryTriggerInteraction.UseGlobal).ToArray();

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask, QueryTriggerInteraction queryTriggerInteraction) =>
            Overlap(WorldShape.Box(center, orientation, halfExtents), layerMask, queryTriggerInteraction).ToArray();

        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results, Quaternion orientation, int mask) =>
            Fill(Overlap(WorldShape.Box(center, orientation, halfExtents), mask, QueryTriggerInteraction.UseGlobal), results);

        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results, Quaternion orientation, int mask, QueryTriggerInteraction queryTriggerInteraction) =>
            Fill(Overlap(WorldShape.Box(center, orientation, halfExtents), mask, queryTriggerInteraction), results);

        public static Collider[] OverlapCapsule(Vector3 point0, Vector3 point1, float radius) =>
            Overlap(WorldShape.Capsule(point0, point1, radius), AllLayers, QueryTriggerInteraction.UseGlobal).ToArray();

        static List<Collider> Overlap(WorldShape shape, int layerMask, QueryTriggerInteraction qti)
        {
            var found = new List<Collider>();
            Bounds b = shape.Bounds;
            foreach (var c in PhysicsWorld.Near(b))
            {
                if (!c.Live || !Accepts(c, layerMask, qti)) continue;
                WorldShape s = c.Shape;
                if (!s.Bounds.Intersects(b)) continue;
                if (ShapeMath.Overlap(shape, s)) found.Add(c);
            }
            return found;
        }

        static int Fill(List<Collider> found, Collider[] results)
        {
            int n = Math.Min(found.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = found[i];
            return n;
        }

        static bool Accepts(Collider c, int layerMask, QueryTriggerInteraction qti)
        {
            if ((layerMask & (1 << c.gameObject.layer)) == 0) return false;
            if (!c.isTrigger) return true;
            return qti == QueryTriggerInteraction.Collide || (qti == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
        }
    }
}
