/*
 * A table, filled in the inspector, that maps integer IDs to network prefabs. Awake copies it into
 * a dictionary that TryGet reads, so a lookup made before Awake finds nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 游戏中网络同步的预制体注册	
/// </summary>
public class NetworkPrefabDatabase : MonoBehaviour
{
    [Serializable]
    public class Item
    {
        public int ID;
        public string Comment;
        public GameObject Prefab;
    }

    [SerializeField] List<Item> Items;

    Dictionary<int, GameObject> m_dict = new Dictionary<int, GameObject>();

    public bool TryGet(int id, out GameObject prefab)
    {
        return m_dict.TryGetValue(id, out prefab);
    }

    public void Init()
    {
        if (null == Items)
        {
            return;
        }
        foreach (var e in Items)
        {
            if (e == null || null == e.Prefab)
            {
                continue;
            }
            // Null entries and entries with no prefab are skipped; a repeated ID keeps the last
            // prefab.
            m_dict[e.ID] = e.Prefab;
        }
    }

    private void Awake()
    {
        Init();
    }
}
