// Stand-in for the Unity engine: the shape maths behind the physics queries (oriented boxes and capsules; a sphere is a capsule of no length).
using System;

namespace UnityEngine
{
    // A collider's shape in world space.
    internal struct WorldShape
    {
        public bool IsBox;
        public Vector3 Center;
        public Quaternion Rotation;
        public Vector3 HalfExtents;
        public Vector3 P0, P1;
        public float Radius;

        public static WorldShape Box(Vector3 center, Quaternion rotation, Vector3 halfExtents) =>
            new WorldShape { IsBox = true, Center = center, Rotation = rotation, HalfExtents = Abs(halfExtents) };

        public static WorldShape Capsule(Vector3 p0, Vector3 p1, float radius) =>
            new WorldShape { IsBox = false, P0 = p0, P1 = p1, Radius = Math.Abs(radius), Center = (p0 + p1) * 0.5f, Rotation = Quaternion.identity };

        public static WorldShape Sphere(Vector3 center, float radius) => Capsule(center, center, radius);

        static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

        public Bounds Bounds
        {
            get
            {
                if (IsBox)
                {
                    Vector3 ax = Rotation * Vector3.right, ay = Rotation * Vector3.up, az = Rotation * Vector3.forward;
                    var e = new Vector3(
                        Math.Abs(ax.x) * HalfExtents.x + Math.Abs(ay.x) * HalfExtents.y + Math.Abs(az.x) * HalfExtents.z,
                        Math.Abs(ax.y) * HalfExtents.x + Math.Abs(ay.y) * HalfExtents.y + Math.Abs(az.y) * HalfExtents.z,
                        Math.Abs(ax.z) * HalfExtents.x + Math.Abs(ay.z) * HalfExtents.y + Math.Abs(az.z) * HalfExtents.z);
                    return new Bounds(Center, e * 2f);
                }
                var r = new Vector3(Radius, Radius, Radius);
                var b = new Bounds();
                b.SetMinMax(Vector3.Min(P0, P1) - r, Vector3.Max(P0, P1) + r);
                return b;
            }
        }
    }

    internal static class ShapeMath
    {
        const float Epsilon = 1e-6f;

        public static Vector3 ClosestPointOnSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float len2 = Vector3.Dot(ab, ab);
            if (len2 < Epsilon) return a;
            float t = Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
            return a + ab * t;
        }

        // The point of the shape nearest to p (p itself when inside).
        public static Vector3 ClosestPoint(in WorldShape s, Vector3 p)
        {
            if (s.IsBox)
            {
                Quaternion inv = Quaternion.Inverse(s.Rotation);
                Vector3 l = inv * (p - s.Center);
                l = new Vector3(Mathf.Clamp(l.x, -s.HalfExtents.x, s.HalfExtents.x),
                                Mathf.Clamp(l.y, -s.HalfExtents.y, s.HalfExtents.y),
                                Mathf.Clamp(l.z, -s.HalfExtents.z, s.HalfExtents.z));
                return s.Center + s.Rotation * l;
            }
            Vector3 q = ClosestPointOnSegment(s.P0, s.P1, p);
            Vector3 d = p - q;
            float dist = d.magnitude;
            return dist <= s.Radius ? p : q + d * (s.Radius / dist);
        }

        public static float Distance(in WorldShape s, Vector3 p) => (p - ClosestPoint(s, p)).magnitude;

        // Closest points of segments p1-q1 and p2-q2.
        public static float SegmentSegmentDistance(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2, out Vector3 c1, out Vector3 c2)
        {
            Vector3 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
            float a = Vector3.Dot(d1, d1), e = Vector3.Dot(d2, d2), f = Vector3.Dot(d2, r);
            float s, t;
            if (a <= Epsilon && e <= Epsilon) { s = t = 0f; }
            else if (a <= Epsilon) { s = 0f; t = Mathf.Clamp01(f / e); }
            else
            {
                float c = Vector3.Dot(d1, r);
                if (e <= Epsilon) { t = 0f; s = Mathf.Clamp01(-c / a); }
                else
                {
                    float b = Vector3.Dot(d1, d2), denom = a * e - b * b;
                    s = denom > Epsilon ? Mathf.Clamp01((b * f - c * e) / denom) : 0f;
                    t = (b * s + f) / e;
                    if (t < 0f) { t = 0f; s = Mathf.Clamp01(-c / a); }
                    else if (t > 1f) { t = 1f; s = Mathf.Clamp01((b - c) / a); }
                }
            }
            c1 = p1 + d1 * s;
            c2 = p2 + d2 * t;
            return (c1 - c2).magnitude;
        }

        // Least distance from a segment to a box (the distance is convex along the segment).
        static float SegmentBoxDistance(in WorldShape box, Vector3 a, Vector3 b)
        {
            if ((b - a).sqrMagnitude < Epsilon) return Distance(box, a);
            float lo = 0f, hi = 1f;
            const float g = 0.618034f;
            float x1 = hi - g * (hi - lo), x2 = lo + g * (hi - lo);
            float f1 = Distance(box, Vector3.LerpUnclamped(a, b, x1)), f2 = Distance(box, Vector3.LerpUnclamped(a, b, x2));
            for (int i = 0; i < 40 && hi - lo > 1e-5f; i++)
            {
                if (f1 <= f2) { hi = x2; x2 = x1; f2 = f1; x1 = hi - g * (hi - lo); f1 = Distance(box, Vector3.LerpUnclamped(a, b, x1)); }
                else { lo = x1; x1 = x2; f1 = f2; x2 = lo + g * (hi - lo); f2 = Distance(box, Vector3.LerpUnclamped(a, b, x2)); }
            }
            return Math.Min(Math.Min(f1, f2), Math.Min(Distance(box, a), Distance(box, b)));
        }

        public static bool Overlap(in WorldShape x, in WorldShape y)
        {
            if (!x.IsBox && !y.IsBox)
                return SegmentSegmentDistance(x.P0, x.P1, y.P0, y.P1, out _, out _) <= x.Radius + y.Radius;
            if (x.IsBox && !y.IsBox) return SegmentBoxDistance(x, y.P0, y.P1) <= y.Radius;
            if (!x.IsBox && y.IsBox) return SegmentBoxDistance(y, x.P0, x.P1) <= x.Radius;
            return BoxBox(x, y);
        }

        // Separating axis test of two oriented boxes.
        static bool BoxBox(WorldShape a, WorldShape b)
        {
            Vector3[] ua = { a.Rotation * Vector3.right, a.Rotation * Vector3.up, a.Rotation * Vector3.forward };
            Vector3[] ub = { b.Rotation * Vector3.right, b.Rotation * Vector3.up, b.Rotation * Vector3.forward };
            Vector3 t = b.Center - a.Center;
            bool Separated(Vector3 axis)
            {
                if (axis.sqrMagnitude < Epsilon) return false;
                float ra = a.HalfExtents.x * Math.Abs(Vector3.Dot(ua[0], axis)) + a.HalfExtents.y * Math.Abs(Vector3.Dot(ua[1], axis)) + a.HalfExtents.z * Math.Abs(Vector3.Dot(ua[2], axis));
                float rb = b.HalfExtents.x * Math.Abs(Vector3.Dot(ub[0], axis)) + b.HalfExtents.y * Math.Abs(Vector3.Dot(ub[1], axis)) + b.HalfExtents.z * Math.Abs(Vector3.Dot(ub[2], axis));
                return Math.Abs(Vector3.Dot(t, axis)) > ra + rb;
            }
            for (int i = 0; i < 3; i++)
            {
                if (Separated(ua[i]) || Separated(ub[i])) return false;
            }
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    if (Separated(Vector3.Cross(ua[i], ub[j]))) return false;
            return true;
        }

        // First entry of a ray into the shape; a ray that starts inside finds nothing.
        public static bool Raycast(in WorldShape s, Vector3 origin, Vector3 dir, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            return s.IsBox ? RayBox(s, origin, dir, maxDistance, ref distance, ref normal)
                           : RayCapsule(s, origin, dir, maxDistance, ref distance, ref normal);
        }

        static bool RayBox(in WorldShape s, Vector3 origin, Vector3 dir, float maxDistance, ref float distance, ref Vector3 normal)
        {
            Quaternion inv = Quaternion.Inverse(s.Rotation);
            Vector3 o = inv * (origin - s.Center), d = inv * dir;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                float e = s.HalfExtents[i];
                if (Math.Abs(d[i]) < Epsilon)
                {
                    if (o[i] < -e || o[i] > e) return false;
                    continue;
                }
                float t1 = (-e - o[i]) / d[i], t2 = (e - o[i]) / d[i];
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tmin) { tmin = t1; axis = i; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f || tmin > maxDistance) return false;
            var n = Vector3.zero;
            n[axis] = d[axis] > 0f ? -1f : 1f;
            distance = tmin;
            normal = s.Rotation * n;
            return true;
        }

        static bool RayCapsule(in WorldShape s, Vector3 origin, Vector3 dir, float maxDistance, ref float distance, ref Vector3 normal)
        {
            if ((origin - ClosestPointOnSegment(s.P0, s.P1, origin)).magnitude < s.Radius) return false;
            float best = float.PositiveInfinity;
            if (RaySphere(s.P0, s.Radius, origin, dir, out float t0)) best = Math.Min(best, t0);
            if (RaySphere(s.P1, s.Radius, origin, dir, out float t1)) best = Math.Min(best, t1);
            Vector3 ba = s.P1 - s.P0, oa = origin - s.P0;
            float baba = Vector3.Dot(ba, ba);
            if (baba > Epsilon)
            {
                float bard = Vector3.Dot(ba, dir), baoa = Vector3.Dot(ba, oa), rdoa = Vector3.Dot(dir, oa), oaoa = Vector3.Dot(oa, oa);
                float a = baba - bard * bard, b = baba * rdoa - baoa * bard, c = baba * oaoa - baoa * baoa - s.Radius * s.Radius * baba;
                float h = b * b - a * c;
                if (a > Epsilon && h >= 0f)
                {
                    float t = (-b - (float)Math.Sqrt(h)) / a;
                    float y = baoa + t * bard;
                    if (t >= 0f && y > 0f && y < baba) best = Math.Min(best, t);
                }
            }
            if (float.IsPositiveInfinity(best) || best > maxDistance) return false;
            distance = best;
            Vector3 p = origin + dir * best;
            normal = (p - ClosestPointOnSegment(s.P0, s.P1, p)).normalized;
            return true;
        }

        static bool RaySphere(Vector3 center, float radius, Vector3 origin, Vector3 dir, out float t)
        {
            t = 0f;
            Vector3 oc = origin - center;
            float b = Vector3.Dot(dir, oc), c = Vector3.Dot(oc, oc) - radius * radius;
            float h = b * b - c;
            if (h < 0f) return false;
            t = -b - (float)Math.Sqrt(h);
            return t >= 0f;
        }
    }
}
