/*
 * Places buildings and triggers on the edited map, re-solves the tile choice of edited cells
 * against their neighbours, narrows rotation masks from adjacency rules, and manages the spawn
 * point, troop markers and custom units. Building placement wraps ReplaceTile between
 * OnBeginTilePlacement and OnEndTilePlacement, then registers barrack or gate data on
 * CurrentMapData. ReCollapseSet reopens a set of cells, narrows them repeatedly through Collapse
 * and GetPossibleList, and rebuilds the GameObject of each cell it settles. Throughout,
 * ValidRotation is a four-bit mask in which bit r allows rotation index r and 15 allows all four.
 * Most edits that take a recordStep flag push a MapEditOperationRecord through AddRecord, and many
 * notify listeners through the shared MessageCenter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;
using UnityEngine.Video;

namespace Mivador
{
    public partial class TestTiledMapEdit : MonoBehaviour
    {
        #region Global Methods

        /// <summary>
        /// 풀네임으로 건물을 설치한다. RotateAfterCreate 가 false 일때는 rot 방향으로 설치된다.
        /// </summary>
        public bool PlaceBuilding(string TileID, Vector3Int pos, int rot = 0, bool RotateAfterCreate = true)
        {
            // When RotateAfterCreate is true the tile is placed at rotation 0, but rot is still
            // handed to the barrack info and turned into the gate's direction bit below.
            OnBeginTilePlacement();
            if (!ReplaceTile(TileID, pos, RotateAfterCreate ? 0 : rot, true))
            {
                return false;
            }

            // The building kind is found by substring, so any TileID containing "barrack" or
            // "gate" gets the extra data, and an ID containing both gets both entries.
            if (TileID.Contains("barrack"))
            {
                // CollapsedGO is read after ReplaceTile has succeeded, so the info refers to the
                // object just created at pos.
                ItemBarrackInfo info = new ItemBarrackInfo(GetTileDataByPos(pos).CollapsedGO, -1, rot, -1, 0);

                ProcessBarrackGO(info);

                CurrentMapData.ListBarracksInfo.Add(info);
            }
            if (TileID.Contains("gate"))
            {
                // 1 << rot turns the rotation index into a one-bit mask, for example rot 2 gives
                // 4.
                ItemGateInfo info = new ItemGateInfo(GetTileDataByPos(pos).CollapsedGO, "", -1, 1 << rot);
                CurrentMapData.ListGateInfo.Add(info);

                MergeBuildingGroup(pos, false);
            }
            OnEndTilePlacement();
            return true;
        }

        public bool PlaceTrigger(MapEditTriggerVisualizer trigger, string GroupID, bool recordStep = true)
        {
            // Nothing is added and false is returned when the editor isn't initialized or no map
            // is loaded; every other path returns true.
            if (!Initialized) 
            {                
                return false;
            }
            if (CurrentMapData == null) 
            {                
                return false;
            }

            // The new info copies the visualizer's center and size, and its GameObject argument is
            // null.
            ItemTriggerInfo info = new ItemTriggerInfo(null, GroupID, -1, -1, trigger.TriggerCenter, trigger.TriggerSize);            
            CurrentMapData.ListTriggers.Add(info);            
            if (recordStep)
            {
                // An add is recorded as (null, info); RemoveTrigger records (info, null) and
                // UpdateTrigger records (old, new), so the pair tells which kind of edit it was.
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditTrigger, null, info);
                AddRecord(record);
            }
            Share<Mivador.MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TRIGGER_LIST_UPDATE");
            return true;
        }

        public void RemoveTrigger(MapEditTriggerVisualizer trigger, bool recordStep = true)
        {
            // A visualizer without info has nothing to remove, so no record and no list-update
            // message are produced.
            if (!trigger.HasTriggerInfo) 
            {
                return;
            }
            // If Info is not in the list, Remove leaves the list as it is, and the record and
            // message below are still produced.
            CurrentMapData.ListTriggers.Remove(trigger.Info);
            if (recordStep)
            {
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditTrigger, trigger.Info, null);
                AddRecord(record);
            }
            Share<Mivador.MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TRIGGER_LIST_UPDATE");
        }

        public void UpdateTrigger(ItemTriggerInfo oldTrigger, ItemTriggerInfo newTrigger, bool recordStep = true)
        {
            // Update is a remove followed by an add, so the new trigger ends up at the end of
            // ListTriggers instead of at the old one's index. Unlike PlaceTrigger there is no
            // check on Initialized or CurrentMapData here.
            CurrentMapData.ListTriggers.Remove(oldTrigger);
            CurrentMapData.ListTriggers.Add(newTrigger);
            Share<Mivador.MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TRIGGER_LIST_UPDATE");
            if (recordStep)
            {
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditTrigger, oldTrigger, newTrigger);
                AddRecord(record);
            }
        }

        /// <summary>
        /// Strips barrack, gate and troop-spawn entries whose position matches Pos and, when
        /// recording, adds the first removed entry of each kind to TempTileOriginalRecord. If
        /// several entries of one kind match, only index 0 goes into the record.
        /// </summary>
        public void ClearBuildingDataAtPos(Vector3Int Pos, bool recordStep = true)
        {
            MapEditTileModifyRecord tileModifyRecord = null;

            if (recordStep)
            {
                // When TempTileOriginalRecord is null nothing is recorded, because every Add below
                // also checks tileModifyRecord.
                tileModifyRecord = TempTileOriginalRecord;
            }

            WFCTiledMapData mapData = CurrentMapData;
            // Gates are matched with UseOffset false, which is the same as the default used for
            // barracks.
            List<ItemBarrackInfo> barrackList = RemoveListDataAtPos(Pos, mapData.ListBarracksInfo, item => item.GridPos);
            List<ItemGateInfo> gateList = RemoveListDataAtPos(Pos, mapData.ListGateInfo, item => item.GridPos, false);
            List<WFCTroopSpawnConfig> troopList = _RemoveTroopSpawnConfig(Pos);

            if (barrackList.Count > 0 && tileModifyRecord != null) 
            { 
                tileModifyRecord.ListModifiedBarrackInfo.Add(barrackList[0]); 
            }
            if (gateList.Count > 0 && tileModifyRecord != null) 
            { 
                tileModifyRecord .ListModifiedGateInfo.Add(gateList[0]); 
            }
            if (troopList.Count > 0 && tileModifyRecord != null) 
            {
                tileModifyRecord.ModifiedTroopList.Add(troopList[0]);
            }

            // The building group is divided only when recordStep is true; with recordStep false a
            // removed wall or gate leaves its group as it was.
            string tileGroup = GetTileByPos(Pos).TileGroup;
            if ((tileGroup == "wall" || tileGroup == "gate") && recordStep)
            {
                DivideBuildingGroup(Pos, recordStep);                
            }
        }

        /// <summary>
        /// Collects every item whose position, after x0z, lies within distance 1 of Pos after x0z,
        /// then removes those items from l and returns them; an empty result leaves l untouched.
        /// </summary>
        private List<T> RemoveListDataAtPos<T>(Vector3Int Pos, List<T> l, Func<T, Vector3Int> PosOfItem, bool UseOffset = false)
        {
            List<T> RemovedList = new List<T>();
            for (int i = 0; i < l.Count; i++)
            {
                if (Vector3.Distance(PosOfItem(l[i]).x0z(), Pos.x0z() + (UseOffset ? (new Vector3Int(1, 0, 0)).x0x() : Vector3Int.zero)) < 1f)
                {
                    RemovedList.Add(l[i]);
                }
            }
            // Removal happens in a second pass so the index loop above never runs over a list that
            // is shrinking.
            for (int i = 0; i < RemovedList.Count; i++) 
            { 
                l.Remove(RemovedList[i]);
            }
            return RemovedList;
        }

        /// <summary>
        /// Uses the same match as RemoveListDataAtPos without the offset, but only returns the
        /// matches; l is not changed.
        /// </summary>
        private List<T> GetListDataAtPos<T>(Vector3Int Pos, List<T> l, Func<T, Vector3Int> PosOfItem)
        {
            List<T> RemovedList = new List<T>();
            for (int i = 0; i < l.Count; i++)
            {
                if (Vector3.Distance(PosOfItem(l[i]).x0z(), Pos.x0z() + Vector3Int.zero) < 1f)
                {
                    RemovedList.Add(l[i]);
                }
            }

            return RemovedList;
        }

        /// <summary>
        /// Re-picks the tile at pos from the candidates GetPossibleList gives, staying inside the
        /// cell's current tile group. The current tile and rotation are kept when still allowed;
        /// otherwise the first same-group candidate in list order with any allowed rotation
        /// replaces it.
        /// </summary>
        public void ReCollapse(Vector3Int pos, LORVIRA.LocationEnum dir = LORVIRA.LocationEnum.Unknown)
        {
            if (!IsPosInMap(pos)) 
            {
                return;
            }
            WFCTile assignedTile = this.GetTileByPos(pos);
            TileSaveData assignedData = GetTileDataByPos(pos);
            string tileGroup = assignedTile.TileGroup;
            var list = GetPossibleList(pos);
            // The candidate list is indexed by the current TileIndex. If the current rotation bit
            // is still allowed, every other mask is zeroed so only that tile and rotation survive;
            // for example RotationIndex 3 leaves mask 8 on the current tile.
            if ((list[assignedTile.TileIndex].ValidRotation & (1 << assignedData.RotationIndex)) != 0) 
            {
                foreach (var info in list)
                { 
                    info.ValidRotation = 0; 
                }
                list[assignedTile.TileIndex].ValidRotation = 1 << assignedData.RotationIndex;
            }
            {
                // If no candidate in the group has a nonzero mask, the loop ends without changing
                // the cell or hiding its grid marker.
                foreach (var item in list) 
                {
                    if (item.ValidRotation == 0 || item.Tile.TileGroup != tileGroup) 
                    {
                        continue;
                    }
                    // The editor grid marker of the cell is hidden before the replacement object
                    // is created.
                    GetEditorGridByPos(assignedData.Pos).SetActive(false);

                    WFCTile tile = item.Tile;
                    assignedData.TileID = tile.TileID;
                    assignedData.TileIndex = tile.TileIndex;
                    int rotIndex = 0;
                    // Finds the lowest set bit of the mask: for mask 12 (binary 1100), i runs 1
                    // and 2 without a hit, then 4 matches, so rotIndex is 2. The i > 0 test ends
                    // the loop if i shifts past the sign bit.
                    for (int i = 1; ((i & item.ValidRotation) == 0) && (i > 0); i <<= 1)
                    { 
                        rotIndex++;
                    }                    
                    assignedData.RotationIndex = rotIndex;

                    CreateGameObject(assignedData, true);
                    break;
                }
            }

        }

        // 타일 배치시! 사전에 해당 타일이 설치될 경우를 예측하여 반환한다.
        // 제안되는 타일에 따라서 다른 타일들의 값을 변화되기에 그 변화된 값을 이어서 채용한다.
        public bool ReCollapseSet(IList<Vector3Int> posList, out List<TileSaveData> collapsedList, bool updateTile = true)
        {
            // First phase: every position inside the map is gathered, and cells that are already
            // collapsed are reopened with a fresh candidate set.
            List<TileSaveData> dataList = new List<TileSaveData>();
            foreach (Vector3Int pos in posList) 
            { 
                if (IsPosInMap(pos)) 
                { 
                    TileSaveData data = GetTileDataByPos(pos);                     
                    string tileGroup = this.GetTileByPos(pos).TileGroup;
                    // Only collapsed cells are reset; a cell that isn't collapsed keeps the
                    // CollapseInfo it already has.
                    if (data.Collapsed)
                    {
                        if (data.CollapseInfo == null)
                        {
                            data.CollapseInfo = new TileCollapseInfo();
                            data.CollapseInfo.TilePossible = new Dictionary<string, WFCTileInfo>();
                        }

                        data.CollapseInfo.TileGroup = tileGroup;
                        data.CollapseInfo.Collapsed = false;
                        data.CollapseInfo.TilePossible.Clear();
                        
                        // A cell with TileAdditionID above 0 may keep only its current tile at its
                        // current rotation; any other cell may become any tile of its group at any
                        // of the four rotations (mask 15).
                        if(data.TileAdditionID > 0)
                        {
                            WFCTileInfo info = new WFCTileInfo();
                            info.Tile = this.GetTileByPos(pos);
                            info.ValidRotation = 1 << data.RotationIndex;
                            data.CollapseInfo.TilePossible.Add(info.Tile.TileID, info);
                        }
                        else
                        {
                            for (int i = 0; i < TileSet.TileCount; i++)
                            {
                                WFCTile tile = TileSet[i];
                                if (tile.TileGroup == tileGroup)
                                {
                                    WFCTileInfo info = new WFCTileInfo();
                                    info.Tile = tile;
                                    info.ValidRotation = 15;
                                    data.CollapseInfo.TilePossible.Add(info.Tile.TileID, info);
                                }
                            }
                        }
                    }
                    // Entropy is refreshed after filling, because it is both the sort key below
                    // and the value Collapse returns.
                    data.CollapseInfo.UpdateEntropy();
                    dataList.Add(data);
                } 
            }
            
            collapsedList = new List<TileSaveData> ();
            List<TileSaveData> removeList = new List<TileSaveData> ();

            bool hasError = false;
            int LoopIndex = 0;

            bool fixedRun = false;

            // Each pass sorts the open cells by entropy and runs Collapse on each. A result below
            // 1 means the cell has no candidate left and aborts the whole set, while exactly 1
            // means the cell is settled.
            while (dataList.Count > 0) 
            {
                LoopIndex++;
                fixedRun = false;

                // Ascending order, so the cells with the fewest candidates are collapsed first in
                // each pass.
                dataList.Sort(delegate (TileSaveData a, TileSaveData b)
                {
                    return a.CollapseInfo.Entropy.CompareTo(b.CollapseInfo.Entropy);
                });

                removeList.Clear ();

                DateTime startLoopCollapseTime = DateTime.Now;

                int collapseState = 0;
                foreach (TileSaveData data in dataList) 
                {
                    // collapseState is the entropy Collapse leaves on the cell.
                    collapseState = Collapse(data);
                    if (collapseState < 1)
                    {
                        hasError = true;
                        break;
                    }
                    if (collapseState == 1) 
                    {
                        fixedRun = true;
                        removeList.Add(data);
                    }
                }
                if (hasError)
                {
                    break;
                }

                DateTime loopCollapseCheckTime = DateTime.Now;
                if (DebugOutput)
                {
                    Debug.Log("Loop collapse time : " + (loopCollapseCheckTime - startLoopCollapseTime).Milliseconds.ToString() + " ms.");
                }

                // Settled cells are moved only after the foreach, because removing them inside it
                // would change dataList while it is being enumerated.
                foreach (TileSaveData data in removeList)
                {
                    collapsedList.Add(data);
                    dataList.Remove (data);
                }

                // 한파 루프를 돌면서 처리되지 못한 경우, 가장 적은 가능성이 있는 타일부터 처리한다.
                // !hasError && !fixedRun : 모두 엔트로피 1보다 컸음.
                if (!hasError && !fixedRun) 
                {
                    // No cell settled in this pass, so the lowest-entropy cell is forced; because
                    // the test is strict, a tie goes to the earliest cell in the sorted list.
                    // dataList can't be empty here, since nothing was removed in this pass and the
                    // loop condition held.
                    int tempE = int.MaxValue;
                    TileSaveData tempData = dataList[0];

                    foreach (TileSaveData data in dataList)
                    {
                        if (data.CollapseInfo.Entropy < tempE)
                        {
                            tempE = data.CollapseInfo.Entropy;
                            tempData = data;
                        }
                    }
                    collapsedList.Add(tempData);
                    dataList.Remove(tempData);

                    {
                        // The cell's current TileID and rotation are preferred: with RotationIndex
                        // 1 and mask 6 (binary 0110), bit 2 is set, so the candidate set becomes
                        // only that tile with mask 2.
                        WFCTileInfo info = tempData.CollapseInfo.TilePossible[tempData.TileID];
                        if ((info.ValidRotation & (1 << tempData.RotationIndex)) > 0)
                        {
                            tempData.CollapseInfo.TilePossible.Clear();
                            info.ValidRotation = 1 << tempData.RotationIndex;
                            tempData.CollapseInfo.TilePossible.Add(info.Tile.TileID, info);
                            tempData.CollapseInfo.UpdateEntropy();
                        }
                        else 
                        {
                            // Otherwise the candidate with the highest Tile.Priority among those
                            // with a nonzero mask wins, and a tie keeps the first in dictionary
                            // order. Its mask is kept whole, so several rotations may remain, and
                            // the lowest of them is applied later.
                            WFCTileInfo selectedInfo = null;
                            int maxPriority = int.MinValue;
                            foreach (var item in tempData.CollapseInfo.TilePossible)
                            {
                                if (item.Value.ValidRotation == 0)
                                {
                                    continue;
                                }
                                if (item.Value.Tile.Priority > maxPriority) 
                                {
                                    maxPriority = item.Value.Tile.Priority;
                                    selectedInfo = item.Value;
                                }
                            }
                            tempData.CollapseInfo.TilePossible.Clear();
                            tempData.CollapseInfo.TilePossible.Add(selectedInfo.Tile.TileID, selectedInfo);
                            tempData.CollapseInfo.UpdateEntropy();
                        }
                    }
                }

            }

            // On failure the loop stopped at once, so dataList may still hold cells that were
            // never collapsed in this call.
            if (hasError)
            {
                Debug.LogError("Collapse Failed.");

                // On failure every re-opened tile is marked collapsed again, so they keep their
                // previous TileID and rotation and are not left open.
                foreach (TileSaveData data in dataList) 
                {
                    data.CollapseInfo.Collapsed = true;
                }
                foreach (TileSaveData data in collapsedList) 
                {
                    data.CollapseInfo.Collapsed = true;
                }
            }

            if(!hasError)
            {
                // Success path: every settled cell is marked collapsed. With updateTile true, the
                // first candidate with a positive mask is applied at its lowest allowed rotation,
                // its object is rebuilt, and its position is passed to ProcessReplacedTile. With
                // updateTile false, ProcessReplacedTile receives an empty list.
                List<Vector3Int> modifiedPosList = new List<Vector3Int>();

                foreach (TileSaveData data in collapsedList) 
                {
                    data.CollapseInfo.Collapsed = true;

                    if (updateTile) 
                    {
                        // If more than one candidate remains, dictionary enumeration order decides
                        // which tile is applied.
                        foreach (var item in data.CollapseInfo.TilePossible.Values) 
                        {
                            if (item.ValidRotation <= 0)
                            {
                                continue;
                            }
                            GetEditorGridByPos(data.Pos).SetActive(false);
                            WFCTile tile = item.Tile;
                            data.TileID = tile.TileID;
                            data.TileIndex = tile.TileIndex;
                            int rotIndex = 0;
                            for (int i = 1; ((i & item.ValidRotation) == 0) && (i > 0); i <<= 1)
                            { 
                                rotIndex++;
                            }
                            data.RotationIndex = rotIndex;

                            CreateGameObject(data,true);
                            modifiedPosList.Add(data.Pos);
                            break;
                        }
                    }
                }
                ProcessReplacedTile(modifiedPosList);
            }

            // collapsedList is filled on both paths; the return value alone tells whether the new
            // tiles were applied.
            return !hasError;
        }

        /// <summary>
        /// Runs when the local navmesh update message arrives and refreshes the waypoint
        /// visualizers when a callback is registered; both arguments are ignored.
        /// </summary>
        [OnMessage("WM.UPDATE.LOCALNAVMESH.COMPLETE")]
        void OnUpdateRoute(object w, object l)
        { 
            MapEditWaypointVisualizer.ActionOnUpdateVisualizer?.Invoke();
        }

        // 속성값에 의한 봉인 해제까지만 처리한다.
        // 하나씩 순서대로!
        public int Collapse(TileSaveData tileData) 
        {
            // A null cell returns 0, which ReCollapseSet treats as a failed collapse.
            if (tileData == null)
            {
                return 0;
            }
            // Intersects the cell's candidates with those GetPossibleList gives for its position,
            // matched by TileID, and returns the new entropy. Candidates missing from that list
            // keep their old mask.
            var list = this.GetPossibleList(tileData.Pos);
            CombinePossibilityUnsort(ref tileData.CollapseInfo.TilePossible, list);
            tileData.CollapseInfo.UpdateEntropy();

            return tileData.CollapseInfo.Entropy;
        }

        /// <summary>
        /// Merges two lists by position, so NewList must be at least as long as BaseList and hold
        /// the same tiles in the same order. A null or empty BaseList is simply replaced by the
        /// NewList reference. Example: normalized base mask 1011 AND new mask 0110 leaves 0010.
        /// Priorities for each of the four rotations are summed.
        /// </summary>
        public void CombinePossibility(ref List<WFCTileInfo> BaseList, List<WFCTileInfo> NewList)
        {
            if (BaseList == null)
            {
                BaseList = NewList;
                return;
            }
            if (BaseList.Count == 0)
            {
                BaseList = NewList;
                return;
            }
            int n = BaseList.Count;

            for (int i = 0; i < n; i++)
            {                
                BaseList[i].ValidRotation = BaseList[i].Tile.NormalizeValidRotation(BaseList[i].ValidRotation) & NewList[i].ValidRotation;
                for (int p = 0; p < 4; p++) 
                {
                    BaseList[i].TilePriority[p] += NewList[i].TilePriority[p];
                }
            }
        }


        /// <summary>
        /// Narrows each BaseList entry to the rotations that at least one of the neighbour's
        /// candidates allows from Direction. If CacheClearFlag is set, the first call overwrites
        /// the entries instead of intersecting, then clears the flag.
        /// </summary>
        public void CombinePossibleAdjacency(ref TileInfoCacheData BaseList, IEnumerable<WFCTileInfo> PossibleList, LORVIRA.LocationEnum Direction, TileSaveData preferredTile = null)
        {
            if (BaseList.CacheClearFlag)
            {
                OverwritePossibleAdjacency(BaseList.ListTileInfo, PossibleList, LORVIRA.Utility.OppositeLocation(Direction));
                BaseList.CacheClearFlag = false;
                return;
            }

            string preferredID = "";
            int preferredRot = -1;
            if (preferredTile != null)
            {
                preferredID = preferredTile.TileID;
            }

            // The combine and priority caches are fields reused across calls and grown on demand,
            // so each call first zeroes the combine values left over from the previous call.
            if (AdjacencyCombineCache == null)
            {
                AdjacencyCombineCache = new List<int>();
            }
            if (AdjacencyPriorityCache == null)
            {
                AdjacencyPriorityCache = new List<int[]>();
            }
            for (int i = 0; i < AdjacencyCombineCache.Count; i++)
            {
                AdjacencyCombineCache[i] = 0;
            }
            for (int i = 0; i < AdjacencyPriorityCache.Count; i++)
            {
                AdjacencyPriorityCache[0][0] = 0;
                AdjacencyPriorityCache[0][1] = 0;
                AdjacencyPriorityCache[0][2] = 0;
                AdjacencyPriorityCache[0][3] = 0;
            }

            int valueShift = 0;
            int tValue = 0;

            // Candidates with an empty mask add nothing. For each remaining candidate and each of
            // its four rotations, the adjacency list toward the opposite side is taken with that
            // side turned back by rot, and what it allows is ORed into the cache.
            foreach (WFCTileInfo info in PossibleList)
            {
                if (info.ValidRotation == 0)
                {
                    continue;
                }

                for (int rot = 0; rot < 4; rot++)
                {
                    var adjList = info.Tile.ValidAdjacencyList(LORVIRA.Utility.RotateLocationEnumArroundAxisY(LORVIRA.Utility.OppositeLocation(Direction), -rot));
                    int length = adjList.Count;
                    for (int i = 0; i < length; i++)
                    {
                        if (AdjacencyCombineCache.Count < (i + 1))
                        {
                            AdjacencyCombineCache.Add(0);
                        }
                        if (AdjacencyPriorityCache.Count < (i + 1))
                        {
                            AdjacencyPriorityCache.Add(new int[4]);
                        }
                        // Vertical neighbours accept a rotation whose normalized bit overlaps the
                        // normalized candidate mask, so rotations a tile treats as equal count
                        // together, and they normalize with the BaseList tile. Horizontal
                        // neighbours need the exact rot bit and normalize with the adjacency
                        // entry's tile.
                        if ((Direction == LORVIRA.LocationEnum.Top) || (Direction == LORVIRA.LocationEnum.Bottom)) 
                        {
                            if ((info.Tile.NormalizeValidRotation(1 << rot) & info.Tile.NormalizeValidRotation(info.ValidRotation)) == 0)
                            {
                                continue;
                            }
                            valueShift = adjList[i].ValidRotation;
                            valueShift <<= rot;
                            // Rotates a four-bit mask left by rot with wrap-around: mask 1001 with
                            // rot 2 becomes 100100, the low nibble 0100 plus the high part 0010
                            // gives 0110. Since the mask has four bits and rot is at most 3,
                            // nothing reaches past bit 7.
                            valueShift = (valueShift & 0xF) + ((valueShift & 0xF0) >> 4);
                            tValue = BaseList[i].Tile.NormalizeValidRotation(valueShift);
                            AdjacencyCombineCache[i] |= tValue;
                            if ((info.Tile.TileID == preferredID) && (rot == preferredRot))
                            {

                                for (int p = 0; p < 4; p++)
                                {
                                    if ((tValue & (1 << p)) > 0)
                                    {
                                        AdjacencyPriorityCache[i][p] = 1;
                                    }
                                }
                            }
                        }
                        else 
                        {
                            if ((1 << rot & info.ValidRotation) == 0)
                            {
                                continue;
                            }
                            valueShift = adjList[i].ValidRotation;
                            valueShift <<= rot;
                            valueShift = (valueShift & 0xF) + ((valueShift & 0xF0) >> 4);
                            tValue = adjList[i].Tile.NormalizeValidRotation(valueShift);
                            AdjacencyCombineCache[i] |= tValue;
                            if ((info.Tile.TileID == preferredID) && (rot == preferredRot)) 
                            { 
                                for (int p = 0; p < 4; p++)
                                {
                                    if ((tValue & (1 << p)) > 0)
                                    {
                                        AdjacencyPriorityCache[i][p] = 1;
                                    }
                                }
                            }
                        }

                        
                    }
                }
            }

            // Entry i of the cache is matched with BaseList[i], so adjacency lists and BaseList
            // must share one tile order. Example: a full base mask 1111 AND a union of 0101 leaves
            // 0101, and a union of 0 removes the candidate.
            for (int i = 0; i < AdjacencyCombineCache.Count; i++)
            {
                AdjacencyCombineCache[i] = BaseList[i].Tile.NormalizeValidRotation(AdjacencyCombineCache[i]);
                BaseList[i].ValidRotation = BaseList[i].Tile.NormalizeValidRotation(BaseList[i].ValidRotation) & AdjacencyCombineCache[i];
                
                for (int p = 0; p < 4 ; p++) 
                {
                    BaseList[i].TilePriority[p] += AdjacencyPriorityCache[i][p];
                }
            }
        }



        /// <summary>
        /// Same narrowing for the neighbour found from pos and Direction. An open neighbour goes
        /// through the candidate-set overload; a collapsed one constrains BaseList only through its
        /// fixed tile and rotation.
        /// </summary>
        public void CombinePossibleAdjacency(ref TileInfoCacheData BaseList, Vector3Int pos, LORVIRA.LocationEnum Direction)
        {
            if (BaseList.CacheClearFlag)
            {
                OverwritePossibleAdjacency(BaseList.ListTileInfo, GetTileDataByPos(pos, Direction), LORVIRA.Utility.OppositeLocation(Direction));
                BaseList.CacheClearFlag = false;
                return;
            }
            TileSaveData data = GetTileDataByPos(pos, Direction);
            if (!data.Collapsed) 
            {
                CombinePossibleAdjacency(ref BaseList, data.CollapseInfo.TilePossible.Values, Direction);
                return;
            }
            
            // The tile set is looked up by the neighbour's string TileID.
            WFCTile tile = TileSet[data.TileID];
            
            var adjList = tile.ValidAdjacencyList(LORVIRA.Utility.RotateLocationEnumArroundAxisY(LORVIRA.Utility.OppositeLocation(Direction), -data.RotationIndex));
            int length = adjList.Count;
            int valueShift = 0;
            int tValue = 0;
            for (int i = 0; i < length; i++)
            {
                // Vertical neighbours OR together the masks for every rotation their tile treats
                // as equal to the neighbour's current rotation.
                if ((Direction == LORVIRA.LocationEnum.Top) || (Direction == LORVIRA.LocationEnum.Bottom))
                {
                    tValue = 0;
                    for (int rot = 0; rot < 4; rot++)
                    {
                        valueShift = adjList[i].ValidRotation;
                        valueShift <<= rot;
                        valueShift = (valueShift & 0xF) + ((valueShift & 0xF0) >> 4);
                        if ((tile.NormalizeValidRotation(1 << rot) & tile.NormalizeValidRotation(1 << data.RotationIndex)) == 0)
                        {
                            continue;
                        }
                        if (data.Pos.y < 0) // 아래층의 빈 칸과 접하는 예비 타일들은 회전에 자유롭다.
                        {
                            valueShift = 0xF;
                        }
                        tValue |= BaseList[i].Tile.NormalizeValidRotation(valueShift);
                    }
                }
                else
                {
                    // Horizontal neighbours use their single rotation: adjacency mask 0001 with
                    // RotationIndex 3 becomes 1000.
                    valueShift = adjList[i].ValidRotation;
                    valueShift <<= data.RotationIndex;
                    valueShift = (valueShift & 0xF) + ((valueShift & 0xF0) >> 4);
                    tValue = adjList[i].Tile.NormalizeValidRotation(valueShift);
                }

                BaseList[i].ValidRotation = BaseList[i].Tile.NormalizeValidRotation(BaseList[i].ValidRotation) & tValue;
            }
        }

        /// <summary>
        /// Matches entries by Tile reference, so order doesn't matter, at the cost of a Find for
        /// each base entry. Base entries with no counterpart get mask 0, entries only in NewList
        /// are ignored, and a null BaseList is replaced by NewList.
        /// </summary>
        public void CombinePossibilityUnsort(ref List<WFCTileInfo> BaseList, List<WFCTileInfo> NewList)
        {
            if (BaseList == null)
            {
                BaseList = NewList;
                return;
            }

            int n = BaseList.Count; // BaseList는 고정되어 있는 리스트

            for (int i = 0; i < n; i++)
            {
                WFCTileInfo baseInfo = BaseList[i];
                WFCTileInfo found = NewList.Find(item => item.Tile == baseInfo.Tile);
                if (found != null)
                {
                    baseInfo.ValidRotation = BaseList[i].Tile.NormalizeValidRotation(baseInfo.ValidRotation) & found.ValidRotation;
                }
                else 
                {
                    baseInfo.ValidRotation = 0;
                }
            }
        }

        /// <summary>
        /// The dictionary form matches by TileID and, unlike the list form, leaves base entries
        /// with no counterpart unchanged. With a null BaseList it builds a dictionary holding
        /// NewList's own info objects, and a repeated TileID in NewList makes Dictionary.Add throw.
        /// </summary>
        public void CombinePossibilityUnsort(ref Dictionary<string, WFCTileInfo> BaseList, List<WFCTileInfo> NewList)
        {
            if (BaseList == null)
            {
                BaseList = new Dictionary<string, WFCTileInfo>();
                foreach (WFCTileInfo info in NewList) 
                { 
                    BaseList.Add(info.Tile.TileID, info);
                }
                return;
            }

            WFCTileInfo temp;
            foreach (WFCTileInfo info in NewList) 
            {
                if (BaseList.TryGetValue(info.Tile.TileID, out temp)) 
                {
                    temp.ValidRotation = temp.Tile.NormalizeValidRotation(temp.ValidRotation) & info.ValidRotation;
                }
            }
        }


        public void SetSpawnPoint(Vector3Int Pos, bool recStep = true)
        {
            var mapData = CurrentMapData;
            if (mapData == null) 
            {
                return;
            }
            // The record is made before the assignment, so it holds the previous spawn point next
            // to the new one.
            MapEditOperationRecord record = null;
            if (recStep)
            {
                record = new MapEditOperationRecord(EnumMapEditOperationType.EditSpawnPoint, mapData.SpawnPoint, Pos);
                AddRecord(record);
            }
            mapData.SpawnPoint = Pos;

            AdjustSpawnPointHeight();
        }

        /// <summary>
        /// Casts a ray straight down from above the map at grid height times (floor count + 4); for
        /// example 3 floors with grid height 2 start at 14. The spawn y becomes the grid row of the
        /// hit collider's transform position, not of the hit point. When nothing is hit, y stays
        /// unchanged, and the cursor marker is moved either way.
        /// </summary>
        public void AdjustSpawnPointHeight()
        {
            Vector3 pos = GameUtility.GridIndex2PositionV3(CurrentMapData.SpawnPoint);
            pos.y = GameUtility.GridSize.y * (CurrentMapData.FloorData.Count + 4);
            if (Physics.Raycast(new Ray(pos, Vector3.down), out RaycastHit hit, Mathf.Infinity, LayerMask.GetMask("Assist", "Ground", "TransparentFX")))
            {
                Vector3 hitPos = hit.collider.transform.position;
                CurrentMapData.SpawnPoint.y = GameUtility.Position2GridIndexV3(hitPos).y;
            }
            if (CursorPlayerBasePos != null)
            {
                CursorPlayerBasePos.transform.position = GameUtility.GridIndex2PositionV3(CurrentMapData.SpawnPoint);
            }
        }

        public void AddTroopSpawnConfig(WFCTroopSpawnConfig conf, bool recordStep = true)
        {
            if (CurrentMapData == null) 
            {
                return;
            }
            // Markers are matched by GridPosition, so adding through this method keeps one marker
            // for each grid position.
            WFCTroopSpawnConfig prev = CurrentMapData.ListTroopSpawn.Find(i => i.GridPosition == conf.GridPosition);

            //이미 존재하는 마커. 덮어쓴다.
            if (prev != null)
            {
                // Overwrite: the list slot is replaced in place, and the existing marker object is
                // reused and re-keyed in DictTroopMark from prev to conf. This needs DictTroopMark
                // to hold prev.
                Share<Mivador.MessageCenter>.shared.SendMessage("WM_TROOP_ADD_REMOVE", prev, conf);
                CurrentMapData.ListTroopSpawn[CurrentMapData.ListTroopSpawn.IndexOf(prev)] = conf;
                var go = DictTroopMark[prev];
                var script = go.GetComponent<MapEditTroopSpawnMarkController>();
                go.GetComponent<MapEditTileItem>().SpawnPos = conf.SpawnPos;
                script?.SetSpawnMark(conf);
                DictTroopMark.Remove(prev);
                DictTroopMark.Add(conf, go);
            }
            else
            {
                Share<Mivador.MessageCenter>.shared.SendMessage("WM_TROOP_ADD_REMOVE", null, conf); // (null, conf)의 조합은 추가만 해당됨.
                // A new marker goes under the troop container when a current
                // MapEditVisualizerContainer exists and at scene root otherwise, placed at
                // SpawnPos plus MapOffset and tagged through an added MapEditTileItem.
                Transform transParent = null;
                if (CurrentBaseT<MapEditVisualizerContainer>.current != null) 
                {
                    transParent = CurrentBaseT<MapEditVisualizerContainer>.current.GetContainer(MapEditVisualizerContainer.EnumVisualizer.Troop);
                }
                GameObject goMark = Instantiate(PrefabTroopMark, transParent);
                goMark.SetActive(true);
                goMark.transform.position = conf.SpawnPos + MapOffset;

                var script = goMark.GetComponent<MapEditTroopSpawnMarkController>();

                var piece = goMark.AddComponent<MapEditTileItem>();
                piece.isTroop = true;
                piece.SpawnPos = conf.SpawnPos;
                script?.SetSpawnMark(conf);
                CurrentMapData.ListTroopSpawn.Add(conf);
                DictTroopMark.Add(conf, goMark);
            }
            if (prev == null)
            {
                Share<Mivador.MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "New Troop placed at " + conf.GridPosition.ToString());
            }
            else
            {
                Share<Mivador.MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop Data updated at " + conf.GridPosition.ToString());
            }
            if (recordStep) 
            {
                // prev is null for a fresh add, so the record reads (null, conf) on add and (prev,
                // conf) on overwrite.
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditTroop, prev, conf);
                AddRecord(record);
            }            
        }

        public void RemoveTroopSpawnConfig(WFCTroopSpawnConfig conf, bool recordStep = true) 
        {
            // The record is (conf, null), the same shape an add uses in reverse.
            _RemoveTroopSpawnConfig(conf);
            Share<Mivador.MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Troop removed at " + conf.GridPosition.ToString());

            if (recordStep)
            {
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditTroop, conf, null);
                AddRecord(record);
            }
        }

        public void MoveTroopSpawnConfig(WFCTroopSpawnConfig oldConf, WFCTroopSpawnConfig newConf, bool recordStep = true)
        {
            // The add runs with recording off, so the move leaves one (old, new) record instead of
            // three; the add's popup and messages still fire.
            _RemoveTroopSpawnConfig(oldConf);
            AddTroopSpawnConfig(newConf, false);
            if (recordStep)
            {
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditTroop, oldConf, newConf);
                AddRecord(record);
            }
        }

        /// <summary>
        /// oldConf is not used: the entry to replace is found by newConf.GridPosition, so a changed
        /// position adds a new marker rather than replacing the old one.
        /// </summary>
        public void UpdateTroopSpawnConfig(WFCTroopSpawnConfig oldConf, WFCTroopSpawnConfig newConf, bool recordStep = true)
        {
            AddTroopSpawnConfig(newConf, recordStep);
        }

        [OnMessage("WM_MAP_EDIT_TROOP_STAT_UPDATE")]
        public void RefreshAllMarks(object w = null, object l = null)
        {
            if (DictTroopMark == null)
            {
                return;
            }
            foreach (KeyValuePair<WFCTroopSpawnConfig, GameObject> item in DictTroopMark)
            {
                MapEditTroopSpawnMarkController script = item.Value.GetComponent<MapEditTroopSpawnMarkController>();
                if (script != null)
                {
                    script.SetSpawnMark(item.Key);
                }
            }
        }

        public void RefreshMarks(IList<WFCTroopSpawnConfig> targetConfig)
        {
            foreach (var conf in targetConfig)
            {
                RefreshMark(conf);
            }
        }

        public void RefreshMark(WFCTroopSpawnConfig conf)
        {
            // A config with no marker is ignored.
            if (DictTroopMark.TryGetValue(conf, out GameObject mark))
            {
                var script = mark.GetComponent<MapEditTroopSpawnMarkController>();
                if (script != null)
                {
                    script.SetSpawnMark(conf);
                }
            }
        }

        /// <summary>
        /// Deletes from the local save manager in local-unit mode and from the map's list
        /// otherwise; the troop list is refreshed either way, and the deletion result is returned.
        /// </summary>
        private bool _RemoveCustomUnit(CustomUnitData data)
        {
            bool response = false;

            if (UsingLocalUnitList)
            {
                response = Singleton<MapEditSaveDataMgr>.shared.DeleteUnitData(data);
            }
            else
            {
                response = CurrentMapData.ListCustomizedUnit.Remove(data);                
            }
            RefreshTroopList();
            return response;
        }

        public void UpdateCustomUnit(CustomUnitData oldData, CustomUnitData newData, bool recordStep = true)
        {
            // A null newData means deletion. In local mode newData is saved and oldData is not
            // used; in map mode oldData is found with == and replaced in place, or newData is
            // appended when no match exists. The update message is sent in every case.
            if (newData == null)
            {
                _RemoveCustomUnit(oldData);
            }
            else
            {
                int index = -1;
                if (UsingLocalUnitList)
                {
                    Singleton<MapEditSaveDataMgr>.shared.SaveUnitData(newData);
                }
                else
                {
                    index = CurrentMapData.ListCustomizedUnit.FindIndex(i => i == oldData);
                    if (index >= 0)
                    {
                        CurrentMapData.ListCustomizedUnit[index] = newData;
                    }
                    else
                    {
                        CurrentMapData.ListCustomizedUnit.Add(newData);
                    }
                }                
                RefreshTroopList(newData);
            }
            Share<Mivador.MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CUSTOM_UNIT_UPDATE");
        }
        #endregion

    }
}
