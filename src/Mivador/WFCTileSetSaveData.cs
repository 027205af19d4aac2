/*
 * A serializable snapshot of a tile set: each TileID with its Resources path, plus per-tile
 * adjacency data. It replays into a WFCTileSet in two stages, LoadTiles loading and registering
 * every prefab, then LoadAdjacency resolving IDs against the set to add neighbor info. Both return
 * at once when loadForCache is true.
 */
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;

namespace Mivador {
    [System.Serializable]
    public class WFCTileSetSaveData : IAdjacencyDataSetting {
        public void LoadAdjacency(WFCTileSet tileSet, bool loadForCache = false) {
            if(loadForCache) {
                return;
            }
            if(_listTile.Count == 0) {
                return;
            }

            foreach(WFCTileSaveData tileData in _listTile) {
                WFCTile tile = tileSet[tileData.TileID];

                // Each key of the tile's dictionary is passed with every neighbor entry listed
                // under it.
                foreach(var kvp in tileData._dict.Dict) {
                    foreach(WFCTileInfoSaveData tileInfoData in kvp.Value.ListTileInfo) {
                        // Unresolved neighbor IDs are logged and skipped; the remaining entries
                        // still load.
                        if(tileSet[tileInfoData.TileID] == null) {
                            Debug.LogError("Tile Load Failed!\n TileID : " + tileInfoData.TileID);
                            continue;
                        } else {
                            tileInfoData.AddInfoToTile(tile, kvp.Key, tileSet[tileInfoData.TileID]);
                        }
                    }
                }
            }
        }

        public SerializationDictionaryStringString DictTileLocation = new SerializationDictionaryStringString();

        [HideInInspector]
        public List<WFCTileSaveData> _listTile = new List<WFCTileSaveData>();

        public void LoadTiles(WFCTileSet tileSet, bool loadForCache = false) {
            if(loadForCache) {
                return;
            }
            foreach(var kvp in DictTileLocation.Dict) {
                GameObject prefab = Resources.Load<GameObject>(kvp.Value);
                // Missing prefabs are skipped silently, so their IDs later fail lookup in
                // LoadAdjacency.
                if(prefab == null) {
                    continue;
                }
                // loadForCache is false here, so LoadTile registers an instantiated copy rather
                // than the prefab.
                tileSet.LoadTile(prefab, loadForCache);
            }
        }
    }
}
