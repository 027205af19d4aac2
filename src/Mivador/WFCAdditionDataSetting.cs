/*
 * Turns addition prefabs carrying WFCAdditionDataSettings into runtime WFCAdditionData records and
 * keeps them in a registry. WFCAdditionSet loads prefabs from the Resources folder named by each
 * addition set, instantiates every one under a hidden holder object, and asks the copy's settings
 * for its data. Records are stored in a list, whose position becomes AdditionIndex, and in a map
 * keyed by AdditionID. InitDataAfterInstance must run before loading, because the holder it
 * creates is the parent of every copy. WFCAdditionData also rotates and shifts its child tiles
 * into grid positions for placement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LORVIRA;

namespace Mivador
{
    /// <summary>
    /// One extra tile an addition occupies: its grid offset from the addition, its quarter-turn
    /// rotation index and its tile ID.
    /// </summary>
    [Serializable]
    public class WFCAdditionChildTiles
    {
        public Vector3Int LocalOffset;
        public int LocalRotationIndex;
        public string TileID;
    }

    public class WFCAdditionDataSettings : MonoBehaviour
    {
        public bool UserAssignTileID;
        public string AdditionID;
        public EnumMapEditBrushType AdditionType;
        public string AdditionGroup = "Default";
        public PlaceSoundType PlaceSoundType;

        [Space(10)]
        public List<string> ListTags;
        public WFCTileFlipInfo FlipInfo;
        public GameObject AdditionGameObject;
        public GameObject AdditionCursorIndicator;
        public List<WFCAdditionChildTiles> ListChildTiles;

        public WFCAdditionData InitData()
        {
            var data = new WFCAdditionData();
            data.AdditionID = this.AdditionID;
            data.AdditionGroup = this.AdditionGroup;
            data.AdditionType = this.AdditionType;
            // Single is always OR-ed into the type, so every addition also carries the Single
            // brush flag along with whatever type was set.
            data.AdditionType |= EnumMapEditBrushType.Single;
            data.ListTags = new HashSet<string>(ListTags);
            data.ListProperties = new HashSet<string>();
            // Derives property keys from tags. Buildings get the two health properties unless they
            // are also tagged Immortal, and spawners get the spawner property. A null ListTags
            // makes the HashSet constructor above throw.
            if (ListTags.Contains("Building") && !ListTags.Contains("Immortal"))
            {
                data.ListProperties.Add("MaxHealth");
                data.ListProperties.Add("HealthPercent");
            }
            if (ListTags.Contains("Spawner"))
            {
                data.ListProperties.Add("TroopSpawner");
            }
            data.FlipInfo = this.FlipInfo;
            // Without an explicit object, the settings' own GameObject serves as the addition.
            if (AdditionGameObject == null)
            {
                data.AdditionGameObject = this.gameObject;
            }
            else
            {
                data.AdditionGameObject = this.AdditionGameObject;
            }
            data.AdditionCursorIndicator = this.AdditionCursorIndicator;
            // The child tile list is shared by reference, so later changes to it show up in the
            // data.
            data.ListChildTiles = this.ListChildTiles;
            // Runs asynchronously, so InitData can return before the cue name is set, and
            // PlaceCueName may still be null right afterwards.
            LoadPlaceSound(data);
            return data;
        }

        async void LoadPlaceSound(WFCAdditionData data)
        {
            // Any exception, including a failed asset load, is caught and ignored. PlaceCueName
            // then stays unset even though PlaceSoundType has already been copied.
            try
            {
                data.PlaceSoundType = this.PlaceSoundType;
                var so = await Utility.LoadAssetAsync<WFCTilePlaceSound>("Assets/Games/Scripts/SoundMgr/WFCTile Place Sound.asset");
                var cueName = so.GetCueName(this.PlaceSoundType);
                data.PlaceCueName = cueName;
            }
            catch (Exception)
            {
            }
        }

    }

    public class WFCAdditionData
    {
        public string AdditionID;
        public int AdditionIndex;
        public EnumMapEditBrushType AdditionType;
        public string AdditionGroup = "Default";
        public WFCTileFlipInfo FlipInfo;
        public GameObject AdditionGameObject;
        public GameObject AdditionCursorIndicator;
        public HashSet<string> ListTags;
        public HashSet<string> ListProperties;
        public List<WFCAdditionChildTiles> ListChildTiles;

        public PlaceSoundType PlaceSoundType { get; set; }

        public string PlaceCueName { get; set; }

        /// <summary>
        /// Cached output of GetNormalizedChildTiles. It is built once to match ListChildTiles by
        /// index and overwritten in place on each call.
        /// </summary>
        List<WFCAdditionChildTiles> ListNormalizedTiles;

        public List<WFCAdditionChildTiles> GetNormalizedChildTiles(Vector3Int pos, int rotation)
        {
            if (ListNormalizedTiles == null)
            {
                ListNormalizedTiles = new List<WFCAdditionChildTiles>();
                foreach (var item in ListChildTiles)
                {
                    var nl = new WFCAdditionChildTiles();
                    nl.TileID = item.TileID;
                    ListNormalizedTiles.Add(nl);
                }
            }
            // Each call restarts from the authored offsets, so results do not build up across
            // calls. Callers get the same list instance back, so a result kept from an earlier
            // call changes on the next one.
            for (int i = 0; i < ListChildTiles.Count; i++)
            {
                var item = ListChildTiles[i];
                var normalized = ListNormalizedTiles[i];
                normalized.LocalOffset = item.LocalOffset;
                normalized.LocalRotationIndex = item.LocalRotationIndex;
                // Folds any rotation into 0..3; for example, -1 becomes 3 and 5 becomes 1.
                var RoV = ((rotation % 4) + 4) % 4;
                // Each quarter turn maps (x, z) to (z, -x), and y is left alone. For example,
                // offset (1,0,0) becomes (0,0,-1) with rotation 1 and (-1,0,0) with rotation 2.
                while (RoV-- > 0)
                {
                    var oldx = normalized.LocalOffset.x;
                    normalized.LocalOffset.x = normalized.LocalOffset.z;
                    normalized.LocalOffset.z = -oldx;
                }
                // Uses the unfolded rotation. C# % keeps the sign of the left side, so 0 + (-1)
                // stays -1, while 3 + 2 gives 1.
                normalized.LocalRotationIndex += rotation;
                normalized.LocalRotationIndex %= 4;
                // The grid position is added after rotating, so the rotation turns offsets around
                // the addition's own cell.
                normalized.LocalOffset += pos;
            }
            return ListNormalizedTiles;
        }

    }

    public class WFCAdditionSet
    {
        GameObject _go;

        /// <summary>
        /// Creates the holder once and deactivates it, which keeps every addition copy parented to
        /// it inactive in the scene. Further calls do nothing while the holder exists.
        /// </summary>
        public void InitDataAfterInstance(string name)
        {
            if (_go == null)
            {
                _go = new GameObject();
                _go.name = name;
                _go.SetActive(false);
            }
        }

        public void LoadAddition(GameObject additionGo)
        {
            var dataSetting = additionGo.GetComponent<WFCAdditionDataSettings>();
            if (dataSetting == null)
            {
                return;
            }
            // IDs already loaded are skipped, so the first prefab with a given ID wins. An empty
            // ID bypasses this check.
            if (!string.IsNullOrEmpty(dataSetting.AdditionID))
            {
                if (_dictAddition.ContainsKey(dataSetting.AdditionID))
                    return;
            }
            // The data comes from the copy rather than the prefab, so an addition with no
            // AdditionGameObject falls back to its hidden copy.
            var go = UnityEngine.Object.Instantiate(additionGo, _go.transform);
            dataSetting = go.GetComponent<WFCAdditionDataSettings>();
            var data = dataSetting.InitData();
            // Prefabs with an empty ID pass the duplicate check. Each one is appended to the list,
            // while the map keeps only the last one under that key.
            _dictAddition[data.AdditionID] = data;
            _listAddition.Add(data);
            data.AdditionIndex = _listAddition.Count - 1;
        }

        public void LoadAdditionList(IList<string> listAdditionSetName, string syncKey = null)
        {
            // With a sync key, the addition sets listed by that adjacency rule set are appended to
            // the caller's list in place, so the list passed in must be writable.
            if (!string.IsNullOrEmpty(syncKey))
            {
                var syncAjacency = WFCAdjacencyRuleSet.RuleByName(syncKey);
                if (syncAjacency != null)
                {
                    foreach (var item in syncAjacency.ListAdditionSets)
                    {
                        if (!listAdditionSetName.Contains(item))
                            listAdditionSetName.Add(item);
                    }
                }
            }
            foreach (var item in listAdditionSetName)
            {
                LoadAdditions(item);
            }
        }

        private void LoadAdditions(string additionSetName)
        {
            if (string.IsNullOrEmpty(additionSetName))
            {
                return;
            }
            // Loads every GameObject under the Resources path "Tiles/" followed by the set name.
            var ListAdditionPrefab = Resources.LoadAll<GameObject>("Tiles/" + additionSetName);
            LoadAdditions(ListAdditionPrefab);
        }

        private void LoadAdditions(IList<GameObject> ListAdditionPrefab)
        {
            foreach (var item in ListAdditionPrefab)
            {
                if (item == null)
                    continue;

                LoadAddition(item);
            }
        }

        /// <summary>
        /// Empties both indexes and destroys the holder together with all loaded copies.
        /// InitDataAfterInstance must be called again before the next load.
        /// </summary>
        public void Clear()
        {
            _dictAddition.Clear();
            _listAddition.Clear();
            if (_go != null)
                UnityEngine.Object.Destroy(_go);
            _go = null;
        }

        public int AdditionCount
        {
            get
            {
                if (_listAddition != null)
                {
                    return _listAddition.Count;
                }
                return 0;
            }
        }

        public WFCAdditionData this[int index]
        {
            get
            {
                // An out-of-range index, like an unknown id below, returns null instead of
                // throwing.
                if (index < 0 || index >= _listAddition.Count)
                    return null;
                return _listAddition[index];
            }
        }

        public WFCAdditionData this[string id]
        {
            get
            {
                if (!_dictAddition.ContainsKey(id))
                    return null;
                return _dictAddition[id];
            }
        }

        List<WFCAdditionData> _listAddition = new List<WFCAdditionData>();
        Dictionary<string, WFCAdditionData> _dictAddition = new Dictionary<string, WFCAdditionData>();
    }
}
