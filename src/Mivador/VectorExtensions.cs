using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Swizzles: each name lists the components of the result, taken from the vector or set to 0
    /// (a leading underscore only keeps the name legal). x0z drops the height: (1, 2, 3) gives
    /// (1, 0, 3); z0x gives (3, 0, 1).
    /// </summary>
    public static class VectorExtensions
    {
        public static Vector3 x0z(this Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }

        public static Vector3 x00(this Vector3 v)
        {
            return new Vector3(v.x, 0f, 0f);
        }

        public static Vector3 _00z(this Vector3 v)
        {
            return new Vector3(0f, 0f, v.z);
        }

        public static Vector3 _0y0(this Vector3 v)
        {
            return new Vector3(0f, v.y, 0f);
        }

        public static Vector3 xy0(this Vector3 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }

        public static Vector3 xz0(this Vector3 v)
        {
            return new Vector3(v.x, v.z, 0f);
        }

        public static Vector3Int x0z(this Vector3Int v)
        {
            return new Vector3Int(v.x, 0, v.z);
        }

        public static Vector3Int x00(this Vector3Int v)
        {
            return new Vector3Int(v.x, 0, 0);
        }

        public static Vector3Int _00x(this Vector3Int v)
        {
            return new Vector3Int(0, 0, v.x);
        }

        public static Vector3Int _00z(this Vector3Int v)
        {
            return new Vector3Int(0, 0, v.z);
        }

        public static Vector3Int z0x(this Vector3Int v)
        {
            return new Vector3Int(v.z, 0, v.x);
        }

        public static Vector3Int _0y0(this Vector3Int v)
        {
            return new Vector3Int(0, v.y, 0);
        }

        public static Vector3Int _0yz(this Vector3Int v)
        {
            return new Vector3Int(0, v.y, v.z);
        }

        public static Vector3Int x0x(this Vector3Int v)
        {
            return new Vector3Int(v.x, 0, v.x);
        }

        public static Vector3Int xy0(this Vector3Int v)
        {
            return new Vector3Int(v.x, v.y, 0);
        }
    }
}
