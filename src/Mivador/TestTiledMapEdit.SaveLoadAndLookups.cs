/*
 * Serializes the map editor's data to JSON under one storage key and reads it back, with optional
 * Base64 wrapping, and answers grid queries against CurrentMapData. Saving goes through
 * PrepareSaveData and MapSaveDataSerializer. Loading takes a string, a stored blob or a file and
 * writes SaveData or WFCSaveData. Cells use a flat index of x + z * FloorSize.x within each floor,
 * and FloorData[y] selects the floor. Neighbour masks, heights, walkability, tile and addition
 * lookups, icon generation and random unique IDs for spawn configs, routes, waypoints and AI data
 * are all built on that indexing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using UnityEngine;
using UnityEngine.AI;

using Cinemachine;
using LORVIRA;
using Mivador.Unit;
using Mivador.UI;
using static Mivador.UI.PortraitData;

namespace Mivador
{
    public partial class TestTiledMapEdit : MonoBehaviour
    {
        /// <summary>
        /// Save Data to cache
        /// WFCData is deprecated, migrate to CurrentMapData
        /// </summary>
        public string SaveDataToStr(bool B64 = false, bool WFCData = false)
        {
            // The snapshot is prepared before serializing, so CurrentData holds the latest editor
            // state when MapSaveDataSerializer wraps it; the serializer is built even when the
            // WFCData branch serializes CurrentMapData instead.
            PrepareSaveData(Mivador.UI.UI_PanelSaveMapData.GetCurrentSnapShot());
            string str;
            MapSaveDataSerializer save = new MapSaveDataSerializer(CurrentData);
            if (WFCData) //save WFCData
            {
                str = JsonUtility.ToJson(CurrentMapData);
            }
            else
            {
                str = JsonUtility.ToJson(save);
            }
            // Base64 is applied after JSON, so the stored bytes are the Base64 text when B64 is
            // true. A later load must pass the same B64 flag to get JSON back.
            if (B64)
            {
                str = Convert.ToBase64String(Encoding.Default.GetBytes(str));
            }

            // Storage receives the final string as UTF-8 bytes under the single editor key, so
            // each save overwrites the previous one.
            Singleton<GameSaveMgr>.shared.Storage.Save("TEST_MAP_EDITOR_SAVE_DATA", Encoding.UTF8.GetBytes(str));
            Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Map Saved.");

            return str;
        }

        /// Standard to use TestMapSaveData for data save and load, 
        /// WFCData is deprecated for this type of data

        /// <summary>
        /// decode str that is encoded in string
        /// </summary>
        static string ConvertBase64(string str)
        {
            // Decoding uses Encoding.Default, the same encoding SaveDataToStr uses to produce the
            // Base64 bytes.
            try
            {
                var bytes = Convert.FromBase64String(str);
                return Encoding.Default.GetString(bytes);
            }
            catch (Exception err)
            {
                // On failure only the first 128 characters are logged, and the input is returned
                // unchanged below. Callers can therefore pass plain JSON with B64 set and still
                // parse it.
                Debug.LogError("SaveData is not Base64 string\n" + str.Substring(0, System.Math.Min(128, str.Length)) + "\n" + err.Message + "\n" + err.StackTrace);
            }

            return str;
        }

        /// <summary>
        /// Loads from the given string, or from the stored blob when the string is null, empty or
        /// whitespace. The WFCData flag chooses whether the result lands in WFCSaveData or in
        /// SaveData.
        /// </summary>
        public void LoadDataFromStr(string str, bool B64 = false, bool WFCData = false)
        {
            // Decoding runs before the whitespace check, so a string that decodes to blanks also
            // falls back to the stored blob.
            if(B64 && !string.IsNullOrEmpty(str))
            {
                str = ConvertBase64(str);
            }

            if(string.IsNullOrWhiteSpace(str))
            {
                var bytes = Singleton<GameSaveMgr>.shared.Storage.Load("TEST_MAP_EDITOR_SAVE_DATA");
                str = bytes != null ? Encoding.UTF8.GetString(bytes) : null;
                // The stored blob is decoded with the same flag. This matches only when the
                // earlier save used the same B64 setting, although ConvertBase64 passes non-Base64
                // text through.
                if(B64 && !string.IsNullOrEmpty(str))
                {
                    str = ConvertBase64(str);
                }
            }
            if (WFCData)
            {
                // This path does its own Base64 retry inside SaveDataFromStr when JsonUtility
                // rejects the text.
                WFCSaveData = SaveDataFromStr(str);
            }
            else
            {
                var data = JsonUtility.FromJson<MapSaveDataSerializer>(str);
                // JsonUtility returns null for empty or null input, which ends the load with an
                // error log and leaves SaveData untouched.
                if (data == null)
                {
                    Debug.LogError("Load Data Failed");
                    return;
                }
                SaveData = data.ExportData();
            }
        }

        /// <summary>
        /// Parses WFCTiledMapData from JSON. If JsonUtility throws ArgumentException on the raw
        /// text, it retries once after a Base64 decode, so plain or encoded input both work when
        /// B64 is false.
        /// </summary>
        public static WFCTiledMapData SaveDataFromStr(string str, bool B64 = false)
        {
            if (B64)
            {
                str = ConvertBase64(str);
            }

            WFCTiledMapData data;
            try
            {
                data = JsonUtility.FromJson<WFCTiledMapData>(str);
            }
            catch(ArgumentException) // source data is not base64 string
            {
                str = ConvertBase64(str);
                // A second ArgumentException here is not caught and propagates to the caller.
                data = JsonUtility.FromJson<WFCTiledMapData>(str);
            }

            if (data == null)
            {
                Debug.LogError("Load Data Failed");
                return null;
            }
            return data;
        }
        /// <summary>
        /// Checks only that the text is non-empty and deserializes to a non-null object of the
        /// chosen type. Field contents are not inspected.
        /// </summary>
        public bool ValidateSaveDataStr(string str, bool B64 = false, bool WFCData = false)
        {
            if (string.IsNullOrEmpty(str)) return false;
            if (B64)
            {
                str = ConvertBase64(str);
            }
            if (string.IsNullOrWhiteSpace(str)) return false;
            if (WFCData)
            {
                var data = JsonUtility.FromJson<WFCTiledMapData>(str);
                if (data == null) return false;
            }
            else
            {
                var data = JsonUtility.FromJson<MapSaveDataSerializer>(str);
                if (data == null) return false;
            }

            return true;
        }

        /// <summary>
        /// to prevent importing script with invalid json file
        /// </summary>
        public bool IsDefaultSaveDataValid()
        {
            // The result is computed once per instance and cached in _defaultDataChecked and
            // _defaultDataValid. A later save to the key does not refresh it.
            if(!_defaultDataChecked)
            {
                var bytes = Singleton<GameSaveMgr>.shared.Storage.Load("TEST_MAP_EDITOR_SAVE_DATA");
                var str = bytes != null ? Encoding.UTF8.GetString(bytes) : null;
                // The stored blob is checked as Base64-wrapped WFCTiledMapData, the form that
                // GetDefaultData also expects.
                _defaultDataValid = ValidateSaveDataStr(str, true, true);
                _defaultDataChecked = true;
            }
            return _defaultDataValid;
        }

        /// <summary>
        /// to read WFCDAta, and strip unused attributes, 
        /// for scripts for loading data
        /// </summary>
        public WFCTiledMapData GetDefaultData()
        {
            // Reads the stored blob directly and ignores any SaveData already loaded into this
            // instance.
            var bytes = Singleton<GameSaveMgr>.shared.Storage.Load("TEST_MAP_EDITOR_SAVE_DATA");
            var str = bytes != null ? Encoding.UTF8.GetString(bytes) : null;
            if (string.IsNullOrEmpty(str)) return null;
            // The Base64 decode is always attempted. ConvertBase64 returns the input on failure,
            // so a plain JSON blob still reaches the parser.
            str = ConvertBase64(str);
            if (string.IsNullOrWhiteSpace(str)) return null;
            WFCTiledMapData data = null;
            // Parse exceptions are logged and swallowed, leaving data null. The caller sees null
            // for both a missing blob and a malformed one.
            try
            {
                data = JsonUtility.FromJson<WFCTiledMapData>(str);
            }
            catch(Exception err)
            {
                Debug.LogError(err);
            }
            if(data != null)
            {
                // The thumbnail is initialized only on a successful parse, before the data is
                // handed back.
                data.TexThumbnail.Init();
            }
            return data;
        }

        /// <summary>
        /// Returns at once. The data is applied later, when the coroutine's download finishes.
        /// </summary>
        public void LoadDataFromFile(string Path, bool B64 = false, bool WFCData = false)
        {
            StartCoroutine(LoadFile(Path, B64, WFCData));
        }
        /// <summary>
        /// File.CreateText creates or truncates the file. WriteLine appends a line terminator after
        /// Data, which a later read receives as part of the text.
        /// </summary>
        public void SaveDataToFile(string Path, string Data)
        {
            System.IO.StreamWriter sr = File.CreateText(Path);
            sr.WriteLine(Data);
            sr.Close();
            sr.Dispose();
        }

        /// <summary>
        /// Yielding the WWW object suspends the coroutine until the request completes. The text is
        /// then passed to LoadDataFromStr, and an empty result there falls back to the stored blob.
        /// </summary>
        private IEnumerator LoadFile(string Path, bool B64 = false, bool WFCData = false)
        {
            var www = new WWW(Path);
            yield return www;
            LoadDataFromStr(www.text, B64, WFCData);
        }

        /// <summary>
        /// Builds the built-in unit and set lists from Resources folders named after each
        /// configured set. Units get IDs that follow their load order within the set.
        /// </summary>
        public (List<CustomUnitData> UnitDataPool, List<CustomUnitSetData> UnitSetDataPool) LoadBuildInUnitData()
        {
            List<CustomUnitData> ListUnitData = new List<CustomUnitData>();
            List<CustomUnitSetData> ListUnitSetData = new List<CustomUnitSetData>();

            var pref = UnitManagementPreferences.DefaultPreference;
            if (pref != null)
            {
                // isEditor is fixed false here, so any set marked EditorOnly is skipped by the
                // continue. SetHidden below therefore evaluates false for every set that reaches
                // it.
                var isEditor = false;
                if (pref.ListBuildInSets != null) foreach (var setCfg in pref.ListBuildInSets)
                    {
                        if (setCfg.EditorOnly && !isEditor)
                            continue;
                        var resPath = $"CustomUnits/{setCfg.SetName}";
                        var assetSet = Resources.LoadAll<CustomUnitSetItem>(resPath);
                        CustomUnitSetData dataset = null;
                        // Only the first CustomUnitSetItem in the folder is used. It is
                        // duplicated, so changes to the colour and icon IDs do not touch the
                        // asset.
                        if (assetSet.Length > 0)
                        {
                            dataset = assetSet[0].SetDataItem.Duplicate();
                            dataset.ColorID = -1;
                            dataset.IconID = -1;
                        }
                        else
                        {
                            dataset = new CustomUnitSetData();
                            dataset.SetDataLocalize();
                            dataset.SetDescription = "";
                            dataset.ColorID = -1;
                            dataset.CustomColor = Color.white;
                            dataset.SetName = setCfg.SetName;
                        }
                        // Every set gets its ID from its config name whether it came from an asset
                        // or was created here, so two configs with the same name produce the same
                        // SetID.
                        dataset.SetID = $"BUILD_IN_{setCfg.SetName}";
                        dataset.SetSource = CustomUnitSetData.EnumSetSource.BUILD_IN;
                        // The unit ID list is cleared because it is rebuilt from the unit assets
                        // below, replacing any IDs copied from the duplicated asset.
                        dataset.ListUnitID.Clear();

                        var assetUnits = Resources.LoadAll<CustomUnitDataItem>(resPath);
                        var unitIndex = 0;
                        dataset.SetHidden = setCfg.EditorOnly && !isEditor;
                        foreach (var item in assetUnits)
                        {
                            var data = item.UnitDataItem.Duplicate();
                            // IDs follow Resources.LoadAll order: a set named Knights with three
                            // unit assets yields BUILD_IN_Knights_0, BUILD_IN_Knights_1 and
                            // BUILD_IN_Knights_2.
                            data.UnitID = $"BUILD_IN_{setCfg.SetName}_{unitIndex++}";

                            // A unit with no "Body" portrait part gets one keyed by its UnitKey,
                            // coloured with the allied troop UI colour.
                            var partBody = data.CustomizedPortrait.ListParts.Find(i => i.Key == "Body");
                            if (partBody == null)
                            {
                                data.CustomizedPortrait.ListParts.Add(new PortraitDataPartItem("Body", data.UnitKey));
                                data.CustomizedPortrait.ColorBody = TroopColorMgr.current.TroopColorUI(LORVIRA.TaskForce.Allied);
                            }

                            data._Init = true;
                            data.allowEdit = false;
                            data.SerializeInit();

                            // Units are added to the unit list even when their set is hidden and
                            // left out of the set list.
                            ListUnitData.Add(data);
                            dataset.ListUnitID.Add(data.UnitID);
                        }
                        if (!dataset.SetHidden) //隱藏組裡部會列處
                            ListUnitSetData.Add(dataset);
                    }
            }
            return (ListUnitData, ListUnitSetData);

        }

        /// <summary>
        /// Checks all three axes against FloorSize, shrunk by margin on each side. With FloorSize.x
        /// = 10 and margin 1, x must lie in 1..8. Without map data every position is outside.
        /// </summary>
        public bool IsPosInMap(Vector3Int Pos, int margin = 0)
        {
            if (CurrentMapData == null) return false;
            return (Pos.x > -1 + margin) && (Pos.y > -1 + margin) && (Pos.z > -1 + margin) && Pos.x < CurrentMapData.FloorSize.x - margin && Pos.y < CurrentMapData.FloorSize.y - margin && Pos.z < CurrentMapData.FloorSize.z - margin;
        }

        /// <summary>
        /// The index ignores pos.y, so the int map is one flat x/z layer shared by all floors. For
        /// FloorSize.x = 10, pos (3, 0, 2) reads index 23. Outside positions and short arrays read
        /// 0.
        /// </summary>
        public int GetValueOfMap(Vector3Int pos, int[] map)
        {
            if (!IsPosInMap(pos)) return 0;
            int index = pos.x + pos.z * CurrentMapData.FloorSize.x;
            if (index >= map.Length) return 0;
            return map[index];
        }

        /// <summary>
        /// Uses the same flat x/z index as GetValueOfMap. It returns false and writes nothing when
        /// the position is outside the map or past the array end.
        /// </summary>
        public bool SetValueOfMap(Vector3Int pos, int[] map, int val)
        {
            if (!IsPosInMap(pos)) return false;
            int index = pos.x + pos.z * CurrentMapData.FloorSize.x;
            if (index >= map.Length) return false;
            map[index] = val;
            return true;
        }

        /// <summary>
        /// Sets a bit for each positive edge neighbour: left 1, down (-z) 2, right 4, up (+z) 8.
        /// With only left and up filled the mask is 9, and off-map neighbours count as empty.
        /// </summary>
        public int GetAdjacencyMaskOfMap(Vector3Int pos, int[] map)
        {
            int val = 0;
            bool l = GetValueOfMap(pos - Vector3Int.right, map) > 0;
            bool d = GetValueOfMap(pos - Vector3Int.forward, map) > 0;
            bool r = GetValueOfMap(pos + Vector3Int.right, map) > 0;
            bool u = GetValueOfMap(pos + Vector3Int.forward, map) > 0;
            if (l) val += 1;
            if (d) val += 2;
            if (r) val += 4;
            if (u) val += 8;
            return val;
        }

        /// <summary>
        /// Sets diagonal bits: up-left 8, up-right 4, down-right 2, down-left 1. With only the
        /// down-right and up-left corners filled the result is 10.
        /// </summary>
        public int GetCornerMaskOfMap(Vector3Int pos, int[] map)
        {
            int val = 0;
            bool ul = GetValueOfMap(pos + new Vector3Int(-1, 0, 1), map) > 0;
            bool ur = GetValueOfMap(pos + new Vector3Int(1, 0, 1), map) > 0;
            bool dr = GetValueOfMap(pos + new Vector3Int(1, 0, -1), map) > 0;
            bool dl = GetValueOfMap(pos + new Vector3Int(-1, 0, -1), map) > 0;
            if (ul) val += 8;
            if (ur) val += 4;
            if (dr) val += 2;
            if (dl) val += 1;
            return val;
        }

        /// <summary>
        /// Uses the same bit layout as the adjacency mask. A bit is set when the neighbour's ground
        /// height equals this cell's. Off-map neighbours report -1, so they match only when pos
        /// itself is off-map.
        /// </summary>
        public int GetHeightMaskOfMap(Vector3Int pos)
        {
            var at = GetGridHeightAtPos(pos, true);
            int val = 0;

            bool l = GetGridHeightAtPos(pos - Vector3Int.right, true) == at;
            bool d = GetGridHeightAtPos(pos - Vector3Int.forward, true) == at;
            bool r = GetGridHeightAtPos(pos + Vector3Int.right, true) == at;
            bool u = GetGridHeightAtPos(pos + Vector3Int.forward, true) == at;
            if (l) val += 1;
            if (d) val += 2;
            if (r) val += 4;
            if (u) val += 8;
            return val;
        }

        /// <summary>
        /// Uses the corner bit layout of GetCornerMaskOfMap, with height equality in place of a
        /// positive map value.
        /// </summary>
        public int GetHeightCornerMaskOfMap(Vector3Int pos)
        {
            var at = GetGridHeightAtPos(pos, true);
            int val = 0;
            bool ul = GetGridHeightAtPos(pos + new Vector3Int(-1, 0, 1), true) == at;
            bool ur = GetGridHeightAtPos(pos + new Vector3Int(1, 0, 1), true) == at;
            bool dr = GetGridHeightAtPos(pos + new Vector3Int(1, 0, -1), true) == at;
            bool dl = GetGridHeightAtPos(pos + new Vector3Int(-1, 0, -1), true) == at;
            if (ul) val += 8;
            if (ur) val += 4;
            if (dr) val += 2;
            if (dl) val += 1;
            return val;
        }

        /// <summary>
        /// A bit survives the AND only when that neighbour allows placement and also stands at the
        /// same ground height. For example, 9 &amp; 1 gives 1.
        /// </summary>
        public int GetAdjacencyAvailableMask(Vector3Int pos) => GetAdjacencyMaskOfMap(pos, CurrentMapData.MapAllowedPlacement) & GetHeightMaskOfMap(pos);
        /// <summary>
        /// The corner counterpart of the mask above: placeable diagonals that share this cell's
        /// height.
        /// </summary>
        public int GetCornerAvailableMask(Vector3Int pos) => GetCornerMaskOfMap(pos, CurrentMapData.MapAllowedPlacement) & GetHeightCornerMaskOfMap(pos);

        /// <summary>
        /// check if position is allowed for troop setup
        /// </summary>
        public bool IsPosAvailableToPlaceTroop(Vector3Int pos, bool ignoreFreePlace = false)
        {
            // A cell with a placement value below 1 is still accepted when the cross-scene
            // ForcePlaceTroop flag is set. Passing ignoreFreePlace makes the placement map the
            // only test.
            var forcePlace = false;
            if(CrossSceneEnvironmentVariables.Current != null && !ignoreFreePlace)
            {
                forcePlace = CrossSceneEnvironmentVariables.Current.ForcePlaceTroop;
            }
            if (GetValueOfMap(pos, CurrentMapData.MapAllowedPlacement) < 1) return forcePlace;
            return true;
        }

        /// <summary>
        /// Short-circuits left to right. The config found by the spawn lookups is thrown away, and
        /// only whether one exists matters.
        /// </summary>
        public bool IsPosSelectableForTroop(Vector3Int pos)
        {
            WFCTroopSpawnConfig config = null;
            return IsPosAvailableToPlaceTroop(pos) || TryGetTroopSpawnConfig(ref config, pos) || TryGetAdditionalSpawnMark(ref config, pos);
        }

        /// <summary>
        /// Built on first access, one cell per x/z, and cached in walkableArray. It is rebuilt only
        /// after walkableArray is set back to null.
        /// </summary>
        private int[] WalkableMap
        {
            get
            {
                if (walkableArray == null)
                {
                    Vector3Int floor = CurrentMapData.FloorSize;
                    walkableArray = new int[floor.x * floor.z];
                    for (int z = 0; z < floor.z; z ++)
                    {
                        for (int x = 0; x < floor.x; x++)
                        {
                            // Each grid index at floor 0 is turned into a normalized world
                            // position. A cell is walkable (1) when NavMesh.SamplePosition finds
                            // any area within 1 unit of it.
                            Vector3 vec = GameUtility.GridIndex2PositionV3(new Vector3Int(x, 0, z));
                            vec = GameUtility.NormalizePositionV3(vec, true);
                            walkableArray[z * floor.x + x] = NavMesh.SamplePosition(vec, out _, 1f, NavMesh.AllAreas) ? 1 : 0;
                        }
                    }
                }
                return walkableArray;
            }
        }

        /// <summary>
        /// Walkable edge neighbours at the same ground height, with the bit layout of
        /// GetAdjacencyMaskOfMap.
        /// </summary>
        public int GetAdjacencyWalkableMask(Vector3Int pos) => GetAdjacencyMaskOfMap(pos, WalkableMap) & GetHeightMaskOfMap(pos);

        /// <summary>
        /// Walkable diagonal neighbours at the same ground height, with the corner bit layout.
        /// </summary>
        public int GetCornerWalkableMask(Vector3Int pos) => GetCornerMaskOfMap(pos, WalkableMap) & GetHeightCornerMaskOfMap(pos);

        /// <param name="alterData">指定Pos 則由 alterData 取得 Tile</param>
        public WFCTile GetTileByPos(Vector3Int Pos, LocationEnum Dir = LocationEnum.Unknown, WFCTiledMapData alterData = null)
        {
            // Returns null without a tile set. Off-map positions, after the direction shift,
            // resolve to the "empty" tile instead of indexing FloorData.
            if (TileSet == null) return null;
            if (alterData == null)
                alterData = CurrentMapData;

            // The direction step is applied before the bounds check, so a neighbour lookup from an
            // edge cell yields the empty tile.
            Pos = GetAdjacencyPos(Pos, Dir);
            if (!IsPosInMap(Pos))
                return TileSet["empty"];

            return alterData == null ? null : TileSet[alterData.FloorData[Pos.y].data[Pos.x + Pos.z * alterData.FloorSize.x].TileID];

        }
        /// <summary>
        /// The addition is looked up in CurrentMapData even when the tile came from another map
        /// data. An ID of 0 or below means no addition.
        /// </summary>
        public AdditionSaveData GetAdditionByTile(TileSaveData tile)
        {
            if (AdditionSet == null)
                return null;
            if (tile == null)
                return null;

            var id = tile.TileAdditionID;
            if (id <= 0)
                return null;

            return CurrentMapData.ListAdditionInfo.Find(i => i.ItemID == id);
        }
        /// <summary>
        /// Applies the direction shift before the null check on map data, then delegates with the
        /// current floor size.
        /// </summary>
        public GameObject GetEditorGridByPos(Vector3Int Pos, LocationEnum Dir = LocationEnum.Unknown)
        {
            Pos = GetAdjacencyPos(Pos, Dir);
            if (CurrentMapData == null) return null;

            return GetEditorGridByPos(Pos, CurrentMapData.FloorSize);
        }
        /// <summary>
        /// The index includes floors: x + z * X + y * X * Z. With X = 10 and Z = 8, pos (3, 1, 2)
        /// gives 3 + 20 + 80 = 103. Indexes past the list end give null.
        /// </summary>
        public GameObject GetEditorGridByPos(Vector3Int Pos, Vector3Int OverrideFloorSize)
        {
            int GridIndex = Pos.x + Pos.z * OverrideFloorSize.x + Pos.y * OverrideFloorSize.x * OverrideFloorSize.z;
            if (GridIndex >= ListEditorGrid.Count) return null;
            return ListEditorGrid[GridIndex];
        }
        /// <summary>
        /// In-map positions return the stored TileSaveData itself. Off-map positions get a new
        /// empty-tile record carrying the requested Pos, and that record is not stored in the map.
        /// </summary>
        public TileSaveData GetTileDataByPos(Vector3Int Pos, LocationEnum Dir = LocationEnum.Unknown, WFCTiledMapData alterData = null)
        {
            if (alterData == null)
                alterData = CurrentMapData;

            Pos = GetAdjacencyPos(Pos, Dir);
            if (alterData != null)
            {
                return (IsPosInMap(Pos) ? alterData.FloorData[Pos.y].data[Pos.x + Pos.z * alterData.FloorSize.x] : new TileSaveData()
                {
                    CollapsedGO = null,
                    TileID = EmptyTileID,
                    TileIndex = TileSet[EmptyTileID].TileIndex,
                    RotationIndex = 0,
                    Pos = Pos,
                });
            }

            return null;
        }
        /// <summary>
        /// When the tile carries an addition, the addition's GameObject is returned in place of the
        /// tile's own.
        /// </summary>
        public GameObject GetCollapsedGOByPos(Vector3Int pos, LocationEnum dir = LocationEnum.Unknown, WFCTiledMapData alterData = null)
        {
            if (alterData == null)
                alterData = CurrentMapData;

            pos = GetAdjacencyPos(pos, dir);
            if (alterData != null)
            {
                if (IsPosInMap(pos))
                {
                    var tile = alterData.FloorData[pos.y].data[pos.x + pos.z * alterData.FloorSize.x];
                    if (tile.TileAdditionID > 0)
                    {
                        var addition = GetAdditionByTile(tile);
                        return addition.CollapsedGO;
                    }
                    return tile.CollapsedGO;
                }
            }

            return null;
        }
        /// <summary>
        /// Scans floors upward at the column's x/z and returns the floor below the first empty
        /// tile. If floor 0 is empty the result has y = -1, and a column with no empty tile returns
        /// the top floor.
        /// </summary>
        public Vector3Int GetTopTilePos(Vector3Int pos, WFCTiledMapData alterData = null)
        {
            if (alterData == null)
                alterData = CurrentMapData;

            if (alterData != null)
            {
                for (int i = 0; i < alterData.FloorData.Count; i++)
                {
                    if (alterData.FloorData[i].data[pos.x + pos.z * alterData.FloorSize.x].TileID == EmptyTileID)
                        return pos.x0z() + Vector3Int.up * (i - 1);
                }

                return pos.x0z() + Vector3Int.up * (alterData.FloorData.Count - 1);
            }

            return pos;
        }

        /// <summary>
        /// Moves one step in the given direction. Right_2d and Left_2d move along x and Top and
        /// Bottom along y. Up_2d and Down_2d add or subtract the vector that _00x() gives for
        /// Vector3Int.right. Unknown and every other value leave Pos unchanged.
        /// </summary>
        public Vector3Int GetAdjacencyPos(Vector3Int Pos, LocationEnum Dir)
        {
            switch (Dir)
            {
                case LocationEnum.Unknown:
                    break;
                case LocationEnum.Up_2d:
                    Pos = Pos + Vector3Int.right._00x();
                    break;
                case LocationEnum.Right_2d:
                    Pos = Pos + Vector3Int.right;
                    break;
                case LocationEnum.Down_2d:
                    Pos = Pos - Vector3Int.right._00x();
                    break;
                case LocationEnum.Left_2d:
                    Pos = Pos - Vector3Int.right;
                    break;
                case LocationEnum.Bottom:
                    Pos = Pos - Vector3Int.up;
                    break;
                case LocationEnum.Top:
                    Pos = Pos + Vector3Int.up;
                    break;
                default:
                    break;
            }

            return Pos;
        }

        /// <summary>
        /// Always returns a texture. It is a blank 256x256 one when the generator prefab or its
        /// UI_TileIconGenerate component is missing, and the temporary instance is destroyed on
        /// each path.
        /// </summary>
        public Texture2D GenerateTileTexture(int TileID)
        {
            Texture2D ResTexture = new Texture2D(256, 256);

            if (PrefabIconGenerator != null)
            {
                GameObject go = Instantiate(PrefabIconGenerator);
                UI_TileIconGenerate Generater = go.GetComponent<UI_TileIconGenerate>();
                if (Generater == null)
                {
                    Destroy(go);
                    return ResTexture;
                }

                ResTexture = Generater.GenerateTileIcon(TileSet[TileID].TileGameObject);
                Destroy(go);
                return ResTexture;
            }

            return ResTexture;
        }

        /// <summary>
        /// Builds the icon the same way as GenerateTileTexture, but renders the addition's
        /// GameObject from AdditionSet.
        /// </summary>
        public Texture2D GenerateAdditionTexture(int addtionID)
        {
            Texture2D res = new Texture2D(256, 256);

            if (PrefabIconGenerator != null)
            {
                GameObject go = Instantiate(PrefabIconGenerator);
                UI_TileIconGenerate Generater = go.GetComponent<UI_TileIconGenerate>();
                if (Generater == null)
                {
                    Destroy(go);
                    return res;
                }

                res = Generater.GenerateTileIcon(AdditionSet[addtionID].AdditionGameObject);
                Destroy(go);
                return res;
            }

            return res;
        }

        /// <summary>
        /// Get the height of tile(Empty tile is not considered).  
        /// By raycast from top.  
        /// PS. At least one ground tile is needed at <paramref name="pos"/> else raycast does not work.
        /// </summary>
        /// <param name="pos">pos to be considered.</param>
        /// <returns>tile height at target position</returns>
        public float GetTileHeightAtPos(Vector3Int pos)
        {
            // Returns 0 when nothing is hit, which cannot be told apart from a tile surface at
            // height 0.
            float height = 0f;
            Vector3 origin = GameUtility.GridIndex2PositionV3(pos);
            // The ray starts four grid heights above the top floor, so it begins above every
            // stacked tile.
            origin.y = GameUtility.GridSize.y * (CurrentMapData.FloorData.Count + 4); // first the top of all tile
            if (Physics.Raycast(new Ray(origin, Vector3.down), out RaycastHit hit, Mathf.Infinity, LayerMask.GetMask("TransparentFX", "Ground"))) // only TransparentFX, Ground can be regarded as tile ---> tile LayerMask In TestTiledMapView
            {
                height = hit.point.y;
            }
            return height;
        }

        /// <summary>
        /// Get the height of tile.   
        /// Based on tile's tag "ground".  
        /// Empty tile is not considered.  
        /// </summary>
        /// <param name="pos">pos to be considered.</param>
        /// <returns>Walkable to the maximum height at target position</returns>
        public int GetGridHeightAtPos(Vector3Int pos, bool ground = true)
        {
            // Off-map positions return -1. Otherwise it counts tiles upward from floor 0 and stops
            // at the first one that is not ground-like, or at an empty tile. For ground, ground,
            // empty the result is 2.
            int height = 0;
            if (!IsPosInMap(pos)) return -1;
            while (height < CurrentMapData.FloorData.Count)
            {
                var tile = GetTileByPos(pos + height * Vector3Int.up);
                try
                {
                    // A tile counts as ground when its group is "Terrian", its ID contains
                    // "ground" or its tags contain "ground". Passing ground false leaves only the
                    // empty check.
                    if (ground && tile.TileGroup != "Terrian" && !tile.TileID.Contains("ground") && !tile.Tags.Contains("ground")) 
                    {
                        return height;
                    }
                    if (tile.TileID == "empty" || tile.Tags.Contains("empty")) return height;
                }
                catch (Exception err)
                {
                    // A failed tile check is logged and the loop moves on to the next floor. A
                    // broken tile therefore neither stops nor ends the count.
                    Debug.LogError($"{err.Message}\nfailed to get height @ {pos} for tile: {tile}\n{err.StackTrace}");
                }
                ++height;
            }
            return height;
        }

        /// <summary>
        /// Climbs floors at pos until the troop can reach a floor or an empty or Addition tile is
        /// met. index is left at the last floor tried, and the troop's reachability there is the
        /// result.
        /// </summary>
        public bool IsWalkableAtPos(Vector3Int pos, Unit.Troop troop, out Vector3Int index)
        {
            index = pos;
            // index keeps the input position when the troop is missing or the position is off-map.
            if (!troop || !IsPosInMap(pos)) return false;
            int height = 0;
            bool reachable = false;
            while (height < CurrentMapData.FloorData.Count)
            {
                index = pos + height * Vector3Int.up;
                var tile = GetTileByPos(index);
                try
                {
                    var worldPos = GameUtility.GridIndex2PositionV3(index);
                    reachable = troop.PositionReachable(worldPos);
                    if (reachable || tile.TileID == "empty" || tile.Tags.Contains("empty") || tile.Tags.Contains("Addition")) break;
                }
                catch (Exception err)
                {
                    Debug.LogError($"{err.Message}\nfailed to get height @ {pos} for tile: {tile}\n{err.StackTrace}");
                }
                ++height;
            }
            return reachable;
        }

        /// <summary>
        /// Check If there is a MapGridInfoData Component in any Child GameObject.
        /// </summary>
        /// <param name="pos">pos to be considered.</param>
        /// <returns>has GridInfo or not</returns>
        public bool PosHasGridInfo(Vector3Int pos)
        {
            // When the downward ray hits an editor grid collider, pos is replaced by that
            // collider's grid index. Otherwise the given pos is used as is.
            Vector3 origin = GameUtility.GridIndex2PositionV3(pos);
            origin.y = GameUtility.GridSize.y * (CurrentMapData.FloorData.Count + 4); // first the top of all tile
            if (Physics.Raycast(new Ray(origin, Vector3.down), out RaycastHit hit, Mathf.Infinity, LayerMask.GetMask("EditorGrid")))
            {
                pos = GameUtility.Position2GridIndexV3(hit.collider.transform.position);
            }
            // Looks for MapGridInfoData components anywhere under the tile prefab's GameObject,
            // not under the placed instance.
            var data = GetTileByPos(pos).TileGameObject.GetComponentsInChildren<MapGridInfoData>();
            if (data == null) return false;
            return data.Length > 0;
        }

        /// <summary>
        /// Camera movement runs from -10 to the map's world size on x and z. Both the assist and
        /// the focus point are moved to the map's spawn point.
        /// </summary>
        public void UpdateCameraRange()
        {
            if (GOCameraContainer == null) return;

            var Cam = GOCameraContainer.GetComponent<CameraController>();
            Cam.MoveRangeX = new Vector2(-10, CurrentMapData.FloorSize.x * GameUtility.GridSize.x);
            Cam.MoveRangeZ = new Vector2(-10, CurrentMapData.FloorSize.z * GameUtility.GridSize.z);
            Cam.Assist.position = GameUtility.GridIndex2PositionV3(CurrentMapData.SpawnPoint);
            Cam.CameraFocusPoint.position = GameUtility.GridIndex2PositionV3(CurrentMapData.SpawnPoint);
        }

        /// <summary>
        /// In a 2s5d wfc map, "empty" is regarded as a wall. (To simplify the check, not use GetTileDataByPos)
        /// </summary>
        public int GetadjacencyWallCount(Vector3Int pos)
        {
            // Counts the four edge neighbours whose TileGroup contains "wall" or "gate", giving 0
            // to 4. Off-map neighbours resolve to the "empty" tile and count only if its group
            // contains one of those words.
            int count = 0;
            if (GetTileByPos(pos, LocationEnum.Right_2d).TileGroup.Contains("wall") || GetTileByPos(pos, LocationEnum.Right_2d).TileGroup.Contains("gate"))
            {
                count++;
            }
            if (GetTileByPos(pos, LocationEnum.Down_2d).TileGroup.Contains("wall") || GetTileByPos(pos, LocationEnum.Down_2d).TileGroup.Contains("gate"))
            {
                count++;
            }
            if (GetTileByPos(pos, LocationEnum.Left_2d).TileGroup.Contains("wall") || GetTileByPos(pos, LocationEnum.Left_2d).TileGroup.Contains("gate"))
            {
                count++;
            }
            if (GetTileByPos(pos, LocationEnum.Up_2d).TileGroup.Contains("wall") || GetTileByPos(pos, LocationEnum.Up_2d).TileGroup.Contains("gate"))
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Draws random TROOP_ IDs until none matches an existing spawn config's DefineID. It
        /// returns an empty string when no map is loaded.
        /// </summary>
        public string GetUniqueSpawnConfigDefineID()
        {
            if (CurrentMapData == null) return "";
            string newDefineID = "";
            var spawnConfigs = new List<WFCTroopSpawnConfig>(CurrentMapData.DictTroopDefine.Dict.Keys);

            do
            {
                newDefineID = $"TROOP_{UnityEngine.Random.Range(0, int.MaxValue)}";
            }
            while (spawnConfigs.Find(i => i.DefineID == newDefineID) != null);

            return newDefineID;
        }

        /* 
         * SpawnConfig Getters
         */

        public WFCTroopSpawnConfig GetTroopDefineFromID(string defineID)
        {
            // The spawn configs are the keys of DictTroopDefine, so the lookup copies the keys and
            // scans them linearly by DefineID.
            if (string.IsNullOrEmpty(defineID)) return null;
            if (CurrentMapData == null) return null;
            var spawnConfigs = new List<WFCTroopSpawnConfig>(CurrentMapData.DictTroopDefine.Dict.Keys);
            return spawnConfigs.Find(i => i.DefineID == defineID);
        }

        /// <summary>
        /// A direct dictionary lookup by ID. It returns null when the map, the waypoint dictionary
        /// or the key is missing.
        /// </summary>
        public CustomWaypointRouteData GetWaypointFromID(string waypointID)
        {
            if (CurrentMapData != null && CurrentMapData.DictWaypoints != null && CurrentMapData.DictWaypoints.Dict.TryGetValue(waypointID, out var item))
                return item;
            return null;
        }

        /// <summary>
        /// Names are not unique, so every waypoint with an exactly equal name is returned. The list
        /// is empty when nothing matches or no map is loaded.
        /// </summary>
        public List<CustomWaypointRouteData> GetWaypointFromName(string waypointName)
        {
            var res = new List<CustomWaypointRouteData>();

            if (CurrentMapData != null && CurrentMapData.DictWaypoints != null)
            {
                foreach (var item in CurrentMapData.DictWaypoints.Dict.Values)
                {
                    if (item.Name == waypointName)
                    {
                        res.Add(item);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Matches on the x/z of each waypoint's first route point, ignoring height, and returns
        /// the first match in dictionary value order.
        /// </summary>
        public CustomWaypointRouteData GetWaypointFromPos(Vector3Int pos)
        {
            if (CurrentMapData != null && CurrentMapData.DictWaypoints != null)
            {
                var waypoints = new List<CustomWaypointRouteData>(CurrentMapData.DictWaypoints.Dict.Values);
                return waypoints.Find(i => i.ListRoutePoints[0].x0z() == pos.x0z());
            }
            return null;
        }

        /// <summary>
        /// Like GetWaypointFromID, but it looks up the route dictionary.
        /// </summary>
        public CustomWaypointRouteData GetRouteFromID(string routeID)
        {
            if (CurrentMapData != null && CurrentMapData.DictRoutes != null && CurrentMapData.DictRoutes.Dict.TryGetValue(routeID, out var item))
                return item;
            return null;
        }

        /// <summary>
        /// Returns every route whose name matches exactly, using the same rules as
        /// GetWaypointFromName.
        /// </summary>
        public List<CustomWaypointRouteData> GetRouteFromName(string routeName)
        {
            var res = new List<CustomWaypointRouteData>();

            if (CurrentMapData != null && CurrentMapData.DictRoutes != null)
            {
                foreach (var item in CurrentMapData.DictRoutes.Dict.Values)
                {
                    if (item.Name == routeName)
                    {
                        res.Add(item);
                    }
                }
            }

            return res;
        }

        /* 
         * Trigger ID Getters
         */

        public string GetUniqueRouteID()
        {
            // Redraws random non-negative integers until the string is not already a route key.
            // Without map data the first draw is returned unchecked.
            string newID = UnityEngine.Random.Range(0, int.MaxValue).ToString();
            if (CurrentMapData != null && CurrentMapData.DictRoutes != null)
            {
                while (CurrentMapData.DictRoutes.Dict.ContainsKey(newID))
                {
                    newID = UnityEngine.Random.Range(0, int.MaxValue).ToString();
                }
            }

            return newID;
        }

        /* 
         * Trigger ID Getters
         */

        public string GetUniqueWaypointID()
        {
            // Redraws until the ID is unused among waypoint keys only. Route IDs are not
            // consulted, so the two dictionaries can share an ID.
            string newID = UnityEngine.Random.Range(0, int.MaxValue).ToString();
            if (CurrentMapData != null && CurrentMapData.DictWaypoints != null)
            {
                while (CurrentMapData.DictWaypoints.Dict.ContainsKey(newID))
                {
                    newID = UnityEngine.Random.Range(0, int.MaxValue).ToString();
                }
            }

            return newID;
        }

        /// <summary>
        /// Redraws until the ID is unused among AI data keys. Without map data or an AI dictionary
        /// the first draw is returned as is.
        /// </summary>
        public string GetUniqueAIID()
        {
            string newID = UnityEngine.Random.Range(0, int.MaxValue).ToString();
            if (CurrentMapData != null && CurrentMapData.DictAIData != null)
            {
                while (CurrentMapData.DictAIData.Dict.ContainsKey(newID))
                {
                    newID = UnityEngine.Random.Range(0, int.MaxValue).ToString();
                }
            }

            return newID;
        }
    }
}
