/*
 * A ScriptableObject asset that stores a tile set's save data as JSON text, stamped with the local
 * time of its last serialization; GetSaveData parses it back.
 */
using UnityEngine;

namespace Mivador {
    [CreateAssetMenu(menuName = "Map Generation Properties/Cached Adjacency Rule")]
    public class WFCTileSetCacheData : ScriptableObject {
        [HideInInspector]
        public string SerializedTileSet;
        public string LastUpdateTime;

        public WFCTileSetSaveData GetSaveData() {
            if(string.IsNullOrEmpty(SerializedTileSet)) {
                // Only logs; parsing is still attempted on the empty string.
                Debug.LogError("No Cache Data!");
            }
            return JsonUtility.FromJson<WFCTileSetSaveData>(SerializedTileSet);
        }

        public void SerializeCache(WFCTileSetSaveData saveData) {
            if(saveData != null) {
                SerializedTileSet = JsonUtility.ToJson(saveData);
                LastUpdateTime = System.DateTime.Now.ToString();
            } else {
                Debug.LogError("Serializition Failed!");
            }
        }

        public void UpdateCacheData() {
        }
    }
}
