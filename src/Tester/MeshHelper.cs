/*
 * Declares an empty helper class and LineInfo, a start/end/magnitude record.
 */
using UnityEngine;

namespace Tester
{
    public class MeshHelper
    {
    }

    public class LineInfo
    {
        public Vector3 Start;
        public Vector3 End;
        public float Magnitude;
    }
}
