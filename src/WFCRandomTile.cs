/*
 * Picks one child at random, shows only that child and returns it. ListData sets a usage quota per
 * prefab. Entries whose quota is used up are destroyed and removed before the next pick. Children
 * not listed in ListData have no limit.
 */
using Mivador;
using UnityEngine;
using System.Collections.Generic;

public class WFCRandomTile : MonoBehaviour
{

    [System.Serializable]
    public class WFCRandomTileData
    {
        public GameObject Go;
        public int MaxCount = 1;
    }

    public List<WFCRandomTileData> ListData = new List<WFCRandomTileData>();

    public virtual GameObject RandomGameObject()
    {
        if (transform.childCount == 0) return null;
        int count = transform.childCount;

        for (int i = ListData.Count - 1; i >= 0; i--) {
            
            if (ListData[i].MaxCount <= 0 && ListData[i].Go != null) {
                // Detaching the child first makes childCount drop at once, because Destroy only
                // takes effect at the end of the frame.
                ListData[i].Go.transform.SetParent(null);
                Destroy(ListData[i].Go);
                ListData.RemoveAt(i);
            }
        }

        if (transform.childCount == 0) return null;
        var index = Random.Range(0, transform.childCount);
        GameObject res = transform.GetChild(index).gameObject;
        
        for (int i = ListData.Count - 1; i >= 0; i--) {
            if (ListData[i].Go == res && ListData[i].MaxCount > 0) {
                // For example, an entry with MaxCount 1 drops to 0 when picked. The next call then
                // destroys that child before choosing.
                ListData[i].MaxCount--;
                break;
            }
        }

        count = transform.childCount;
        for (int i = 0; i < count; i++) {
            GameObject go = transform.GetChild(i).gameObject;
            go.SetActive(go == res); // 统一显示逻辑
        }
        return res;
    }

}
