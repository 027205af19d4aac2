/*
 * Holds a set of tiles, as a list whose order gives each tile's TileIndex and a dictionary keyed
 * by TileID. Tiles come from prefabs carrying WFCTileDataSetting; nested settings become
 * placeholder child tiles linked to their parent. Adjacency loading, plain or as a coroutine,
 * expands the requested set names, loads each set's cache asset from Resources, registers all
 * tiles before any adjacency, then normalizes: non-virtual tiles are renumbered and virtual ones
 * removed from the list. InitDataAfterInstance must run before LoadTile makes copies, since copies
 * are parented under the hidden object it creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador {
    public class WFCTileSet {
        /// <summary>
        /// Inactive holder for the instantiated tile copies; Clear destroys it along with them.
        /// </summary>
        GameObject _go;
        List<WFCTile> _listTile = new List<WFCTile>();
        Dictionary<string, WFCTile> _dictTile = new Dictionary<string, WFCTile>();

        public bool DebugOutput = false;
        
        /// <summary>
        /// Creates the holder only once; later calls keep the existing one and ignore the new name.
        /// </summary>
        public void InitDataAfterInstance(string name) {
            if(_go == null) {
                _go = new GameObject();
                _go.name = name;
                _go.SetActive(false);
            }
            return;
        }

        public void LoadTile(GameObject tileGo, bool loadForCache = false) {
            WFCTileDataSetting dataSetting = tileGo.GetComponent<WFCTileDataSetting>();
            if(dataSetting == null) {
                return;
            }

            // A tile whose non-empty TileID is already registered is ignored; empty IDs skip this
            // check.
            if(!string.IsNullOrEmpty(dataSetting.TileID) && _dictTile.ContainsKey(dataSetting.TileID)) {
                return;
            }

            GameObject go = tileGo;

            // For cache loading the prefab itself is used; otherwise a copy is made under the
            // holder, with the prefab's name restored in place of the "(Clone)" suffix.
            if(!loadForCache) {
                go = GameObject.Instantiate(tileGo);
                go.transform.SetParent(_go.transform);
                go.name = tileGo.name;
            }

            WFCTileDataSetting[] listDataSettings = go.GetComponentsInChildren<WFCTileDataSetting>();
            // The root setting is fetched again from the copy so InitData runs on the copy, not on
            // the prefab.
            dataSetting = go.GetComponent<WFCTileDataSetting>();


            WFCTile tile = dataSetting.InitData(loadForCache);
           
            // A ShareTile root is not registered itself, but its children still are below.
            if(tile != null && !tile.ShareTile) {
                tile.IsPlaceHolder = false;
                tile.ParentTile = null;
                _dictTile[tile.TileID] = tile;
                _listTile.Add(tile);
                tile.TileIndex = _listTile.Count - 1;
            }

            // Two or more settings means the root plus at least one nested setting.
            if(tile != null && listDataSettings.Length >= 2) {
                tile.ListChildrenTile = new List<WFCTile>();
                foreach(WFCTileDataSetting dataSetting2 in listDataSettings) {
                    if(dataSetting2 == dataSetting) {
                        continue;
                    }
                    WFCTile childTile = dataSetting2.InitData(loadForCache);
                    if(childTile != null) {
                        childTile.IsPlaceHolder = true;
                        childTile.ParentTile = tile;
                        if(!tile.ShareTile) {
                            // The child's grid offset from its parent comes from its local
                            // position; ShareTile children get no offset.
                            Vector3Int gridIndex = LORVIRA.VectorUtility.Vector3GridIndex(dataSetting2.transform.localPosition);
                            childTile.LocalOffset = new Vector3Int(Mathf.RoundToInt(gridIndex.x * 1.0f / 1.0f), gridIndex.y, Mathf.RoundToInt(gridIndex.z * 1.0f / 1.0f));
                        }
                        tile.ListChildrenTile.Add(childTile);
                        // Children are registered without the duplicate check used for roots, so a
                        // repeated ID replaces the dictionary entry while both stay in the list.
                        _dictTile[childTile.TileID] = childTile;
                        _listTile.Add(childTile);
                        childTile.TileIndex = _listTile.Count - 1;
                    }
                }
            }
        }

        public bool LoadAdjacency(IList<string> listTileSetName, string syncKey = null, bool loadForCache = false) {
            bool success = true;
            // Rule names from the syncKey rule are appended to the caller's list itself, skipping
            // names already present.
            if(!string.IsNullOrEmpty(syncKey)) {
                AdjacencyRuleSetItem ari = WFCAdjacencyRuleSet.RuleByName(syncKey);
                if(ari != null) {
                    foreach(string item in ari.ListAdjacencyRules) {
                        if(!listTileSetName.Contains(item)) {
                            listTileSetName.Add(item);
                        }
                    }
                }
            }

            if(!loadForCache) {
                listTileSetName = WFCTileDependency.GetFullAdjacencyList(listTileSetName);
            }
            foreach(string item in listTileSetName) {
                // The load runs before the && so every set is attempted even after an earlier
                // failure; the result is false if any set failed.
                success = _LoadAdjacency(item, loadForCache) && success;
            }

            // Normalization runs once after all sets, so adjacency can refer to tiles from any of
            // them.
            _NormalizeAdjacentListInternal();
            return success;
        }

        public AsyncProgress LoadAdjacencyAsync(IList<string> listTileSetName, string syncKey = null, bool loadForCache = false) {
            float prog = 0;
            bool comp = false;
            // prog and comp are shared by the callback and the AsyncProgress getters, letting
            // callers poll the coroutine's progress.
            Action<float, bool> act = new Action<float, bool>((p, c)=>{ prog = p; comp = c; });
            AsyncProgress progress = new AsyncProgress(()=>{ return prog; }, ()=>{ return comp; });
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoLoadAdjacency(act, listTileSetName, syncKey, loadForCache), EnumLifeTime.LIFETIME_SCENE);
            return progress;
        }

        public System.Collections.IEnumerator CoLoadAdjacency(Action<float, bool> actionUpgradeProgress, IList<string> listTileSetName, string syncKey, bool loadForCache) {
            bool success = true;
            if(!string.IsNullOrEmpty(syncKey)) {
                AdjacencyRuleSetItem ari = WFCAdjacencyRuleSet.RuleByName(syncKey);
                if(ari != null) {
                    foreach(string item in ari.ListAdjacencyRules) {
                        if(!listTileSetName.Contains(item)) {
                            listTileSetName.Add(item);
                        }
                    }
                }
            }

            if(!loadForCache) {
                listTileSetName = WFCTileDependency.GetFullAdjacencyList(listTileSetName);
            }
            // A float count avoids integer division; with 4 sets progress reports 0.25, 0.5, 0.75,
            // 1.0, then (1, true) after normalizing.
            float totalCount = listTileSetName.Count;
            int upgradeIndex = 0;
            foreach(string item in listTileSetName) {
                success = _LoadAdjacency(item, loadForCache) && success; 
                actionUpgradeProgress(++upgradeIndex / totalCount, false);
                // One tile set is loaded per frame.
                yield return null;
            }
            _NormalizeAdjacentListInternal();
            actionUpgradeProgress(1.0f, true);
            yield break;
        }

        /// <summary>
        /// This public overload normalizes right away, since no further sets follow.
        /// </summary>
        public bool LoadAdjacency(IList<GameObject> ListAdjacentGo) {
            return _LoadAdjacencyInternal(ListAdjacentGo, true);
        }

        bool _LoadAdjacency(string tileSetName, bool loadForCache = false) {
            if(string.IsNullOrEmpty(tileSetName)) {
                return false;
            }
            if(!loadForCache) {
                // The cache asset is expected at Resources path "Tiles/<name>/<name>" and is
                // unloaded once its data has been applied.
                WFCTileSetCacheData cacheData = Resources.Load<WFCTileSetCacheData>("Tiles/" + tileSetName + "/" + tileSetName);
                if(cacheData != null) {
                    bool success = _LoadAdjacencyInternal(cacheData, false);
                    Resources.UnloadAsset(cacheData);
                    return success;
                } else {
                    Debug.LogError("Cache of Tile Set [" + tileSetName + "] is missing !");
                    return false;
                }
            } else {
                IList<GameObject> ListAdjacentGo = null;
                if(ListAdjacentGo == null) {
                    return false;
                }
                return _LoadAdjacencyInternal(ListAdjacentGo, false, loadForCache);
            }
        }

        /// <summary>
        /// Two passes: every LoadTiles call finishes before any LoadAdjacency, so rules can
        /// reference tiles from any object in the list.
        /// </summary>
        bool _LoadAdjacencyInternal(IList<GameObject> ListAdjacentGo, bool normalizeAdjacency, bool loadForCache = false) {
            foreach(GameObject go in ListAdjacentGo) {
                if(go == null) {
                    continue;
                }
                IAdjacencyDataSetting[] listAds = go.GetComponentsInChildren<IAdjacencyDataSetting>();
                if(listAds == null || listAds.Length == 0) {
                    continue;
                }
                foreach(IAdjacencyDataSetting ads in listAds) {
                    ads.LoadTiles(this, loadForCache);
                }
            }

            foreach(GameObject go in ListAdjacentGo) {
                if(go == null) {
                    continue;
                }
                IAdjacencyDataSetting[] listAds = go.GetComponentsInChildren<IAdjacencyDataSetting>();
                if(listAds == null || listAds.Length == 0) {
                    continue;
                }
                foreach(IAdjacencyDataSetting ads in listAds) {
                    ads.LoadAdjacency(this, loadForCache);
                }
            }

            if(normalizeAdjacency) {
                _NormalizeAdjacentListInternal();
            }
            // Reports whether the set holds any tile at all, including tiles from earlier loads.
            return _listTile.Count > 0;
        }

        /// <summary>
        /// Same tiles-then-adjacency order as the GameObject overload, driven by the parsed save
        /// data.
        /// </summary>
        bool _LoadAdjacencyInternal(WFCTileSetCacheData cache, bool normalizeAdjacency) {
            if(cache == null) {
                return false;
            }
            WFCTileSetSaveData saveData = cache.GetSaveData();
            saveData.LoadTiles(this, false);
            saveData.LoadAdjacency(this, false);
            if(normalizeAdjacency) {
                _NormalizeAdjacentListInternal();
            }
            return _listTile.Count > 0;
        }

        /// <summary>
        /// Example: list [A, V, B] with V virtual gives A index 0 and B index 1, then V is removed.
        /// </summary>
        void _NormalizeAdjacentListInternal() {
            int indexMark = 0;
            for(int i = 0; i < _listTile.Count; i++) {
                WFCTile tile = _listTile[i];
                if(!tile.IsVirtualTile) {
                    tile.TileIndex = indexMark++;
                    // NormalizeAdjacentList still sees the virtual tiles, since removal happens
                    // only after this loop.
                    tile.NormalizeAdjacentList(_listTile);
                }
            }
            // Removing from the end keeps indices of entries not yet visited valid.
            for(int i = _listTile.Count - 1; i >= 0; i--) {
                if(_listTile[i].IsVirtualTile) {
                    _listTile.RemoveAt(i);
                }
            }
        }

        public void Clear() {
            _dictTile.Clear();
            _listTile.Clear();
            if(_go != null) {
                GameObject.Destroy(_go);
            }
            _go = null;
        }

        public void DebugInfo() {
        }

        /// <summary>
        /// 取得特定高度可用的 WFCTileInfo 清單。不可用的 WFCTile 其 ValidRotation 會被設為 0
        /// </summary>
        public List<WFCTileInfo> PossibleTileInfoByHeight(int heightlevelIndex, int totalHeightLevelCount) {
            List<WFCTileInfo> listPossibleTileInfo = new List<WFCTileInfo>();
            int heightMask = 1 << heightlevelIndex;
            foreach(WFCTile t in _listTile) {
                WFCTileInfo info = new WFCTileInfo();

                // Bit heightlevelIndex of ValidHeighMask must be set, e.g. level 2 checks mask bit
                // 0b100.
                if((t.ValidHeighMask & heightMask) == 0) {
                    info.ValidRotation = 0;
                } else if(t.ExcludeTopLevels > 0 && heightlevelIndex >= totalHeightLevelCount - t.ExcludeTopLevels) {
                    info.ValidRotation = 0;
                }

                info.Tile = t;

                listPossibleTileInfo.Add(info);
            }
            return listPossibleTileInfo;
        }

        public int TileCount {
            get {
                if(_listTile != null) {
                    return _listTile.Count;
                } else {
                    return 0;
                }
            }
        }

        public WFCTile this[int index] {
            get {
                // Out-of-range indices return null rather than throwing.
                if(index < 0 || index >= _listTile.Count) {
                    return null;
                } else {
                    return _listTile[index];
                }
            }
        }

        public WFCTile this[string id] {
            get {
                if(!_dictTile.ContainsKey(id)) {
                    return null;
                } else {
                    return _dictTile[id];
                }
            }
        }

        public WFCTileSetSaveData GenerateTileSaveData() {
            WFCTileSetSaveData saveData = new WFCTileSetSaveData();
            // Walks the dictionary, so tiles removed from the list by normalization are still
            // written out.
            foreach(var kvp in _dictTile) {
                if(!saveData.DictTileLocation.Dict.ContainsKey(kvp.Key)) {
                    saveData.DictTileLocation.Dict.Add(kvp.Key, kvp.Value.TileResourceLocation);
                }
                WFCTileSaveData tileSaveData = kvp.Value.GenerateSaveData();
                saveData._listTile.Add(tileSaveData);
            }
            return saveData;
        }
    }
}
