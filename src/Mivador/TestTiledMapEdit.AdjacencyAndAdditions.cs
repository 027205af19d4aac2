/*
 * Edits the tile map's wave-function-collapse state when waypoints, custom AI entries and
 * multi-cell additions are added or removed. Adjacency queries turn each tile's ValidAdjacencyList
 * into 4-bit rotation masks, merge candidates across neighbours, and filter them by tile group to
 * find what may go in a cell. Placing or removing an addition first stages a single forced
 * possibility in each covered cell's CollapseInfo, then re-collapses those cells and their
 * neighbours through ReCollapseSet. Only when that succeeds and modify is set are records written,
 * game objects created or destroyed, and map-change messages sent. The staged CollapseInfo is
 * cleared again afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LORVIRA;
using UnityEngine;
using Rewired;
using UnityEngine.SceneManagement;
using Cinemachine;
using Newtonsoft.Json;
using Debug = UnityEngine.Debug;
using Mivador.Campaign;

namespace Mivador
{
    public partial class TestTiledMapEdit : MonoBehaviour
    {
        /// <summary>
        /// Replaces the waypoint stored under oldData.ID with newData, keyed by newData.ID. Passing
        /// null for either side turns the call into a pure add or a pure delete.
        /// </summary>
        public void UpdateWaypointData(CustomWaypointRouteData oldData, CustomWaypointRouteData newData, bool recordStep = true)
        {
            if(oldData != null)
            {
                // The out argument overwrites oldData with the instance actually held in the
                // dictionary, so the undo record snapshots the stored object rather than the
                // caller's copy.
                if(CurrentMapData.DictWaypoints.Dict.TryGetValue(oldData.ID, out oldData))                
                {
                    CurrentMapData.DictWaypoints.Dict.Remove(oldData.ID);
                }
                else
                {
                    // The ID was not in the dictionary, so there is nothing to undo on the old
                    // side.
                    oldData = null;
                }
            }
            if(newData != null)
            {
                CurrentMapData.DictWaypoints.Dict[newData.ID] = newData;
                if(newData.UIItem != null)
                {
                    // Points the UI item back at the data now held in the dictionary.
                    newData.UIItem.Data = newData;
                }
            }
            if(recordStep)
            {
                if(oldData != null)
                {
                    // Duplicates are stored in the record so later edits to the live objects
                    // cannot change what undo restores.
                    oldData = oldData.Duplicate();
                }
                if(newData != null)
                {
                    newData = newData.Duplicate();
                }
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditWaypoint, oldData, newData);
                AddRecord(record);
            }
            else
            {
                // Without a recorded step the visualizer is re-initialised directly from the new
                // data.
                newData.Visualizer.Init(this, newData);
            }
        }
        /// <summary>
        /// Same remove-then-insert pattern as UpdateWaypointData, but keyed by AIID in DictAIData.
        /// </summary>
        public void UpdateCustomAIData(MapEditTroopAISaveData oldData, MapEditTroopAISaveData newData, bool recordStep = true)
        {
            if(oldData != null)
            {
                // As with waypoints, the out argument swaps in the stored instance so it is
                // removed and snapshotted.
                if(CurrentMapData.DictAIData.Dict.TryGetValue(oldData.AIID, out oldData))
                {
                    CurrentMapData.DictAIData.Dict.Remove(oldData.AIID);
                }
                else
                {
                    oldData = null;
                }
            }
            if(newData != null)
            {
                CurrentMapData.DictAIData.Dict[newData.AIID] = newData;
            }
            // Returns early when the old ID was not found and no new data was given, because
            // nothing changed.
            if(oldData == null && newData == null)
            {
                return;
            }
            if(recordStep)
            {
                if(oldData != null)
                {
                    // Snapshots are taken after the dictionary update, so newData's duplicate
                    // reflects exactly what was stored.
                    oldData = oldData.Duplicate();
                }
                if(newData != null)
                {
                    newData = newData.Duplicate();
                }
                // The record pairs the before and after snapshots under EditCustomAI.
                MapEditOperationRecord record = new MapEditOperationRecord(EnumMapEditOperationType.EditCustomAI, oldData, newData);
            }
        }
        /// <summary>
        /// If the editor is already initialised, it only hides the editor objects through the
        /// message centre; otherwise it loads save data from the WFC data, passing false.
        /// </summary>
        public void LoadPlayableLevel()
        {
            if(Initialized)
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS", false);
            }
            else
            {
                LoadSaveDataFromWFCData(false);
            }
        }
        /// <summary>
        /// Message handler. w may be a bool or the strings "true"/"false", and any other value
        /// leaves the grid visible.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_TOGGLE_EDITOR_OBJECTS")]
        public void ToggleEditorObjectActive(object w, object l)
        {
            bool toggle = true;
            try
            {
                // A failed cast, including a null w, is swallowed and toggle stays at its default
                // of true.
                toggle = (bool)w;
            }
            catch (Exception e)
            {
            }
            // The string check runs after the bool cast, so "false" as text still hides the grid
            // even though the cast threw.
            string flag = w as string;
            if(!String.IsNullOrEmpty(flag))
            {
                if(flag == "true")
                {
                    toggle = true;
                }
                else if(flag == "false")
                {
                    toggle = false;
                }
            }
            EditorGridContainer?.SetActive(toggle);
        }
        /// <summary>
        /// Builds the union of every neighbour tile allowed on side Direction of any tile in
        /// PossibleList, trying each tile in all four rotations. The result is a fresh list of
        /// clones whose ValidRotation is a 4-bit mask, where bit r means rotation r is allowed.
        /// </summary>
        public List<WFCTileInfo> GetPossibleAdjacency(IEnumerable<WFCTileInfo> PossibleList, LocationEnum Direction, TileSaveData PreferredTile = null)
        {
            // The defaults never match, because preferredRotation -1 cannot equal a loop rotation
            // of 0 to 3, so priorities are only set when PreferredTile is given.
            string preferID = "";
            int preferredRotation = -1;
            if(PreferredTile != null)
            {
                preferID = PreferredTile.TileID;
                preferredRotation = PreferredTile.RotationIndex;
            }
            List<WFCTileInfo> adjacencyList = new List<WFCTileInfo>();
            foreach(WFCTileInfo tileInfo in PossibleList)
            {   
                for(int rotation = 0; rotation < 4; ++rotation)
                {
                    // Turning Direction back by -rotation gives the side in the tile's unrotated
                    // frame, where its adjacency table is defined.
                    IList<WFCTileInfo>  validAdjacency = tileInfo.Tile.ValidAdjacencyList(Utility.RotateLocationEnumArroundAxisY(Direction, -rotation));
                    int count = validAdjacency.Count;
                    for(int i = 0; i < count; ++i)
                    {
                        // Entries are merged by index i, not by tile ID: position i of every
                        // ValidAdjacencyList result is folded into the same output entry, which is
                        // created with an empty mask the first time that index appears.
                        if(adjacencyList.Count < (i + 1))
                        {
                            adjacencyList.Add(validAdjacency[i].CloneTileInfo());
                            adjacencyList[i].ValidRotation = 0;
                        }
                        // For vertical neighbours, the source tile's rotation is compared after
                        // NormalizeValidRotation on both sides rather than as a raw bit.
                        if(Direction == LocationEnum.Top || Direction == LocationEnum.Bottom)
                        {
                            if((tileInfo.Tile.NormalizeValidRotation(1 << rotation) & tileInfo.Tile.NormalizeValidRotation(tileInfo.ValidRotation)) != 0)
                            {
                                int validRotation = validAdjacency[i].ValidRotation;
                                validRotation <<= rotation;
                                // Rotates the 4-bit mask left by rotation with wrap-around. For
                                // example, 0b1001 shifted by 1 is 0b10010; the low nibble 0b0010
                                // plus the high nibble 0b0001 gives 0b0011. Because the input fits
                                // in 4 bits and the shift is at most 3, the two nibbles never
                                // overlap, so + acts as |.
                                validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);
                                int normalizedValidRotation = adjacencyList[i].Tile.NormalizeValidRotation(validRotation);
                                adjacencyList[i].ValidRotation |= normalizedValidRotation;
                                // When this source tile and rotation match the preferred tile,
                                // every rotation it permits for the neighbour gets TilePriority 1.
                                if(tileInfo.Tile.TileID == preferID && rotation == preferredRotation)
                                {
                                    for(int k = 0; k < 4; ++k)
                                    {
                                        if((normalizedValidRotation & (1 << k)) > 0)
                                        {
                                            adjacencyList[i].TilePriority[k] = 1;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For horizontal sides, only rotations set in the source tile's own
                            // ValidRotation mask contribute.
                            if(((1 << rotation) & tileInfo.ValidRotation) != 0)
                            {
                                int validRotation = validAdjacency[i].ValidRotation;
                                validRotation <<= rotation;
                                validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);
                                int normalizedValidRotation = validAdjacency[i].Tile.NormalizeValidRotation(validRotation);
                                adjacencyList[i].ValidRotation |= normalizedValidRotation;
                                if(tileInfo.Tile.TileID == preferID && rotation == preferredRotation)
                                {
                                    for(int k = 0; k < 4; ++k)
                                    {
                                        if((normalizedValidRotation & (1 << k)) > 0)
                                        {
                                            adjacencyList[i].TilePriority[k] = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            foreach(WFCTileInfo tileInfo in adjacencyList)
            {
                // A final normalisation pass over the merged masks, since the ORs above can
                // combine bits from several source rotations.
                tileInfo.ValidRotation = tileInfo.Tile.NormalizeValidRotation(tileInfo.ValidRotation);
            }
            return adjacencyList;
        }
        /// <summary>
        /// Single-cell version. An uncollapsed cell delegates to the list form using its remaining
        /// possibilities. A collapsed cell uses only its fixed tile and RotationIndex. Returns null
        /// before initialisation.
        /// </summary>
        public List<WFCTileInfo> GetPossibleAdjacency(TileSaveData TileData, LocationEnum Direction)
        {
            if(!Initialized)
            {
                return null;
            }
            List<WFCTileInfo> adjacencyList = new List<WFCTileInfo>();
            //Calculate possible
            if(!TileData.Collapsed)
            {
                return GetPossibleAdjacency(TileData.CollapseInfo.TilePossible.Values, Direction);
            }
            else
            {
                WFCTile tile = TileSet[TileData.TileID];
                IList<WFCTileInfo>  validAdjacency = tile.ValidAdjacencyList(Utility.RotateLocationEnumArroundAxisY(Direction, -TileData.RotationIndex));
                int count = validAdjacency.Count;
                for(int i = 0; i < count; ++i)
                {
                    adjacencyList.Add(validAdjacency[i].CloneTileInfo());
                    //If it's top or bottom, ignore the rotation
                    if(Direction == LocationEnum.Top || Direction == LocationEnum.Bottom)
                    {
                        // Starts empty and ORs in each rotation that is equivalent to the tile's
                        // own under NormalizeValidRotation.
                        adjacencyList[i].ValidRotation = 0;

                        for(int rotation = 0; rotation < 4; ++rotation)
                        {
                            int validRotation = validAdjacency[i].ValidRotation;
                            validRotation <<= rotation;
                            validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);

                            if((tile.NormalizeValidRotation(1 << rotation) & tile.NormalizeValidRotation(1 << TileData.RotationIndex)) != 0)
                            {
                                if(TileData.Pos.y < 0)
                                {
                                    // For cells with Pos.y below zero, every matching rotation
                                    // contributes the full mask 0b1111, so the vertical
                                    // neighbour's rotation is unconstrained.
                                    validRotation = 0b1111;
                                }
                                adjacencyList[i].ValidRotation |= adjacencyList[i].Tile.NormalizeValidRotation(validRotation);
                            }
                        }
                    }
                    else
                    {
                        // Horizontal case: the neighbour mask is rotated by the placed tile's
                        // RotationIndex using the same nibble wrap as above, e.g. mask 0b0001 with
                        // RotationIndex 2 becomes 0b0100.
                        int validRotation = adjacencyList[i].ValidRotation;
                        validRotation <<= TileData.RotationIndex;
                        validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);
                        adjacencyList[i].ValidRotation = adjacencyList[i].Tile.NormalizeValidRotation(validRotation);
                    }
                }
            }
            return adjacencyList;
        }
        /// <summary>
        /// Same result as the collapsed-cell GetPossibleAdjacency, but written into targetList so
        /// existing WFCTileInfo objects are reused. Entries past the adjacency count are left as
        /// they were.
        /// </summary>
        public void OverwritePossibleAdjacency(List<WFCTileInfo> targetList, TileSaveData TileData, LocationEnum Direction)
        {
            if(!Initialized)
            {
                return;
            }
            if(!TileData.Collapsed)
            {
                OverwritePossibleAdjacency(targetList, TileData.CollapseInfo.TilePossible.Values, Direction);
                return;
            }
            WFCTile tile = TileSet[TileData.TileID];
            IList<WFCTileInfo>  validAdjacency = tile.ValidAdjacencyList(Utility.RotateLocationEnumArroundAxisY(Direction, -TileData.RotationIndex));
            int count = validAdjacency.Count;
            for(int i = 0; i < count; ++i)
            {
                if(targetList.Count < (i + 1))
                {
                    // The list grows only when it is shorter than the adjacency table. After that,
                    // CopyDataFrom refreshes each existing entry in place.
                    targetList.Add(validAdjacency[i].CloneTileInfo());
                }
                targetList[i].CopyDataFrom(validAdjacency[i]);
                //If it's top or bottom, ignore the rotation
                if(Direction == LocationEnum.Top || Direction == LocationEnum.Bottom)
                {
                    // The copied mask is discarded and rebuilt from the equivalent rotations,
                    // exactly as in the allocating version.
                    targetList[i].ValidRotation = 0;

                    for(int rotation = 0; rotation < 4; ++rotation)
                    {
                        int validRotation = validAdjacency[i].ValidRotation;
                        validRotation <<= rotation;
                        validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);

                        if((tile.NormalizeValidRotation(1 << rotation) & tile.NormalizeValidRotation(1 << TileData.RotationIndex)) != 0)
                        {
                            if(TileData.Pos.y < 0)
                            {
                                validRotation = 0b1111;
                            }
                            targetList[i].ValidRotation |= targetList[i].Tile.NormalizeValidRotation(validRotation);
                        }
                    }
                }
                else
                {
                    // Reads the mask that CopyDataFrom just wrote and rotates it by the placed
                    // tile's RotationIndex.
                    int validRotation = targetList[i].ValidRotation;
                    validRotation <<= TileData.RotationIndex;
                    validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);
                    targetList[i].ValidRotation = targetList[i].Tile.NormalizeValidRotation(validRotation);
                }
            }
        }
        /// <summary>
        /// In-place counterpart of the list form of GetPossibleAdjacency. All masks in targetList
        /// are zeroed first, then OR-merged by index from every tile and rotation in possibleList.
        /// </summary>
        public void OverwritePossibleAdjacency(List<WFCTileInfo> targetList, IEnumerable<WFCTileInfo> possibleList, LocationEnum Direction, TileSaveData preferredTile = null)
        {
            if(!Initialized)
            {
                return;
            }
            string preferID = "";
            int preferredRotation = -1;
            if(preferredTile != null)
            {
                preferID = preferredTile.TileID;
                preferredRotation = preferredTile.RotationIndex;
            }
            foreach(WFCTileInfo tileInfo in targetList)
            {
                // Resetting every mask before the merge stops bits from a previous call from
                // surviving into this one.
                tileInfo.ValidRotation = 0;
            }
            foreach(WFCTileInfo tileInfo in possibleList)
            {   
                for(int rotation = 0; rotation < 4; ++rotation)
                {
                    IList<WFCTileInfo>  validAdjacency = tileInfo.Tile.ValidAdjacencyList(Utility.RotateLocationEnumArroundAxisY(Direction, -rotation));
                    int count = validAdjacency.Count;
                    for(int i = 0; i < count; ++i)
                    {
                        if(targetList.Count < (i + 1))
                        {
                            targetList.Add(validAdjacency[i].CloneTileInfo());
                            // Newly appended entries start with no rotations so only the ORs below
                            // can enable them.
                            targetList[i].ValidRotation = 0;
                        }
                        if(Direction == LocationEnum.Top || Direction == LocationEnum.Bottom)
                        {
                            if((tileInfo.Tile.NormalizeValidRotation(1 << rotation) & tileInfo.Tile.NormalizeValidRotation(tileInfo.ValidRotation)) != 0)
                            {
                                int validRotation = validAdjacency[i].ValidRotation;
                                validRotation <<= rotation;
                                validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);
                                int normalizedValidRotation = targetList[i].Tile.NormalizeValidRotation(validRotation);
                                targetList[i].ValidRotation |= normalizedValidRotation;
                                if(tileInfo.Tile.TileID == preferID && rotation == preferredRotation)
                                {
                                    for(int k = 0; k < 4; ++k)
                                    {
                                        if((normalizedValidRotation & (1 << k)) > 0)
                                        {
                                            targetList[i].TilePriority[k] = 1;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if(((1 << rotation) & tileInfo.ValidRotation) != 0)
                            {
                                int validRotation = validAdjacency[i].ValidRotation;
                                validRotation <<= rotation;
                                validRotation = (validRotation & 0x000f) + ((validRotation & 0x00f0) >> 4);
                                // Horizontal masks are normalised with the adjacency entry's tile,
                                // while vertical ones use the target entry's tile.
                                int normalizedValidRotation = validAdjacency[i].Tile.NormalizeValidRotation(validRotation);
                                targetList[i].ValidRotation |= normalizedValidRotation;
                                if(tileInfo.Tile.TileID == preferID && rotation == preferredRotation)
                                {
                                    for(int k = 0; k < 4; ++k)
                                    {
                                        if((normalizedValidRotation & (1 << k)) > 0)
                                        {
                                            targetList[i].TilePriority[k] = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            foreach(WFCTileInfo tileInfo in targetList)
            {
                tileInfo.ValidRotation = tileInfo.Tile.NormalizeValidRotation(tileInfo.ValidRotation);
            }
        }
        /// <summary>
        /// Combines the constraints that the six neighbours of pos place on pos, skipping the side
        /// named by Direction. The work uses a cache kept per Direction in DictTileCache, and the
        /// caller gets the list held in that shared cache rather than a copy.
        /// </summary>
        public List<WFCTileInfo> GetPossibleList(Vector3Int pos, LocationEnum Direction = LocationEnum.Unknown)
        {
            if(!DictTileCache.TryGetValue(Direction, out TileInfoCacheData cache))
            {
                cache = new TileInfoCacheData();
                DictTileCache.Add(Direction, cache);
            }
            // The flag is raised before the first CombinePossibleAdjacency call of this pass.
            cache.CacheClearFlag = true;
            // The excluded side is the cell being evaluated by CalculatePossibleTile, so its
            // current content does not constrain its own candidates.
            if(Direction != LocationEnum.Right_2d)
            {
                CombinePossibleAdjacency(ref cache, pos, LocationEnum.Right_2d);
            }
            if(Direction != LocationEnum.Down_2d)
            {
                CombinePossibleAdjacency(ref cache, pos, LocationEnum.Down_2d);
            }
            if(Direction != LocationEnum.Left_2d)
            {
                CombinePossibleAdjacency(ref cache, pos, LocationEnum.Left_2d);
            }
            if(Direction != LocationEnum.Up_2d)
            {
                CombinePossibleAdjacency(ref cache, pos, LocationEnum.Up_2d);
            }
            if(Direction != LocationEnum.Bottom)
            {
                CombinePossibleAdjacency(ref cache, pos, LocationEnum.Bottom);
            }
            if(Direction != LocationEnum.Top)
            {
                CombinePossibleAdjacency(ref cache, pos, LocationEnum.Top);
            }
            return cache.ListTileInfo;
        }
        /// <summary>
        /// Zeroes ValidRotation on every entry whose tile group differs from TileGroup. This
        /// changes the caller's objects in place. With removeInvalid, entries whose mask is zero,
        /// whether from this filter or earlier, are left out of the returned list. For example,
        /// entries with masks 0b0011 in group A and 0b0001 in group B, filtered for A with removal,
        /// return only the first.
        /// </summary>
        public List<WFCTileInfo> FilterValidByGroup(IList<WFCTileInfo> ValidList, string TileGroup, bool removeInvalid = false)
        {
            List<WFCTileInfo> filted = new List<WFCTileInfo>();
            foreach(var i in ValidList)
            {
                if(i.Tile.TileGroup != TileGroup)
                {
                    i.ValidRotation = 0;
                }
                if(!removeInvalid || i.ValidRotation != 0)
                {
                    filted.Add(i);
                }
            }
            return filted;
        }
        /// <summary>
        /// Lists tiles of group TileGroup that fit at pos given all six neighbours. Returns null
        /// before initialisation, and an empty list for positions outside the map or cells covered
        /// by an addition.
        /// </summary>
        public List<WFCTileInfo> CalculatePossibleTile(Vector3Int pos, string TileGroup)
        {
            if(!Initialized)
            {
                return null;
            }
            List<WFCTileInfo> listInfo = new List<WFCTileInfo>();
            if(!IsPosInMap(pos, 0))
            {
                return listInfo;
            }
            if(GetTileDataByPos(pos, LocationEnum.Unknown, null).TileAdditionID > 0)
            {
                return listInfo;
            }
            TileInfoCacheData cache = new TileInfoCacheData();
            cache.CacheClearFlag = true;
            cache.ListTileInfo = listInfo;
            // Each neighbour is asked for its own possibilities while ignoring the side that faces
            // pos: the right neighbour excludes Left_2d, and so on. The six calls use six
            // different cache keys, so their lists do not overwrite one another.
            List<WFCTileInfo> candidate = GetPossibleList(GetAdjacencyPos(pos, LocationEnum.Right_2d), LocationEnum.Left_2d);
            List<WFCTileInfo> candidate1 = GetPossibleList(GetAdjacencyPos(pos, LocationEnum.Down_2d), LocationEnum.Up_2d);
            List<WFCTileInfo> candidate2 = GetPossibleList(GetAdjacencyPos(pos, LocationEnum.Left_2d), LocationEnum.Right_2d);
            List<WFCTileInfo> candidate3 = GetPossibleList(GetAdjacencyPos(pos, LocationEnum.Up_2d), LocationEnum.Down_2d);
            List<WFCTileInfo> candidate4 = GetPossibleList(GetAdjacencyPos(pos, LocationEnum.Bottom), LocationEnum.Top);
            List<WFCTileInfo> candidate5 = GetPossibleList(GetAdjacencyPos(pos, LocationEnum.Top), LocationEnum.Bottom);
            // Each neighbour's candidates are limited to the group of the tile GetTileDataByPos
            // finds in that direction, so the check stays within one group. These calls index
            // TileSet by that tile's TileID.
            candidate = FilterValidByGroup(candidate, TileSet[GetTileDataByPos(pos, LocationEnum.Right_2d, null).TileID].TileGroup);
            candidate1 = FilterValidByGroup(candidate1, TileSet[GetTileDataByPos(pos, LocationEnum.Down_2d, null).TileID].TileGroup);
            candidate2 = FilterValidByGroup(candidate2, TileSet[GetTileDataByPos(pos, LocationEnum.Left_2d, null).TileID].TileGroup);
            candidate3 = FilterValidByGroup(candidate3, TileSet[GetTileDataByPos(pos, LocationEnum.Up_2d, null).TileID].TileGroup);
            candidate4 = FilterValidByGroup(candidate4, TileSet[GetTileDataByPos(pos, LocationEnum.Bottom, null).TileID].TileGroup);
            candidate5 = FilterValidByGroup(candidate5, TileSet[GetTileDataByPos(pos, LocationEnum.Top, null).TileID].TileGroup);
            
            // The filtered neighbour sets are folded into a fresh cache whose list is listInfo, so
            // nothing shared is reused for the result.
            CombinePossibleAdjacency(ref cache, candidate, LocationEnum.Right_2d, null);
            CombinePossibleAdjacency(ref cache, candidate1, LocationEnum.Down_2d, null);
            CombinePossibleAdjacency(ref cache, candidate2, LocationEnum.Left_2d, null);
            CombinePossibleAdjacency(ref cache, candidate3, LocationEnum.Up_2d, null);
            CombinePossibleAdjacency(ref cache, candidate4, LocationEnum.Bottom, null);
            CombinePossibleAdjacency(ref cache, candidate5, LocationEnum.Top, null);
            // The final filter removes entries of other groups and any with no valid rotation
            // left.
            cache.ListTileInfo = FilterValidByGroup(cache.ListTileInfo, TileGroup, true);
            return cache.ListTileInfo;
        }
        /// <summary>
        /// Looks up a placed addition by ItemID and forwards it. Returns false if no addition has
        /// that ID.
        /// </summary>
        public bool CalculateAdditionRemove(int additionItemID, bool modify = false, bool recordStep = true)
        {
            if(!Initialized)
            {
                return false;
            }
            AdditionSaveData addition = CurrentMapData.ListAdditionInfo.Find(i => i.ItemID == additionItemID);
            if(addition == null)
            {
                return false;
            }
            return CalculateAdditionRemove(addition, modify, recordStep);
        }
        /// <summary>
        /// Checks, and with modify applies, the removal of an addition. Each covered cell is staged
        /// as the empty tile, then the covered cells and their neighbours are re-collapsed. Without
        /// modify this is a dry run whose only lasting effect is clearing CollapseInfo on the
        /// covered cells.
        /// </summary>
        public bool CalculateAdditionRemove(AdditionSaveData targetAddition, bool modify = false, bool recordStep = true)
        {
            bool result = false;
            // Fails if any covered cell lies outside the map or is not tagged with this addition's
            // ItemID.
            result = SetRemoveInfoForAddition(targetAddition, out var modifiedTiles);
            if(result)
            {
                if(modify)
                {
                    foreach(var i in modifiedTiles)
                    {
                        ClearBuildingDataAtPos(i.Pos, recordStep);
                    }
                }
                List<Vector3Int> neighbors = GetCollapsePos(modifiedTiles);
                if(recordStep && modify)
                {
                    foreach(var i in modifiedTiles)
                    {
                        // It is called before ReCollapseSet, so any tile state it reads is the
                        // state before the re-collapse.
                        UpdateOriginalTileRecord(i.Pos);
                    }
                }
                // ReCollapseSet must also succeed, and it only commits tile changes when modify is
                // true.
                result &= ReCollapseSet(neighbors, out List<TileSaveData> modifiedTiles2, modify);
                if(result && modify)
                {
                    if(recordStep)
                    {
                        UpdateOriginalTileRecord(targetAddition, false);
                    }
                    // The addition is dropped from the map data only after the re-collapse
                    // succeeded.
                    CurrentMapData.ListAdditionInfo.Remove(targetAddition);
                    //Destroy game object
                    if(targetAddition.CollapsedGO != null) //Do nothing if item is not yet instantiated.
                    {
                        GameObject.DestroyImmediate(targetAddition.CollapsedGO);
                    }
                    //Cleanup tile data and send notify to tiles
                    foreach(var i in modifiedTiles)
                    {
                        // Clears the ownership tag so these cells can take a new addition.
                        i.TileAdditionID = 0;
                    }
                    foreach(var i in modifiedTiles2)
                    {
                        // Notifies every tile the re-collapse changed, passing false for this
                        // removal where AddAddition passes true.
                        Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MAP_CHANGE", i.Pos, false);
                    }
                }
                foreach(var i in modifiedTiles)
                {
                    // Discards the staged single-possibility CollapseInfo whether or not the
                    // removal succeeded or was applied.
                    i.CollapseInfo = null;
                }
            }
            return result;
        }
        /// <summary>
        /// With modify, builds save data for a new addition and hands it to AddAddition. Without
        /// modify, it only tests whether the addition would fit and whether its neighbours could
        /// still collapse.
        /// </summary>
        public bool CalculatePossibleAddition(string additionID, Vector3Int pos, int  rotation, bool modify = false)
        {
            if(!Initialized)
            {
                return false;
            }
            // An unknown additionID yields false.
            var addition = AdditionSet[additionID];
            if(addition == null)
            {
                return false;
            }
            DateTime now = DateTime.Now;
            bool result = false;
            if(modify)
            {
                AdditionSaveData saveData = new AdditionSaveData(addition.AdditionID, pos, rotation);
                int id = 1;
                // Picks the smallest unused ItemID from 1 upwards by linear search. For example,
                // with IDs 1, 2 and 4 present the new item gets 3. IDs are therefore never 0,
                // which other methods use to mean no addition.
                while(CurrentMapData.ListAdditionInfo.Find(i => i.ItemID == id) != null)
                {
                    id++;
                }
                saveData.ItemID = id;
                // This return skips the timing log below.
                return AddAddition(saveData);
            }
            else
            {
                //Calculate ValidRotation. If it is impossible, return false directly. If possible, calculate neighbor grids
                result = SetCollapseInfoForAddition(addition, pos, rotation, out var modifiedTiles);
                if(result)
                {
                    var neighbors = GetCollapsePos(modifiedTiles);
                    //Then call ReCollapseSet(neighbors) to get possiblelist for each neighbors. If the possiblelist violates the addition requirement, return false. If not, return true.
                    result &= ReCollapseSet(neighbors, out var modifiedTiles2, false);
                }
                // Staged collapse info is removed even when the check passed, leaving tiles as
                // they were.
                foreach(var i in modifiedTiles)
                {
                    i.CollapseInfo = null;
                }
            }
            DateTime end = DateTime.Now;
            if(DebugOutput)
            {
                // Elapsed wall-clock time of the check, logged only when DebugOutput is set.
                Debug.Log("Addition calculate time : " + (int)(end - now).TotalMilliseconds + " ms.");
            }
            return result;
        }
        /// <summary>
        /// Places an addition for real. It stages the footprint, tags the cells with the item's ID,
        /// and commits the re-collapse. On success it instantiates the object, stores the addition
        /// and notifies the changed tiles; on failure it undoes the cell tags.
        /// </summary>
        public bool AddAddition(AdditionSaveData addition, bool recordStep = true)
        {
            var wfcAddition = AdditionSet[addition.AdditionID];
            var pos = addition.Pos;
            int rotation = addition.RotationIndex;
            if(wfcAddition == null)
            {
                return false;
            }
            //Calculate ValidRotation. If it is impossible, return false directly. If possible, calculate neighbor grids
            bool result = SetCollapseInfoForAddition(wfcAddition, pos, rotation, out var modifiedTiles);
            List<TileSaveData> modifiedTiles2 = new List<TileSaveData>();
            if(result)
            {
                var neighbors = GetCollapsePos(modifiedTiles);
                foreach(var i in modifiedTiles)
                {
                    // Cells are tagged before ReCollapseSet so it sees them as owned by this
                    // addition.
                    i.TileAdditionID = addition.ItemID;
                }
                //Then call ReCollapseSet(neighbors) to get possiblelist for each neighbors. If the possiblelist violates the addition requirement, return false. If not, return true.
                result &= ReCollapseSet(neighbors, out modifiedTiles2, true);
            }
            if(result)
            {
                InstantiateAdditionGameObject(addition);
                // Properties are read from the addition's prefab AdditionGameObject, not from the
                // instance just created.
                var dataImportor = wfcAddition.AdditionGameObject.GetComponentInChildren<IAdditionDataImporter>();
                if(dataImportor != null)
                {
                    addition.ListAdditionPeoperties = dataImportor.GetAdditions();
                }
                CurrentMapData.ListAdditionInfo.Add(addition);
                foreach(var i in modifiedTiles)
                {
                    // ClearBuildingDataAtPos runs before TileAdditionID is set again, so the
                    // cleared state does not wipe the new ID. It records a step only when
                    // recordStep is set.
                    ClearBuildingDataAtPos(i.Pos, recordStep);
                    i.TileAdditionID = addition.ItemID;
                    if(AdditionSet[addition.AdditionID].ListTags.Contains("Building"))
                    {
                        // Only additions tagged "Building" have their cells merged into a building
                        // group.
                        MergeBuildingGroup(i.Pos, recordStep);
                    }
                }
                if(recordStep)
                {
                    UpdateModifiedlTileRecord(addition);
                }
                foreach(var i in modifiedTiles2)
                {
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MAP_CHANGE", i.Pos, true);
                }
            }
            foreach(var i in modifiedTiles)
            {
                i.CollapseInfo = null;
                if(!result)
                {
                    // On failure the tags set before the re-collapse are rolled back, so the cells
                    // read as free again.
                    i.TileAdditionID = 0;
                }
            }
            return result;
        }
        /// <summary>
        /// Creates, or re-creates, the scene object for an addition. An existing object is
        /// deactivated and destroyed first, so an addition never keeps two objects.
        /// DictPropertyModifier is reset and rebuilt by AddTileModifier on every call.
        /// </summary>
        void InstantiateAdditionGameObject(AdditionSaveData addition)
        {
            if(addition == null)
            {
                return;
            }
            var wfcAddition = AdditionSet[addition.AdditionID];
            var pos = addition.Pos;
            int rotation = addition.RotationIndex;
            var container = TileContainer.transform;
            // Additions carrying DynamicTileTag go under the dynamic container rather than the
            // normal tile container.
            if(wfcAddition.ListTags.Contains(DynamicTileTag))
            {
                container = DynamicTileContainer.transform;
            }
            addition.DictPropertyModifier = new Dictionary<string, ITilePropertyModifier>();
            if(addition.DictProperties == null)
            {
                // Existing saved properties are kept; a new dictionary is made only when none
                // exists.
                addition.DictProperties = new SerializationDictionaryStringString();
            }
            if(addition.CollapsedGO != null)
            {
                addition.CollapsedGO.SetActive(false);
                GameObject.DestroyImmediate(addition.CollapsedGO);
            }
            var go = GameObject.Instantiate(wfcAddition.AdditionGameObject, container);
            // Grid coordinates scale by GridSize per axis, e.g. pos (2,1,3) with GridSize (4,2,4)
            // gives local position (8,2,12).
            go.transform.localPosition = new Vector3(pos.x * GameUtility.GridSize.x, pos.y * GameUtility.GridSize.y, pos.z * GameUtility.GridSize.z);
            // RotationIndex counts quarter turns about Y, so 3 gives 270 degrees.
            go.transform.localEulerAngles = new Vector3(0, 90 * rotation, 0);
            go.transform.localScale = Vector3.one;
            // Tags the object with its grid position.
            go.AddComponent<MapEditTileItem>().TilePos = pos;
            addition.CollapsedGO = go;
            AddTileModifier(addition, wfcAddition.ListProperties);
        }
        /// <summary>
        /// Forces each cell covered by the addition to a single possibility: the addition's child
        /// tile at its local rotation. replaceItemID lets cells already owned by that item count as
        /// free. With the default 0, any cell carrying an addition ID blocks placement.
        /// </summary>
        public bool SetCollapseInfoForAddition(WFCAdditionData addition, Vector3Int pos, int rotation, out List<TileSaveData> modifiedTiles, int replaceItemID = 0)
        {
            modifiedTiles = new List<TileSaveData>();
            if(addition == null)
            {
                return false;
            }
            // LocalOffset of each returned child tile is treated as a map position, meaning the
            // offsets are already moved to pos and turned by rotation.
            var tiles = addition.GetNormalizedChildTiles(pos, rotation);
            bool result = true;
            foreach(var i in tiles)
            {
                //Check border
                if(!IsPosInMap(i.LocalOffset, 0))
                {
                    // Stops at the first bad cell. Cells staged before it stay in modifiedTiles
                    // with staged CollapseInfo, which callers clear by looping over modifiedTiles.
                    result = false;
                    break;
                }
                var tileData = GetTileDataByPos(i.LocalOffset, LocationEnum.Unknown, null);
                if(tileData.TileAdditionID > 0 && tileData.TileAdditionID != replaceItemID)
                {
                    result = false;
                    break;
                }
                modifiedTiles.Add(tileData);
                //Update collapse info
                if(tileData.CollapseInfo == null)
                {
                    tileData.CollapseInfo = new TileCollapseInfo();
                }
                var collapseInfo = tileData.CollapseInfo;
                collapseInfo.Collapsed = false;
                collapseInfo.TilePossible = new Dictionary<string, WFCTileInfo>();
                WFCTileInfo info = new WFCTileInfo();
                info.Tile = TileSet[i.TileID];
                info.RotationIndex = i.LocalRotationIndex;
                // The mask allows exactly one rotation, e.g. LocalRotationIndex 2 gives 0b0100.
                info.ValidRotation = 1 << i.LocalRotationIndex;
                collapseInfo.TilePossible.Add(info.Tile.TileID, info);
                // Recomputes the cell's entropy now that its possibilities have been replaced.
                collapseInfo.UpdateEntropy();
            }
            return result;
        }
        /// <summary>
        /// Stages every cell covered by a placed addition as the empty tile at rotation 0 with mask
        /// 1. It fails if any cell is outside the map or is not tagged with this addition's ItemID.
        /// </summary>
        public bool SetRemoveInfoForAddition(AdditionSaveData addition, out List<TileSaveData> modifiedTiles)
        {
            modifiedTiles = new List<TileSaveData>();
            if(addition == null)
            {
                return false;
            }
            // Re-derives the footprint from the stored position and rotation, so it matches the
            // cells AddAddition tagged as long as the addition definition has not changed.
            var wfcAddition = AdditionSet[addition.AdditionID];
            var tiles = wfcAddition.GetNormalizedChildTiles(addition.Pos, addition.RotationIndex);
            bool result = true;
            foreach(var i in tiles)
            {
                //Check border
                if(!IsPosInMap(i.LocalOffset, 0))
                {
                    result = false;
                    break;
                }
                var tileData = GetTileDataByPos(i.LocalOffset, LocationEnum.Unknown, null);
                if(tileData.TileAdditionID != addition.ItemID)
                {
                    result = false;
                    break;
                }
                modifiedTiles.Add(tileData);
                //Update collapse info
                if(tileData.CollapseInfo == null)
                {
                    tileData.CollapseInfo = new TileCollapseInfo();
                }
                var collapseInfo = tileData.CollapseInfo;
                collapseInfo.Collapsed = false;
                collapseInfo.TilePossible = new Dictionary<string, WFCTileInfo>();
                WFCTileInfo info = new WFCTileInfo();
                info.Tile = TileSet[EmptyTileID];
                info.RotationIndex = 0;
                info.ValidRotation = 1;
                collapseInfo.TilePossible.Add(info.Tile.TileID, info);
                collapseInfo.UpdateEntropy();
            }
            return result;
        }
        /// <summary>
        /// Collects the positions to re-collapse: the six neighbours of each modified tile, then
        /// the tiles themselves. List.Contains removes duplicates, so shared neighbours appear once
        /// but cost grows with the square of the count. Positions are not checked against the map
        /// bounds here.
        /// </summary>
        public List<Vector3Int> GetCollapsePos(List<TileSaveData> modifiedTiles)
        {
            List<Vector3Int> neighbors = new List<Vector3Int>();
            foreach(var i in modifiedTiles)
            {
                var pos = GetAdjacencyPos(i.Pos, LocationEnum.Right_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i.Pos, LocationEnum.Down_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i.Pos, LocationEnum.Left_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i.Pos, LocationEnum.Up_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i.Pos, LocationEnum.Top);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i.Pos, LocationEnum.Bottom);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
            }
            // The modified cells are added after the neighbours, so a cell that is also another
            // cell's neighbour keeps its earlier slot.
            foreach(var i in modifiedTiles)
            {
                if(!neighbors.Contains(i.Pos))
                    neighbors.Add(i.Pos);
            }
            return neighbors;
        }
        /// <summary>
        /// Same as the tile-based overload but starts from raw positions.
        /// </summary>
        public List<Vector3Int> GetCollapsePos(List<Vector3Int> modifiedPos)
        {
            List<Vector3Int> neighbors = new List<Vector3Int>();
            foreach(var i in modifiedPos)
            {
                var pos = GetAdjacencyPos(i, LocationEnum.Right_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i, LocationEnum.Down_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i, LocationEnum.Left_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i, LocationEnum.Up_2d);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i, LocationEnum.Top);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
                pos = GetAdjacencyPos(i, LocationEnum.Bottom);
                if(!neighbors.Contains(pos))
                    neighbors.Add(pos);
            }
            foreach(var i in modifiedPos)
            {
                if(!neighbors.Contains(i))
                    neighbors.Add(i);
            }
            return neighbors;
        }      
        /// <summary>
        /// Saves team info first, then makes sure a thumbnail container exists. An explicit
        /// snapshot takes precedence over RTSnapshot; if neither is given, the existing thumbnail
        /// texture is kept.
        /// </summary>
        public void PrepareSaveData(Texture2D snapshot = null)
        {
            SaveTeamInfo();
            if(CurrentMapData.TexThumbnail == null)
            {
                CurrentMapData.TexThumbnail = new Mivador.Campaign.SerializableTexture();
            }
            if(snapshot != null)
            {
                CurrentMapData.TexThumbnail.Tex = snapshot;
            }
            else if(RTSnapshot != null)
            {
                // Converts the render texture into a Texture2D for the thumbnail.
                CurrentMapData.TexThumbnail.Tex = MivadorTextureUtility.RenderTexture2Texture2D(RTSnapshot);
            }
        }
    }
}
