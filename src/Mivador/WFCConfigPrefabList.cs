/*
 * Maps string keys to prefabs in an asset list that is searched linearly, either by prefab or by
 * key. Looking up a prefab's key appends a new entry named after the prefab when none exists, so
 * the list grows as keys are requested. Lookups by key or by index never add entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Map Generation Properties/Prefab List")]
    public class WFCConfigPrefabList : ScriptableObject
    {
        [System.Serializable]
        public class PrefabListItem
        {
            public string Key;
            public GameObject Prefab;
            public PrefabListItem(string k, GameObject p)
            {
                Key = k;
                Prefab = p;
            }
        }

        public List<PrefabListItem> ListPrefabs;

        //create if not exist
        public string GetPrefabKey(GameObject p)
        {
            if (p == null) return null;
            var find = ListPrefabs.Find((PrefabListItem i) => { return p == i.Prefab; });
            if (find == null)
            {
                find = new PrefabListItem(p.name, p);
                ListPrefabs.Add(find);
            }
            return find.Key;
        }

        /// <summary>
        /// Returns the prefab of the first entry whose key equals k, or null when no entry matches.
        /// </summary>
        public GameObject this[string k] 
        {
            get
            {
                var find = ListPrefabs.Find((PrefabListItem i) => { return k == i.Key; });
                if (find == null) return null;
                return find.Prefab;
            }
        }

        /// <summary>
        /// Returns the list position of the first entry holding p, or -1. Unlike GetPrefabKey, it
        /// never appends.
        /// </summary>
        public int IndexOf(GameObject p)
        {
            int result = -1;
            var find = ListPrefabs.Find((PrefabListItem i) => { return p == i.Prefab; });
            if (find != null)
            {
                result = ListPrefabs.IndexOf(find);
            }
            return result;
        }

        public int IndexOf(string k)
        {
            int result = -1;
            var find = ListPrefabs.Find((PrefabListItem i) => { return k == i.Key; });
            if (find != null)
            {
                result = ListPrefabs.IndexOf(find);
            }
            return result;
        }
    }
}
