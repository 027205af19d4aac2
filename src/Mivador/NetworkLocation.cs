/*
 * Puts an inactive scene copy of a prefab into Photon's DefaultPool cache under its Location
 * string, so network instantiation by that name clones the copy. The static method makes and
 * deactivates the copy, then the instance method writes it into the pool.
 */
using System;
using Photon.Pun;
using UnityEngine;

namespace Mivador
{
    public class NetworkLocation : MonoBehaviour
    {
        public string Location;
        /// <summary>
        /// Filled in at runtime by NetworkLocationMgr.Init and not serialized.
        /// </summary>
        [NonSerialized] public int RuntimeNetworkID;

        private void CachePrefab()
        {
            if (PhotonNetwork.PrefabPool is DefaultPool pool)
            {
                if (pool.ResourceCache.ContainsKey(Location))
                {
                    // An existing entry is reported as an error but still overwritten on the next
                    // line.
                    Debug.LogError("Photon Default Pool already contains " + Location, pool.ResourceCache[Location]);
                }
                pool.ResourceCache[Location] = gameObject;
            }
        }

        public static void CachePrefab(GameObject prefab)
        {
            if (prefab)
            {
                //复制到场景内
                GameObject m = GameObject.Instantiate(prefab);
                m.SetActive(false);
                NetworkLocation nl = m.GetComponent<NetworkLocation>();
                if (nl)
                {
                    nl.CachePrefab();
                }
            }
        }
    }
}
