/*
 * Keeps a sparse table of heights keyed by integer x and z grid coordinates, filled through Add
 * and read through Height.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{

    public class MapMgr : Singleton<MapMgr>
    {
        private MapMgr() { }

        Dictionary<Vector2Int, float> _dict = new Dictionary<Vector2Int, float>();
        /// <summary>
        /// Reused lookup key that Height overwrites on each call instead of building a new
        /// Vector2Int.
        /// </summary>
        Vector2Int _key = Vector2Int.zero;

        public void Clear()
        {
            _dict.Clear();
        }

        public void Add(int x, int z, float y)
        {
            _dict[new Vector2Int(x, z)] = y;
        }
        public void Remove(int x, int z)
        {
            Vector2Int v2 = new Vector2Int(x, z);
            if (_dict.ContainsKey(v2))
            {
                _dict.Remove(v2);
            }
        }

        public float Height(int x, int z)
        {
            _key.x = x;
            _key.y = z;
            if (_dict.ContainsKey(_key))
            {
                return _dict[_key];
            }
            // Negative infinity marks a cell with no recorded height.
            return float.NegativeInfinity;
        }

    }
}
