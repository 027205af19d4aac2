/*
 * Keeps the map editor's data in step with its edits. Troop spawn overrides are re-synced with
 * custom unit definitions, connected flippable walls are flipped, and troop spawn marks, barracks,
 * gates, building groups, tile properties, win/lose conditions and waypoint routes are looked up
 * or replaced. Most methods read and change the shared CurrentMapData lists, with DictTroopMark,
 * DictAdditionalMarks and AdditionSet as side tables. Wall flips and building-group searches use
 * the same breadth-first flood fill over the four 2D neighbours. When recordStep is true, edits
 * are stored for undo through AddRecord, OnBeginTilePlacement/OnEndTilePlacement or the TempTile
 * records, and other parts of the editor are notified through MessageCenter messages.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering.PostProcessing;

namespace Mivador
{
    public partial class TestTiledMapEdit : MonoBehaviour
    {
        /// <summary>
        /// Re-fetches every initialised unit and hero override by UnitID through GetUnit and swaps
        /// in a Duplicate of the current definition. Only configs that actually received a
        /// replacement are passed to RefreshMarks.
        /// </summary>
        public void RefreshTroopList()
        {
            // Collects only the configs whose override data was replaced, so RefreshMarks redraws
            // just those.
            List<WFCTroopSpawnConfig> modified = new List<WFCTroopSpawnConfig>();

            foreach (WFCTroopSpawnConfig spawnConfig in CurrentMapData.ListTroopSpawn)
            {
                bool changed = false;
                // _Init gates the refresh, so an override object that exists but was never
                // initialised keeps its current value.
                if (spawnConfig.OverrideUnitData != null && spawnConfig.OverrideUnitData._Init)
                {
                    CustomUnitData overrideUnit = GetUnit(spawnConfig.OverrideUnitData.UnitID);
                    if (overrideUnit != null)
                    {
                        spawnConfig.OverrideUnitData = overrideUnit.Duplicate();
                        changed = true;
                    }
                }

                if (spawnConfig.OverrideHeroData != null && spawnConfig.OverrideHeroData._Init)
                {
                    CustomUnitData overrideHero = GetUnit(spawnConfig.OverrideHeroData.UnitID);
                    // A hero override is kept only while the fetched unit's UnitKey still equals
                    // the spawn's UnitType; any other match is treated as not found.
                    if (overrideHero != null && overrideHero.UnitKey != spawnConfig.UnitType)
                        overrideHero = null;
                    if (overrideHero != null)
                    {
                        spawnConfig.OverrideHeroData = overrideHero.Duplicate();
                        changed = true;
                    }
                    else if (spawnConfig.HeroType != spawnConfig.UnitType)
                    {
                        // When no usable hero definition is found and HeroType differs from
                        // UnitType, the override is dropped. This path does not set changed, so
                        // the config is not sent to RefreshMarks for this alone.
                        spawnConfig.OverrideHeroData = null;
                    }
                }

                if (changed)
                    modified.Add(spawnConfig);
            }

            RefreshMarks(modified);
        }
        /// <summary>
        /// Returns null when no unit has the given ID, both for the List.Find branch and, as
        /// callers here assume, for the loader branch.
        /// </summary>
        public CustomUnitData GetUnit(string unitID)
        {         
            // The map's embedded ListCustomizedUnit is the source whenever no loader instance
            // exists or local units are switched off; the loader is used only when both are
            // available.
            if (CustomUnitListLoader.current == null || !UsingLocalUnitList)
            {
                return CurrentMapData.ListCustomizedUnit.Find(i => i.UnitID == unitID);
            }
            else
            {
                return CustomUnitListLoader.current.GetUnit(unitID);
            }
        }
        /// <summary>
        /// Pushes one edited unit definition into the matching overrides. A null argument is a
        /// no-op and leaves RefreshMarks uncalled.
        /// </summary>
        public void RefreshTroopList(CustomUnitData newData)
        {
            if (newData == null) return;
            List<WFCTroopSpawnConfig> modified = new List<WFCTroopSpawnConfig>();

            foreach (WFCTroopSpawnConfig spawnConfig in CurrentMapData.ListTroopSpawn)
            {
                bool changed = false;
                if (spawnConfig.OverrideUnitData != null && spawnConfig.OverrideUnitData._Init)
                {
                    // A config whose initialised unit override carries another UnitID is skipped
                    // as a whole, including its hero override check, by moving to the next loop
                    // iteration.
                    if (newData.UnitID != spawnConfig.OverrideUnitData.UnitID)
                    {
                        continue;
                    }

                    spawnConfig.OverrideUnitData = newData.Duplicate();
                    changed = true;
                }
                if (spawnConfig.OverrideHeroData != null && spawnConfig.OverrideHeroData._Init)
                {
                    if (newData.UnitID != spawnConfig.OverrideHeroData.UnitID)
                    {
                        continue;
                    }

                    // When HeroType and UnitType differ, the matching hero override is cleared
                    // rather than replaced. Either outcome counts as a change, unlike in the
                    // parameterless RefreshTroopList.
                    if (spawnConfig.HeroType != spawnConfig.UnitType)
                        spawnConfig.OverrideHeroData = null;
                    else
                        spawnConfig.OverrideHeroData = newData.Duplicate();
                    changed = true;
                }
                if (changed)
                    modified.Add(spawnConfig);
            }

            RefreshMarks(modified);
        }

        /// <summary>
        /// Message handler for custom unit list updates. It works like RefreshTroopList but always
        /// looks up CustomUnitListLoader.current and does not check UnitKey against UnitType for
        /// heroes.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE")]
        void OnUnitUpdate(object w = null, object l = null)
        {
            List<WFCTroopSpawnConfig> modified = new List<WFCTroopSpawnConfig>();

            // CurrentMapData may be null
            if (CurrentMapData == null) return;
            foreach (WFCTroopSpawnConfig spawnConfig in CurrentMapData.ListTroopSpawn)
            {
                bool changed = false;

                // Only initialised overrides are refreshed; a UnitID the loader no longer knows
                // leaves the unit override untouched.
                if (spawnConfig.OverrideUnitData != null && spawnConfig.OverrideUnitData._Init)
                {
                    CustomUnitData overrideUnit = CustomUnitListLoader.current.GetUnit(spawnConfig.OverrideUnitData.UnitID);
                    if (overrideUnit != null)
                    {
                        spawnConfig.OverrideUnitData = overrideUnit.Duplicate();
                        changed = true;
                    }
                }

                if (spawnConfig.OverrideHeroData != null && spawnConfig.OverrideHeroData._Init)
                {
                    CustomUnitData overrideHero = CustomUnitListLoader.current.GetUnit(spawnConfig.OverrideHeroData.UnitID);
                    if (overrideHero != null)
                    {
                        spawnConfig.OverrideHeroData = overrideHero.Duplicate();
                        changed = true;
                    }
                    else if (spawnConfig.HeroType != spawnConfig.UnitType)
                    {
                        spawnConfig.OverrideHeroData = null;
                    }
                }

                if (changed)
                    modified.Add(spawnConfig);
            }

            RefreshMarks(modified);
        }

        /// <summary>
        /// Flood-fills from pos across flippable tiles and additions, flips them all as one set and
        /// re-runs collapse on the affected area. Returns false and shows a "Flip Failed." notice
        /// when nothing flippable is reached or the re-collapse fails. With recordStep, the change
        /// is wrapped in a tile-placement record.
        /// </summary>
        public bool FlipSelectedWall(Vector3Int pos, bool recordStep = true)
        {
            if (recordStep)
                OnBeginTilePlacement();

            List<Vector3Int> positions = new List<Vector3Int>();
            List<AdditionSaveData> additionList = new List<AdditionSaveData>();

            // Breadth-first search: a position is expanded to its four neighbours only if it is
            // flippable. Non-flippable cells act as borders, so only the wall piece connected to
            // pos is flipped.
            Queue<Vector3Int> willVisit = new Queue<Vector3Int>();
            List<Vector3Int> visited = new List<Vector3Int>();
            willVisit.Enqueue(pos);
            bool containsWall = false;
            while (willVisit.Count > 0)
            {
                Vector3Int workPos = willVisit.Dequeue();

                // Neighbours are enqueued without checks, so the same cell can be queued several
                // times; the visited list makes each one processed once.
                if (visited.Contains(workPos)) continue;
                else visited.Add(workPos);

                WFCTile tile = GetTileByPos(workPos);
                TileSaveData tileData = GetTileDataByPos(workPos);

                // A cell covered by an addition is judged by the addition's FlipInfo, not by the
                // tile beneath it. Several cells of one addition collapse into a single entry in
                // additionList.
                if (tileData.TileAdditionID > 0)
                {
                    AdditionSaveData additionData = GetAdditionByTile(tileData);

                    if (!AdditionSet[additionData.AdditionID].FlipInfo.CanFlip) continue;

                    if (!additionList.Contains(additionData))
                        additionList.Add(additionData);
                    containsWall = true;
                }
                else
                {
                    // Plain flippable tiles are remembered by position; their new tile is decided
                    // in the next loop.
                    if (!tile.FlipInfo.CanFlip) continue;
                    positions.Add(workPos);

                    containsWall = true;
                }

                // Order of expansion is right, down, left, up. This only affects visiting order,
                // not which cells are reached.
                willVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Right_2d));
                willVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Down_2d));
                willVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Left_2d));
                willVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Up_2d));
            }

            // Nothing flippable was connected to pos, so no map data has been changed yet when
            // this returns.
            if (!containsWall)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Flip Failed.");
                return false;
            }

            // Sets collapse info for each plain tile: its FlipTileID, or its own TileID when that
            // is empty, at the flipped rotation of its current rotation. The i-- after RemoveAt
            // keeps the index on the element that shifted into the removed slot.
            for (int i = 0; i < positions.Count; i++)
            {
                Vector3Int workPos = positions[i];

                WFCTile tile = GetTileByPos(workPos);
                TileSaveData tileData = GetTileDataByPos(workPos);

                if (tile.FlipInfo.CanFlip)
                {
                    string flipTileID = tile.FlipInfo.FlipTileID;
                    if (string.IsNullOrEmpty(flipTileID))
                        flipTileID = tile.TileID;
                    SetTileCollapseInfo(tileData, flipTileID, tile.FlipInfo.FlipRotationIndex(tileData.RotationIndex));
                }
                else
                {
                    positions.RemoveAt(i--);
                }
            }

            // Keyed by addition ItemID. originalSaveData holds the tiles an addition covers now,
            // and flipSaveData holds the tiles it will cover after flipping. additionList holds no
            // duplicates, so each key is added once.
            Dictionary<int, List<TileSaveData>> originalSaveData = new Dictionary<int, List<TileSaveData>>();
            Dictionary<int, List<TileSaveData>> flipSaveData = new Dictionary<int, List<TileSaveData>>();
            foreach (AdditionSaveData additionData in additionList)
            {
                UpdateOriginalTileRecord(additionData);

                // The original record is taken before removal info is written, so undo sees the
                // addition's pre-flip state.
                SetRemoveInfoForAddition(additionData, out List<TileSaveData> tileSaveDatas);
                originalSaveData.Add(additionData.ItemID, tileSaveDatas);

                WFCAdditionData data = AdditionSet[additionData.AdditionID];
                // The flipped footprint is prepared at the flipped rotation, but
                // additionData.RotationIndex itself is only changed after the re-collapse
                // succeeds.
                SetCollapseInfoForAddition(data, additionData.Pos,
                    data.FlipInfo.FlipRotationIndex(additionData.RotationIndex), out List<TileSaveData> temp,
                    additionData.ItemID);
                flipSaveData.Add(additionData.ItemID, temp);
            }

            // Both the old and new footprints of every addition join positions, so the undo record
            // and the collapse set cover cells the addition leaves as well as cells it enters.
            foreach (var list in originalSaveData.Values)
                foreach (var tileSave in list)
                    if (!positions.Contains(tileSave.Pos))
                        positions.Add(tileSave.Pos);

            foreach (var list in flipSaveData.Values)
                foreach (var tileSave in list)
                    if (!positions.Contains(tileSave.Pos))
                        positions.Add(tileSave.Pos);

            if (recordStep)
                foreach (var pos_step in positions)
                    UpdateOriginalTileRecord(pos_step);

            // GetCollapsePos expands the changed positions to the set that must be recollapsed. A
            // failed ReCollapseSet clears containsWall and leads to the failure return below.
            List<Vector3Int> tilesToCollapse = GetCollapsePos(positions);
            containsWall &= ReCollapseSet(tilesToCollapse, out _);

            // Remove CollapsedInfo for flipped tiles
            foreach (var pos_step in positions)
            {
                // The pending collapse info is cleared for every changed position whether or not
                // the re-collapse succeeded.
                GetTileDataByPos(pos_step).CollapseInfo = null;
            }

            if (!containsWall)
            {
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Flip Failed.");
                return false;
            }

            // Old footprints are cleared before new ones are stamped. A cell in both footprints
            // therefore ends up with the addition's ItemID: it is first set to 0, then back to the
            // key.
            foreach (var originalSet in originalSaveData.Values)
            {
                foreach (TileSaveData tileSave in originalSet)
                {
                    tileSave.TileAdditionID = 0;
                }
            }

            // The addition is found again in ListAdditionInfo by ItemID, its stored rotation is
            // flipped, and its GameObject is re-instantiated before the new tiles are tagged with
            // it.
            foreach (KeyValuePair<int, List<TileSaveData>> pair in flipSaveData)
            {
                AdditionSaveData additionData = CurrentMapData.ListAdditionInfo.Find(i => i.ItemID == pair.Key);
                WFCAdditionData data = AdditionSet[additionData.AdditionID];

                // The same FlipRotationIndex applied to the same stored rotation gives the
                // rotation used for the footprint above, so the object and its tiles agree.
                additionData.RotationIndex = data.FlipInfo.FlipRotationIndex(additionData.RotationIndex);
                InstantiateAdditionGameObject(additionData);
                foreach (TileSaveData tileSaveData in pair.Value)
                {
                    tileSaveData.TileAdditionID = pair.Key;
                }

                UpdateModifiedlTileRecord(additionData);
            }

            // The tile-placement record opened at the start is closed only on this success path.
            if (recordStep)
                OnEndTilePlacement();

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL",
                GetTileByPos(pos), GetTileDataByPos(pos));

            return true;
        }

        /// <summary>
        /// Removes one given spawn config, destroys its mark GameObject and announces it with
        /// WM_TROOP_ADD_REMOVE. Returns null when there is no map or the config is not in
        /// ListTroopSpawn.
        /// </summary>
        private List<WFCTroopSpawnConfig> _RemoveTroopSpawnConfig(WFCTroopSpawnConfig conf)
        {
            if (CurrentMapData == null)
                return null;
            // The list is built before the removal check, but it is returned only when the removal
            // succeeds.
            List<WFCTroopSpawnConfig> tempData = new List<WFCTroopSpawnConfig>();
            tempData.Add(conf);
            if (!CurrentMapData.ListTroopSpawn.Remove(conf))
                return null;

            // DictTroopMark is indexed directly, so a removed config is expected to have a mark
            // entry.
            UnityEngine.Object.Destroy(DictTroopMark[conf]);
            DictTroopMark.Remove(conf);

            foreach (WFCTroopSpawnConfig iter in tempData)
            {
                Share<MessageCenter>.shared.SendMessage("WM_TROOP_ADD_REMOVE",iter);
            }
            return tempData;
        }

        /// <summary>
        /// Removes every spawn config standing on pos, ignoring height, and returns them. Unlike
        /// the single-config overload, it sends no WM_TROOP_ADD_REMOVE message.
        /// </summary>
        public List<WFCTroopSpawnConfig> _RemoveTroopSpawnConfig(Vector3Int pos)
        {
            if (CurrentMapData == null)
                return null;
            // Both sides are compared through x0z. For integer vectors, a distance below 1 means
            // the two compared vectors are identical, so this is an exact match on the compared
            // coordinates.
            List<WFCTroopSpawnConfig> tempData = CurrentMapData.ListTroopSpawn.FindAll(i => Vector3Int.Distance(i.GridPosition.x0z(), pos.x0z()) < 1f);

            foreach (WFCTroopSpawnConfig iter in tempData)
            {
                Destroy(DictTroopMark[iter]);
                DictTroopMark.Remove(iter);
                CurrentMapData.ListTroopSpawn.Remove(iter);
            }
            return tempData;
        }

        /// <summary>
        /// Binds the barrack to the collapsed GameObject of the tile at its GridPos and turns it to
        /// the stored quarter-turn rotation.
        /// </summary>
        public void ProcessBarrackGO(ItemBarrackInfo item)
        {
            if (CurrentMapData == null)
                return;
            item.go = GetTileDataByPos(item.GridPos).CollapsedGO;
            // Rotation counts quarter turns around Y; for example, Rotation 3 gives an angle of
            // 270 degrees.
            item.go.transform.eulerAngles = new Vector3(0, item.Rotation * 90, 0);
        }

        /// <summary>
        /// Replaces a barrack entry. Nothing happens unless oldInfo is currently in
        /// ListBarracksInfo; newInfo is appended at the end rather than in the old slot.
        /// </summary>
        public void UpdateBarrackInfo(ItemBarrackInfo oldInfo, ItemBarrackInfo newInfo, bool recordStep = true)
        {
            if (CurrentMapData == null)
                return;
            if (!CurrentMapData.ListBarracksInfo.Remove(oldInfo))
                return;
            CurrentMapData.ListBarracksInfo.Add(newInfo);
            ProcessBarrackGO(newInfo);

            if (recordStep)
            {
                MapEditOperationRecord record = new MapEditOperationRecord(
                    EnumMapEditOperationType.EditBarrack, oldInfo, newInfo
                    );
                AddRecord(record);
            }
        }

        /// <summary>
        /// A position can spawn only if it lies in the map and its main tile is in the "empty"
        /// group or carries the "empty" tag.
        /// </summary>
        public bool CheckCanSpawn(Vector3Int Pos)
        {
            bool canSpawn = true;
            // An out-of-map position sets the result to false, but the tile lookups below still
            // run for it.
            if (!IsPosInMap(Pos))
            {
                canSpawn = false;
            }

            WFCTile bottom_tile = GetTileByPos(Pos, LORVIRA.LocationEnum.Bottom);
            WFCTile main_tile = GetTileByPos(Pos);
            // Non-short-circuit & evaluates both operands. A tile with TileGroup "empty" or an
            // "empty" tag leaves canSpawn unchanged.
            if (main_tile.TileGroup != "empty" & !main_tile.Tags.Contains("empty"))
                canSpawn = false;
            return canSpawn;
        }

        /// <summary>
        /// Writes the first barrack GetListDataAtPos returns for pos into Rinfo. On false, Rinfo
        /// keeps the caller's value.
        /// </summary>
        public bool TryGetBarrackInfo(ref ItemBarrackInfo Rinfo, Vector3Int pos)
        {
            List<ItemBarrackInfo> tempList = GetListDataAtPos<ItemBarrackInfo>(pos, CurrentMapData.ListBarracksInfo,
                (ItemBarrackInfo i) => i.GridPos);
            if (tempList.Count > 0)
            {
                Rinfo = tempList[0];
                return true;
            }
            return false;
        }

        public bool TryGetGateInfo(ref ItemGateInfo Rinfo, Vector3Int pos)
        {
            List<ItemGateInfo> tempList = GetListDataAtPos<ItemGateInfo>(pos, CurrentMapData.ListGateInfo,
                (ItemGateInfo i) => i.GridPos);
            if (tempList.Count > 0)
            {
                Rinfo = tempList[0];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks are keyed by x and z only, so a later mark at the same column replaces the earlier
        /// one whatever the y value. The dictionary is created on first use.
        /// </summary>
        public void AddAdditionalSpawnMark(WFCTroopSpawnConfig config, Vector3Int pos)
        {
            if (DictAdditionalMarks == null)
                DictAdditionalMarks = new Dictionary<Vector2Int, WFCTroopSpawnConfig>();

            Vector2Int tempPos = new Vector2Int(pos.x, pos.z);
            DictAdditionalMarks[tempPos] = config;
        }

        public bool TryGetAdditionalSpawnMark(ref WFCTroopSpawnConfig RConf, Vector3Int pos)
        {
            Vector2Int tempPos = new Vector2Int(pos.x, pos.z);
            // When the dictionary was never created, RConf keeps its value. When it exists but the
            // key is missing, TryGetValue sets RConf to null.
            return DictAdditionalMarks != null && DictAdditionalMarks.TryGetValue(tempPos, out RConf);
        }

        /// <summary>
        /// Like TryGetBarrackInfo, but also attaches the MapEditTroopSpawnMarkController from the
        /// config's mark, when one exists, to RConf._SpawnMark.
        /// </summary>
        public bool TryGetTroopSpawnConfig(ref WFCTroopSpawnConfig RConf, Vector3Int pos)
        {
            if (CurrentMapData == null)
                return false;
            List<WFCTroopSpawnConfig> tempList = GetListDataAtPos<WFCTroopSpawnConfig>(pos, CurrentMapData.ListTroopSpawn,
                (WFCTroopSpawnConfig i) => i.GridPosition);
            if (tempList.Count > 0)
            {
                RConf = tempList[0];
                if (DictTroopMark.TryGetValue(RConf, out GameObject go))
                {
                    RConf._SpawnMark = go.GetComponent<MapEditTroopSpawnMarkController>();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Existence check only; no config or mark is handed back.
        /// </summary>
        public bool TryGetTroopSpawnConfig(Vector3Int pos)
        {
            if (CurrentMapData == null)
                return false;
            List<WFCTroopSpawnConfig> tempList = GetListDataAtPos<WFCTroopSpawnConfig>(pos, CurrentMapData.ListTroopSpawn,
                (WFCTroopSpawnConfig i) => i.GridPosition);
            if (tempList.Count > 0)
            {
                return true;    
            }
            return false;
        }

        /// <summary>
        /// Gathers distinct group IDs: trigger GroupIDs first, then building group IDs not seen
        /// yet, each kept in first-seen order.
        /// </summary>
        public List<string> GetAllBuildingGroups()
        {
            List<string> strList = new List<string>();
            foreach (ItemTriggerInfo CurrentTrigger in CurrentMapData.ListTriggers)
            {
                if (!strList.Contains(CurrentTrigger.GroupID))
                {
                    strList.Add(CurrentTrigger.GroupID);
                }
            }

            foreach (ItemBuildingGroupInfo item_group in CurrentMapData.ListBuildingGroupInfo)
            {
                if (!strList.Contains(item_group.BuildingGroupID))
                {
                    strList.Add(item_group.BuildingGroupID);
                }
            }
            return strList;
        }
        /// <summary>
        /// Stores the caller's list object itself, so later changes to that list are seen by the
        /// map data.
        /// </summary>
        public void UpdateWinLostConditions(List<ItemWinLostCondition> conditions)
        {
            CurrentMapData.ListWinLostCondition = conditions;
        }
        /// <summary>
        /// Without a map, a new empty list is returned; anything added to it is not stored
        /// anywhere.
        /// </summary>
        public List<ItemWinLostCondition> GetWinLostConditions()
        {
            if (CurrentMapData != null)
                return CurrentMapData.ListWinLostCondition;
            return new List<ItemWinLostCondition>();
        }
        /// <summary>
        /// Creates a building group when pos is a building cell, judged by its tile tags or its
        /// addition's tags. The pivot is the first gate found in the connected building area, or
        /// pos when there is none. Returns null and adds nothing for a non-building cell.
        /// </summary>
        public ItemBuildingGroupInfo TryAddBuildingGroup(Vector3Int pos, string groupID, int troopGroup, List<Vector3Int> ExcludePos = null)
        {
            bool tileTest = GetTileByPos(pos).Tags.Contains("Building");
            AdditionSaveData addition = GetAdditionByTile(GetTileDataByPos(pos));
            if (addition != null)
            {
                WFCAdditionData additionData = AdditionSet[addition.AdditionID];
                tileTest |= additionData.ListTags.Contains("Building");
            }
            if (!tileTest) return null;

            // ExcludePos is passed through so a cell being split off cannot link this area to
            // gates beyond it.
            List<ItemGateInfo> gateInfo = GetWallGate(pos, ExcludePos);
            if (gateInfo.Count == 0)
            {
                ItemBuildingGroupInfo groupInfo = new ItemBuildingGroupInfo(pos, groupID, troopGroup);
                CurrentMapData.ListBuildingGroupInfo.Add(groupInfo);
                return groupInfo;
            }
            else
            {
                // With several gates, the first one in the flood-fill order becomes the pivot.
                ItemBuildingGroupInfo groupInfo = new ItemBuildingGroupInfo(gateInfo[0].GridPos, groupID, troopGroup);
                CurrentMapData.ListBuildingGroupInfo.Add(groupInfo);
                return groupInfo;
            }
        }

        /// <summary>
        /// Sets the group ID and troop group for the building at pos by replacing its group entry,
        /// or by creating one if none is connected. The change is recorded as EditBuildingGroup and
        /// announced with WM_MAP_EDITOR_POS_UPDATE.
        /// </summary>
        public void UpdateBuildingGroup(Vector3Int pos, string groupID, int troopGroup, bool recordStep = true)
        {
            bool tileTest = GetTileByPos(pos).Tags.Contains("Building");
            AdditionSaveData addition = GetAdditionByTile(GetTileDataByPos(pos));
            if (addition != null)
            {
                WFCAdditionData additionData = AdditionSet[addition.AdditionID];
                tileTest |= additionData.ListTags.Contains("Building");
            }

            if (!tileTest) return;

            ItemBuildingGroupInfo oldInfo = null, newInfo = null;

            // GetItemBuildingGroup always returns at least one element, with a single null meaning
            // that no group is connected, so indexing [0] is a valid test.
            ItemBuildingGroupInfo check = GetItemBuildingGroup(pos)[0];
            if (check == null)
            {
                newInfo = TryAddBuildingGroup(pos, groupID, troopGroup);
            }
            else
            {
                oldInfo = check;
                CurrentMapData.ListBuildingGroupInfo.Remove(check);
                // The replacement is built from the old pivot, so TryAddBuildingGroup may move it
                // onto a gate if one is now connected.
                newInfo = TryAddBuildingGroup(check.PivotPos, groupID, troopGroup);
            }
            if (recordStep)
            {
                if (oldInfo != null || newInfo != null)
                {
                    MapEditOperationRecord record = new MapEditOperationRecord(
                    EnumMapEditOperationType.EditBuildingGroup, oldInfo, newInfo
                    );
                    AddRecord(record);
                }
            }
            if (oldInfo != null || newInfo != null)
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_POS_UPDATE", pos);
        }

        /// <summary>
        /// Writes only the listed property keys into the save data of the tile at pos, or of its
        /// addition when one covers it, then applies them. Keys not allowed are dropped silently;
        /// for example, with allowed {"a"}, input {"a":"1","b":"2"} stores only a.
        /// </summary>
        public void UpdateTileProperties(Vector3Int pos, Dictionary<string,string> dictModifiedProperties, bool recordStep = true)
        {
            TileSaveData tileData = GetTileDataByPos(pos);
            WFCTile tile = GetTileByPos(pos);
            if (tileData == null)
            {
                return;
            }
            // Not filling DictProperties with existing data, so to reduce size overhead
            HashSet<string> listProperties = tile.Properties;
            // Created on demand before the addition check, so the tile itself gets an empty
            // dictionary even when the addition is the one edited.
            if (tileData.DictProperties == null)
                tileData.DictProperties = new SerializationDictionaryStringString();
            IPropertySaveData save = tileData;

            AdditionSaveData additionData = GetAdditionByTile(tileData);

            if (additionData != null)
            {
                // Again, not filling DictProperties with existing data, so to reduce size overhead
                if (additionData.DictProperties == null)
                    additionData.DictProperties = new SerializationDictionaryStringString();

                // An addition overrides both the allowed key set and the save target, so the
                // tile's own properties are not touched here.
                listProperties = AdditionSet[additionData.AdditionID].ListProperties;
                save = additionData;
            }

            var dictProperties = save.DictProperties;
            foreach (var pair in dictModifiedProperties)
            {
                if (listProperties.Contains(pair.Key))
                {
                    dictProperties.Dict[pair.Key] = pair.Value;
                }
            }

            // ApplyTileProperties receives whichever target was chosen, tile or addition.
            ApplyTileProperties(save);
        }

        /// <summary>
        /// Merges all building groups in the area connected to Pos into one. A group whose pivot
        /// sits on a gate is kept when there is one. With recordStep, removed groups go into
        /// TempTileOriginalRecord and the re-pivoted group into TempTileModifiedRecord.
        /// </summary>
        public void MergeBuildingGroup(Vector3Int Pos, bool recordStep = false)
        {
            // Groups come in flood-fill order; a lone null element means there is nothing to
            // merge.
            List<ItemBuildingGroupInfo> Temp = GetItemBuildingGroup(Pos);
            if (Temp[0] == null)
                return;
            List<ItemGateInfo> gateInfo = GetWallGate(Pos);

            ItemBuildingGroupInfo groupWithGate = null;

            MapEditTileModifyRecord originalRecord = null;
            if (recordStep)
                originalRecord = TempTileOriginalRecord;
            MapEditTileModifyRecord modifiedRecord = null;
            if (recordStep)
                modifiedRecord = TempTileModifiedRecord;

            // The first group in flood-fill order whose pivot is a gate is chosen as the survivor.
            foreach (var group in Temp)
            {
                if (gateInfo.Find(info => info.GridPos == group.PivotPos) != null)
                {
                    groupWithGate = group;
                    break;
                }
            }

            // The survivor is moved to index 0 so the loop below removes every other group. For
            // example, with groups A, B and C where B is on a gate, the order becomes B, A, C, and
            // A and C are removed.
            if (groupWithGate != null)
            {
                Temp.Remove(groupWithGate);
                Temp.Insert(0, groupWithGate);
            }

            for (int i = 1; i < Temp.Count; i++)
            {
                CurrentMapData.ListBuildingGroupInfo.Remove(Temp[i]);
                originalRecord?.ModifiedBuildingGroupInfo.Add(Temp[i]);
            }

            // Gates exist but no group sits on one. The survivor is removed and re-added through
            // TryAddBuildingGroup, which puts its pivot on the first gate found.
            if (groupWithGate == null && gateInfo.Count > 0)
            {
                ItemBuildingGroupInfo tempOriginalInfo = Temp[0];

                originalRecord?.ModifiedBuildingGroupInfo.Add(tempOriginalInfo);
                CurrentMapData.ListBuildingGroupInfo.Remove(Temp[0]);

                ItemBuildingGroupInfo tempModifiedInfo =
                    TryAddBuildingGroup(tempOriginalInfo.PivotPos, tempOriginalInfo.BuildingGroupID,
                        tempOriginalInfo.BuildingTroopGroup);

                modifiedRecord?.ModifiedBuildingGroupInfo.Add(tempModifiedInfo);
            }
        }

        /// <summary>
        /// Splits the group at Pos when that cell is cut out. Each building neighbour that can no
        /// longer reach a group pivot gets a new group copying the old ID and troop group. The old
        /// group is dropped if its pivot was Pos.
        /// </summary>
        public void DivideBuildingGroup(Vector3Int Pos, bool recordStep = false)
        {
            ItemBuildingGroupInfo Temp = GetItemBuildingGroup(Pos)[0];
            if (Temp == null)
                return;

            MapEditTileModifyRecord originalRecord = null;
            if (recordStep)
                originalRecord = TempTileOriginalRecord;
            MapEditTileModifyRecord modifiedRecord = null;
            if (recordStep)
                modifiedRecord = TempTileModifiedRecord;


            // Pos acts as a wall during each neighbour's search, so areas joined only through Pos
            // are treated as separate.
            List<Vector3Int> excludePos = new List<Vector3Int>();
            excludePos.Add(Pos);
            // All four lookups run before any new group is added, so these results do not see
            // groups created below.
            ItemBuildingGroupInfo temp1 = GetItemBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Right_2d), excludePos)[0];
            ItemBuildingGroupInfo temp2 = GetItemBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Down_2d), excludePos)[0];
            ItemBuildingGroupInfo temp3 = GetItemBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Left_2d), excludePos)[0];
            ItemBuildingGroupInfo temp4 = GetItemBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Up_2d), excludePos)[0];

            // A neighbour that is not a building also yields null here; TryAddBuildingGroup then
            // returns null, and nothing is added or recorded.
            if (temp1 == null)
            {
                var new_group = TryAddBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Right_2d), Temp.BuildingGroupID,
                    Temp.BuildingTroopGroup, excludePos);
                if (new_group != null)
                    modifiedRecord?.ModifiedBuildingGroupInfo.Add(new_group);
            }
            if (temp2 == null)
            {
                var new_group = TryAddBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Down_2d), Temp.BuildingGroupID,
                    Temp.BuildingTroopGroup, excludePos);
                if (new_group != null)
                    modifiedRecord?.ModifiedBuildingGroupInfo.Add(new_group);
            }
            if (temp3 == null)
            {
                var new_group = TryAddBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Left_2d), Temp.BuildingGroupID,
                    Temp.BuildingTroopGroup, excludePos);
                if (new_group != null)
                    modifiedRecord?.ModifiedBuildingGroupInfo.Add(new_group);
            }
            if (temp4 == null)
            {
                var new_group = TryAddBuildingGroup(GetAdjacencyPos(Pos, LORVIRA.LocationEnum.Up_2d), Temp.BuildingGroupID,
                    Temp.BuildingTroopGroup, excludePos);
                if (new_group != null)
                    modifiedRecord?.ModifiedBuildingGroupInfo.Add(new_group);
            }

            // When the pivot was elsewhere, the old group stays and keeps the part of the building
            // still connected to its pivot.
            if (Pos == Temp.PivotPos)
            {
                CurrentMapData.ListBuildingGroupInfo.Remove(Temp);
                originalRecord?.ModifiedBuildingGroupInfo.Add(Temp);
            }
        }

        /// <summary>
        /// Flood-fills from Pos through building cells and returns the groups whose pivot lies on a
        /// visited cell, in visit order. A cell counts as a building by its addition's tags when it
        /// has one, otherwise by its tile's tags.
        /// </summary>
        public List<ItemBuildingGroupInfo> GetItemBuildingGroup(Vector3Int Pos, List<Vector3Int> ExcludePos = null)
        {
            Queue<Vector3Int> WillVisit = new Queue<Vector3Int>();
            List<Vector3Int> Visited = new List<Vector3Int>();
            List<ItemBuildingGroupInfo> ls = new List<ItemBuildingGroupInfo>();
            WillVisit.Enqueue(Pos);
            while (WillVisit.Count > 0)
            {
                Vector3Int workPos = WillVisit.Dequeue();
                if (Visited.Contains(workPos))
                {
                    continue;
                }
                else
                {
                    Visited.Add(workPos);
                }

                // Excluded cells are marked visited before being skipped, so they block the fill
                // without being examined.
                if (ExcludePos != null && ExcludePos.Contains(workPos)) continue;

                TileSaveData tileData = GetTileDataByPos(workPos);
                if (tileData.TileAdditionID > 0)
                {
                    AdditionSaveData additionData = GetAdditionByTile(tileData);
                    if (!AdditionSet[additionData.AdditionID].ListTags.Contains("Building")) continue;
                }
                else
                {
                    if (!GetTileByPos(workPos).Tags.Contains("Building")) continue;
                }

                // A group is matched only by its pivot position; cells are not assigned to groups
                // in any other way.
                ItemBuildingGroupInfo workGroup = CurrentMapData.ListBuildingGroupInfo.Find(i => i.PivotPos == workPos);
                if (workGroup != null)
                    ls.Add(workGroup);

                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Right_2d));
                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Down_2d));
                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Left_2d));
                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Up_2d));
            }
            // Callers read element 0 and test it for null instead of checking Count.
            if (ls.Count < 1) ls.Add(null);
            return ls;
        }

        /// <summary>
        /// Same flood fill as GetItemBuildingGroup, collecting gates instead of groups and
        /// returning an empty list when none are found.
        /// </summary>
        public List<ItemGateInfo> GetWallGate(Vector3Int Pos, List<Vector3Int> ExcludePos = null)
        {
            Queue<Vector3Int> WillVisit = new Queue<Vector3Int>();
            List<Vector3Int> Visited = new List<Vector3Int>();
            List<ItemGateInfo> ls = new List<ItemGateInfo>();
            WillVisit.Enqueue(Pos);
            while (WillVisit.Count > 0)
            {
                Vector3Int workPos = WillVisit.Dequeue();
                if (Visited.Contains(workPos))
                {
                    continue;
                }
                else
                {
                    Visited.Add(workPos);
                }

                if (ExcludePos != null && ExcludePos.Contains(workPos)) continue;

                // Unlike GetItemBuildingGroup, a cell passes only on its tile's own "Building"
                // tag; addition tags are not consulted.
                if (!GetTileByPos(workPos).Tags.Contains("Building")) continue;

                ItemGateInfo workGate = CurrentMapData.ListGateInfo.Find(i => i.GridPos == workPos);
                if (workGate != null)
                {
                    ls.Add(workGate);
                }

                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Right_2d));
                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Down_2d));
                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Left_2d));
                WillVisit.Enqueue(GetAdjacencyPos(workPos, LORVIRA.LocationEnum.Up_2d));
            }
            return ls;
        }

        /// <summary>
        /// Replaces a route in DictRoutes by ID. With recordStep, the change is stored as an
        /// EditRoute record; without it, the new route's visualizer is initialised at once.
        /// </summary>
        public void UpdateRouteData(CustomWaypointRouteData oldData, CustomWaypointRouteData newData, bool recordStep = true)
        {
            if (oldData != null)
            {
                // oldData is replaced by the stored instance with the same ID, or by null when
                // none is stored. The record therefore reflects what was in the map, not the
                // caller's object.
                if (CurrentMapData.DictRoutes.Dict.TryGetValue(oldData.ID, out oldData))
                {
                    CurrentMapData.DictRoutes.Dict.Remove(oldData.ID);
                }
                else
                {
                    oldData = null;
                }
            }

            if (newData != null)
            {
                // Assigning by ID overwrites any route already stored under that ID, including one
                // just removed when both IDs are equal.
                CurrentMapData.DictRoutes.Dict[newData.ID] = newData;
                if (newData.UIItem != null)
                    newData.UIItem.Data = newData;
            }

            if (recordStep)
            {
                // The record gets Duplicate() results instead of the live route objects placed in
                // the dictionary.
                if (oldData != null)
                    oldData = oldData.Duplicate();
                if (newData != null)
                    newData = newData.Duplicate();
                MapEditOperationRecord record = new MapEditOperationRecord(
                EnumMapEditOperationType.EditRoute, oldData, newData
                );
                AddRecord(record);
            }
            else if (newData != null)
            {
                // Without a record step, newData is used directly; a null newData has nothing
                // to initialise.
                newData.Visualizer.Init(this, newData);
            }
        }
    }
}
