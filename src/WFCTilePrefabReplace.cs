/*
 * Holds a serialized list pairing each original tile prefab with a replacement prefab and a
 * RotationOffset value.
 */
using System.Collections.Generic;
using UnityEngine;

public class WFCTilePrefabReplace : MonoBehaviour
{
    [System.Serializable]
    public class ItemPrefabReplace
    {
        public GameObject TileOriginal;
        public GameObject TileReplace;
        public int RotationOffset;
    }

    public List<ItemPrefabReplace> ListPrefabReplace;

}
