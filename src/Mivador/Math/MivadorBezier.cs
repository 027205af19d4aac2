/*
 * Evaluates straight, quadratic and cubic Bézier curves at t as Bernstein-weighted sums of the
 * control points.
 */
using UnityEngine;

namespace Mivador.Math
{
    // https://docs.unity3d.com/ScriptReference/Vector3.Lerp.html
    // https://en.wikipedia.org/wiki/Bézier_curve
    public class MivadorBezier
    {
        /// <param name="t">t间隔 均匀取值[0, 1]，越小，输出点越密集</param>
        public static Vector3 Bezier(Vector3 p0, Vector3 p1, float t)
        {
            // t is not clamped here, so values outside 0 to 1 extrapolate along the line; the
            // other two overloads clamp it.
            return (1 - t) * p0 + t * p1;
        }

        public static Vector3 Bezier(Vector3 p0, Vector3 p1, Vector3 p2, float t)
        {
            t = Mathf.Clamp01(t);
            return (1 - t) * (1 - t) * p0 + 2 * (1 - t) * t * p1 + t * t * p2;
        }

        public static Vector3 Bezier(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            t = Mathf.Clamp01(t);
            // At t = 0.5 the weights are 1/8, 3/8, 3/8 and 1/8, so the point is the weighted
            // average of the four control points.
            return Mathf.Pow(1 - t, 3) * p0 + 3 * Mathf.Pow(1 - t, 2) * t * p1 + 3 * (1 - t) * t * t * p2 + Mathf.Pow(t, 3) * p3;
        }
    }
}
