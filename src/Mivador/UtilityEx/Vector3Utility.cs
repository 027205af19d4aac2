using Mivador.Math;
using UnityEngine;

namespace Mivador.UtilityEx 
{
    public static class Vector3Utility
    {
        /// <summary>
        /// 判断两个向量x, y, z 值是否符合精度范围
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <returns></returns>
        public static bool Approximately(this Vector3 p0, Vector3 p1)
        {
            // Each component is compared with Mathf.Approximately, which allows a tolerance that
            // scales with the values' size.
            return
                Mathf.Approximately(p0.x, p1.x) &&
                Mathf.Approximately(p0.y, p1.y) &&
                Mathf.Approximately(p0.z, p1.z);

        }
    }
}
