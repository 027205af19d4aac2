/*
 * Singleton that loads every asset under Resources "Game/Units" once and gives each prefab
 * carrying a NetworkLocation a sequential integer ID. TryGetPrefab maps an ID back to its prefab.
 * Init runs when the singleton is created.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class NetworkLocationMgr : Singleton<NetworkLocationMgr>
    {
        private readonly Dictionary<int, GameObject> m_dict = new Dictionary<int, GameObject>();
        private bool m_bInit;

        private NetworkLocationMgr()
        {
        }

        public void Init()
        {
            if (m_bInit)
                return;
            // The flag is set before loading, so an empty or failed load is never retried.
            m_bInit = true;
            var array = Resources.LoadAll("Game/Units");
            if (ICollectionExtension.IsNullOrEmpty(array))
                return;
            m_dict.Clear();
            // IDs follow the order LoadAll returns, and assets without a NetworkLocation use no
            // ID; assets [A without it, B, C] give B=0 and C=1. The ID is written onto the loaded
            // prefab's own component.
            int id = 0;
            foreach (var o in array)
            {
                GameObject go = o as GameObject;
                if (null != go)
                {
                    NetworkLocation nl = go.GetComponent<NetworkLocation>();
                    if (null != nl)
                    {
                        nl.RuntimeNetworkID = id++;
                        m_dict[nl.RuntimeNetworkID] = go;
                    }
                }
            }
        }

        public bool TryGetPrefab(int networkID, out GameObject prefab)
        {
            return m_dict.TryGetValue(networkID, out prefab);
        }

        protected override void InitDataAfterInstance()
        {
            Init();
        }

    }
}
