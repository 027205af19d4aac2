/*
 * Keeps a lookup from an attacher's bottom/top key pair to the BuildingAttacher that registered
 * it. Register overwrites an earlier entry with the same key. UnRegister ignores keys it does not
 * have. Get returns null when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Building
{
    public class BuildingAttacherMgr : Singleton<BuildingAttacherMgr>
    {
        private BuildingAttacherMgr() { }

        private readonly Dictionary<(Vector3Int, Vector3Int), BuildingAttacher> _dict = new Dictionary<(Vector3Int, Vector3Int), BuildingAttacher>();

        public void Register((Vector3Int, Vector3Int) key, BuildingAttacher attacher)
        {
            _dict[key] = attacher;
        }

        public void UnRegister((Vector3Int, Vector3Int) key)
        {
            _dict.Remove(key);
        }

        public void Clear()
        {
            _dict.Clear();
        }
        
        public BuildingAttacher Get((Vector3Int, Vector3Int) key)
        {
            if (!_dict.TryGetValue(key, out var attacher))
                return null;
            return attacher;
        }
    }
}
