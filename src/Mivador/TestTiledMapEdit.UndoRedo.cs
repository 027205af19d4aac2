/*
 * Keeps a bounded undo/redo history of map-edit operations and replays it in either direction.
 * AddRecord stores each MapEditOperationRecord in a ring of RecordLength slots. _CurrentRecord
 * counts steps from the oldest kept record, and FirstRecord shifts the ring once it is full. Undo
 * and Redo read the record at the cursor and dispatch on its OperationType to an Execute method,
 * passing a flag that swaps the before and after payloads, so one method serves both directions.
 * The Execute methods push the resulting state into CurrentMapData and scene objects and send
 * MessageCenter messages so the editor UI follows; UpdateButtonUndoRedo refreshes the buttons
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI;
using UnityEngine.UI;
using System.Linq;

namespace Mivador
{
    public partial class TestTiledMapEdit : MonoBehaviour
    {
        public string DynamicTileTag = "Interactable";
        public bool ProtectSaveData = true;
        public bool UsingWFCData = true;
        public string EmptyTileID = "empty";

        public static readonly string EDITOR_CUSTOM_MSG = "WM.EDITOR.CUSTOM.MESSAGE";

        /// <summary>
        /// Thin wrapper over a list of WFCTileInfo. Count and the indexer read straight through to
        /// ListTileInfo, which the constructor creates empty so both work before anything is added.
        /// </summary>
        public class TileInfoCacheData
        {
            public List<WFCTileInfo> ListTileInfo;
            public bool CacheClearFlag;

            public int Count => ListTileInfo.Count;
            public WFCTileInfo this[int i] => ListTileInfo[i];

            public TileInfoCacheData()
            {
                ListTileInfo = new List<WFCTileInfo>();
            }
        }

        ///////////////////////////////////////////////////////////////////////////
        ///
        /// Records / Undo / Redo
        ///
        ///////////////////////////////////////////////////////////////////////////

        public enum EnumMapEditOperationType { ReplaceTile, EditAddition, EditTrigger, EditBarrack, EditTroop, EditBuildingGroup, EditSpawnPoint, EditRoute, EditWaypoint, EditCustomAI }
        
        /// <summary>
        /// One undoable step whose payload type depends on OperationType: a MapEditTileModifyRecord
        /// for ReplaceTile, an AdditionSaveData for EditAddition, a boxed Vector3Int for
        /// EditSpawnPoint, and so on. Each is cast back by the matching Execute method.
        /// </summary>
        public class MapEditOperationRecord
        {
            public EnumMapEditOperationType OperationType;
            public object VariableBeforeOperation;
            public object VariableAfterOperation;

            public MapEditOperationRecord(EnumMapEditOperationType type, object before, object after)
            {
                OperationType = type;
                VariableBeforeOperation = before;
                VariableAfterOperation = after;
            }
        }

        /// <summary>
        /// Snapshot of one side of a tile replacement, read by ExecuteTileModifyRecord. The
        /// constructor leaves ListModifiedGateInfo and ListModifiedBarrackInfo null, and the replay
        /// checks these lists for null before use.
        /// </summary>
        public class MapEditTileModifyRecord
        {
            public bool modified;
            public List<ItemGateInfo> ListModifiedGateInfo;
            public List<ItemBarrackInfo> ListModifiedBarrackInfo;
            public List<ItemBuildingGroupInfo> ModifiedBuildingGroupInfo;
            public List<WFCTroopSpawnConfig> ModifiedTroopList;
            /// <summary>
            /// Keyed by addition item ID. The replay writes that key as the TileAdditionID of every
            /// tile the addition covers.
            /// </summary>
            public Dictionary<int, AdditionSaveData> DictModifiedAdditions;
            public Dictionary<Vector3Int, TileSaveData> DictModifiedTiles;
            /// <summary>
            /// Every position listed here must also be a key in DictModifiedTiles, because the
            /// replay indexes that dictionary directly and a missing key throws
            /// KeyNotFoundException.
            /// </summary>
            public List<Vector3Int> ListModifiedPos;

            public MapEditTileModifyRecord()
            {
                ModifiedBuildingGroupInfo = new List<ItemBuildingGroupInfo>();
                ModifiedTroopList = new List<WFCTroopSpawnConfig>();
                DictModifiedAdditions = new Dictionary<int, AdditionSaveData>();
                DictModifiedTiles = new Dictionary<Vector3Int, TileSaveData>();
                ListModifiedPos = new List<Vector3Int>();
            }
        }

        /// <summary>
        /// Returns null when there is no current map, no AI dictionary, or no entry for the ID.
        /// </summary>
        public MapEditTroopAISaveData GetAIFromID(string AIID)
        {
            if (CurrentMapData != null)
                if (CurrentMapData.DictAIData != null)
                    if (CurrentMapData.DictAIData.Dict.TryGetValue(AIID, out MapEditTroopAISaveData result))
                        return result;
            return null;
        }

        /// <summary>
        /// Maps the step counter to a slot in ListOperationRecord. With RecordLength 100 and
        /// FirstRecord -1, step 1 lands in slot 0 and step 100 in slot 99. Once the ring is full
        /// FirstRecord becomes 0, and step 100 then maps to (100 + 0) % 100 = slot 0, reusing the
        /// oldest slot.
        /// </summary>
        public int CurrentRecord { get { return (_CurrentRecord + FirstRecord) % RecordLength; } }
        public int RecordLength = 100;
        /// <summary>
        /// Starts at -1 so the first stored step (_CurrentRecord 1) maps to slot 0. It only
        /// advances after the ring is full.
        /// </summary>
        public int FirstRecord = -1;

        /// <summary>
        /// Stores a new step after the cursor and returns its slot. _LastRecord is set to the new
        /// cursor, so steps that were undone can no longer be redone. When _CurrentRecord already
        /// equals RecordLength the counter stays put and FirstRecord moves forward instead, so the
        /// oldest step is overwritten.
        /// </summary>
        public int AddRecord(MapEditOperationRecord record)
        {
            if (_CurrentRecord < RecordLength)
                _CurrentRecord++;
            else
                FirstRecord = (FirstRecord + 1) % RecordLength;
            _LastRecord = _CurrentRecord;
            ListOperationRecord[CurrentRecord] = record;

            // Unlike Undo and Redo, adding a record refreshes the buttons itself.
            UpdateButtonUndoRedo();
            return CurrentRecord;
        }

        public bool NextUndo
        {
            get
            {
                return _CurrentRecord > 0;
            }
        }

        public bool NextRedo
        {
            get
            {
                return _CurrentRecord < _LastRecord;
            }
        }

        /// <summary>
        /// Applies the inverse of the step at the cursor, then moves the cursor back. The record is
        /// read before the decrement because CurrentRecord points at the step applied last. A type
        /// with no case here, such as EditCustomAI, only moves the cursor. Returns false with no
        /// change when nothing is left to undo, and does not refresh the buttons.
        /// </summary>
        public bool Undo()
        {
            if (_CurrentRecord <= 0)
                return false;
            var rec = ListOperationRecord[CurrentRecord];
            switch(rec.OperationType)
            {
                case EnumMapEditOperationType.ReplaceTile:
                    ExecuteReplaceTileOpeation(rec, true);
                    break;
                case EnumMapEditOperationType.EditAddition:
                    ExecuteAdditionModifyOperation(rec, true);
                    break;
                case EnumMapEditOperationType.EditTrigger:
                    ExecuteTriggerModifyOperation(rec, true);
                    break;
                case EnumMapEditOperationType.EditTroop:
                    ExecuteTroopModifyOperation(rec, true);
                    break;
                case EnumMapEditOperationType.EditSpawnPoint:
                    ExecuteSpawnPointModifyOperation(rec, true);
                    break;
                case EnumMapEditOperationType.EditBuildingGroup:
                    ExecuteBuildingGroupModifyOperation(rec, true);
                    break;
                case EnumMapEditOperationType.EditBarrack:
                    ExecuteBarrackModifyOperation(rec, true);
                    break;
                case EnumMapEditOperationType.EditRoute:
                    ExecuteRouteModifyOperation(rec, true);
                    break;
                case EnumMapEditOperationType.EditWaypoint:
                    ExecuteWaypointModifyOperation(rec, true);
                    break;
            }
            _CurrentRecord--;
            AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Undo_2D", false);
            return true;
        }

        /// <summary>
        /// Mirror of Undo. The cursor moves forward first, because the step to redo is the one
        /// right after the last applied step, and that record is then replayed forwards.
        /// </summary>
        public bool Redo()
        {
            if (_CurrentRecord >= _LastRecord)
                return false;
            _CurrentRecord++;
            var rec = ListOperationRecord[CurrentRecord];
            switch (rec.OperationType)
            {
                case EnumMapEditOperationType.ReplaceTile:
                    ExecuteReplaceTileOpeation(rec, false);
                    break;
                case EnumMapEditOperationType.EditAddition:
                    ExecuteAdditionModifyOperation(rec, false);
                    break;
                case EnumMapEditOperationType.EditTrigger:
                    ExecuteTriggerModifyOperation(rec, false);
                    break;
                case EnumMapEditOperationType.EditTroop:
                    ExecuteTroopModifyOperation(rec, false);
                    break;
                case EnumMapEditOperationType.EditSpawnPoint:
                    ExecuteSpawnPointModifyOperation(rec, false);
                    break;
                case EnumMapEditOperationType.EditBuildingGroup:
                    ExecuteBuildingGroupModifyOperation(rec, false);
                    break;
                case EnumMapEditOperationType.EditBarrack:
                    ExecuteBarrackModifyOperation(rec, false);
                    break;
                case EnumMapEditOperationType.EditRoute:
                    ExecuteRouteModifyOperation(rec, false);
                    break;
                case EnumMapEditOperationType.EditWaypoint:
                    ExecuteWaypointModifyOperation(rec, false);
                    break;
            }
            AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Redo_2D", false);
            return true;
        }

        public static TestTiledMapEdit current = null;

        /// <summary>
        /// Undo and Redo leave the button state alone, so these handlers refresh it after each
        /// attempt, whether or not it succeeded.
        /// </summary>
        public void OnClickUndo()
        {
            Undo();
            UpdateButtonUndoRedo();
        }
        public void OnClickRedo()
        {
            Redo();
            UpdateButtonUndoRedo();
        }

        public void UpdateButtonUndoRedo()
        {
            if (ButtonUndo != null)
                ButtonUndo.interactable = NextUndo;
            if (ButtonRedo != null)
                ButtonRedo.interactable = NextRedo;
        }

        /// <summary>
        /// On undo, the after snapshot becomes the state being left and the before snapshot the one
        /// to rebuild. Every Execute method below uses the same swap, so one code path serves both
        /// directions.
        /// </summary>
        void ExecuteReplaceTileOpeation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as MapEditTileModifyRecord;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as MapEditTileModifyRecord;

            ExecuteTileModifyRecord(recBefore, recAfter);

            if (undo)
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Undo Terrian Modification");
            else
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Redo Terrian Modification");
        }

        /// <summary>
        /// Rebuilds the map from the target snapshot recAfter, using recBefore only for the
        /// additions to take down. First tile collapse info is set. Then old addition footprints
        /// are cleared before new ones are written, so a tile shared by both ends with the new ID.
        /// Next the touched area is re-collapsed and building data cleared, and finally the troops,
        /// barracks, gates and building groups saved in recAfter are added back.
        /// </summary>
        void ExecuteTileModifyRecord(MapEditTileModifyRecord recBefore, MapEditTileModifyRecord recAfter)
        {
            // Copied so that positions appended below do not grow the record's own list, which
            // would change later replays of the same record.
            var posList = new List<Vector3Int>(recAfter.ListModifiedPos);
            foreach (var pos in posList)
            {
                var tile = recAfter.DictModifiedTiles[pos];
                SetTileCollapseInfo(GetTileDataByPos(pos), tile.TileID, tile.RotationIndex);
            }
            // Both dictionaries are keyed by addition item ID and hold the tiles each footprint
            // covers.
            var dictListRemove = new Dictionary<int, List<TileSaveData>>();
            var dictListCollapse = new Dictionary<int, List<TileSaveData>>();
            foreach (var item in recBefore.DictModifiedAdditions)
            {
                SetRemoveInfoForAddition(item.Value, out List<TileSaveData> list);
                dictListRemove.Add(item.Key, list);
            }
            foreach (var item in recAfter.DictModifiedAdditions)
            {
                WFCAdditionData addDataBefore = AdditionSet[item.Value.AdditionID];
                SetCollapseInfoForAddition(addDataBefore, item.Value.Pos, item.Value.RotationIndex, out List<TileSaveData> list, item.Key);
                dictListCollapse.Add(item.Key, list);
            }
            foreach (var list in dictListRemove.Values)
            {
                foreach (var tile in list)
                {
                    tile.TileAdditionID = 0;
                    // The Contains check keeps each position in posList once, at a cost linear in
                    // the list length.
                    if (posList.Contains(tile.Pos) == false)
                        posList.Add(tile.Pos);
                }
            }
            foreach (var item in dictListCollapse)
            {
                foreach (var tile in item.Value)
                {
                    tile.TileAdditionID = item.Key;
                    if (posList.Contains(tile.Pos) == false)
                        posList.Add(tile.Pos);
                }
            }
            var collapsePosList = GetCollapsePos(posList);
            ReCollapseSet(collapsePosList, out List<TileSaveData> notCollapsed, true);

            foreach (var pos in posList)
            {
                ClearBuildingDataAtPos(pos, false);
            }

            // An addition present in both snapshots is only updated in the next loop. Only those
            // absent from recAfter are removed from the save list and have their scene object
            // destroyed.
            foreach (var item in dictListRemove)
            {
                if (dictListCollapse.ContainsKey(item.Key) == false)
                {
                    var index = CurrentMapData.ListAdditionInfo.FindIndex((AdditionSaveData item_) => { return item_.ItemID == item.Key; });
                    if (index >= 0)
                    {
                        var saveData = CurrentMapData.ListAdditionInfo[index];
                        CurrentMapData.ListAdditionInfo.RemoveAt(index);
                        if (saveData.CollapsedGO != null)
                            UnityEngine.Object.DestroyImmediate(saveData.CollapsedGO);
                    }
                }
            }
            // Existing entries are updated in place, keeping their list position and ItemID, while
            // missing ones are created with the recorded ID. The object is instantiated before a
            // new entry is appended to ListAdditionInfo.
            foreach (var item in dictListCollapse)
            {
                var additionSaveData = CurrentMapData.ListAdditionInfo.Find((AdditionSaveData item_) => { return item_.ItemID == item.Key; });
                bool isNewItem = additionSaveData == null;
                if (additionSaveData == null)
                {
                    var data = recAfter.DictModifiedAdditions[item.Key];
                    additionSaveData = new AdditionSaveData(data.AdditionID, data.Pos, data.RotationIndex);
                    additionSaveData.ItemID = item.Key;
                }
                else
                {
                    var data = recAfter.DictModifiedAdditions[item.Key];
                    additionSaveData.Pos = data.Pos;
                    additionSaveData.AdditionID = data.AdditionID;
                    additionSaveData.RotationIndex = data.RotationIndex;
                }
                InstantiateAdditionGameObject(additionSaveData);
                if (isNewItem)
                    CurrentMapData.ListAdditionInfo.Add(additionSaveData);
            }

            if (recAfter.ModifiedTroopList != null)
            {
                foreach (var item in recAfter.ModifiedTroopList)
                    AddTroopSpawnConfig(item, false);
            }

            if (recAfter.ListModifiedBarrackInfo != null)
            {
                foreach (var item in recAfter.ListModifiedBarrackInfo)
                {
                    // The stored object reference is cleared before ProcessBarrackGO handles the
                    // entry.
                    item.go = null;
                    ProcessBarrackGO(item);
                    CurrentMapData.ListBarracksInfo.Add(item);
                }
            }

            if (recAfter.ListModifiedGateInfo != null)
            {
                foreach (var item in recAfter.ListModifiedGateInfo)
                {
                    // Gates take the object currently collapsed on their grid tile instead of
                    // creating one.
                    item.go = GetTileDataByPos(item.GridPos).CollapsedGO;
                    CurrentMapData.ListGateInfo.Add(item);
                }
            }

            if (recAfter.ModifiedBuildingGroupInfo != null)
            {
                foreach (var item in recAfter.ModifiedBuildingGroupInfo)
                    TryAddBuildingGroup(item.PivotPos, item.BuildingGroupID, item.BuildingTroopGroup);
            }

            // Returns the editor to the brush tool after the replay.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "Brush");
        }

        /// <summary>
        /// A null side means the addition did not exist in that state. Undoing an add therefore
        /// only runs the removal, and undoing a delete only runs the add.
        /// </summary>
        void ExecuteAdditionModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as AdditionSaveData;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as AdditionSaveData;

            if (recBefore != null)
                CalculateAdditionRemove(recBefore, true, false);
            if (recAfter != null)
                AddAddition(recAfter, false);

            if (undo)
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Undo Terrian Modification");
            else
                Share<MessageCenter>.shared.SendMessage("WM_POPUP_NOTICE", "Redo Terrian Modification");
        }

        /// <summary>
        /// The leaving trigger is removed and the target one, when present, is added to the end of
        /// the list. List order can therefore differ from its order before the edit.
        /// </summary>
        void ExecuteTriggerModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as ItemTriggerInfo;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as ItemTriggerInfo;
            CurrentMapData.ListTriggers.Remove(recBefore);
            if (recAfter != null)
                CurrentMapData.ListTriggers.Add(recAfter);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_TRIGGER_LIST_UPDATE", null);
        }

        /// <summary>
        /// Clears the current selection and switches selection to troops before changing anything.
        /// It then selects the position of whichever config was added or removed.
        /// </summary>
        void ExecuteTroopModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as WFCTroopSpawnConfig;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as WFCTroopSpawnConfig;

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_CANCEL_SELECT");
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "TROOP");
            if (recAfter != null)
            {
                AddTroopSpawnConfig(recAfter, false);
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "MixSelect");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_POS", recAfter.GridPosition, recAfter.SpawnHeight);
                // When both configs share the same x0z grid spot, the removal is skipped and only
                // the add at that spot takes effect.
                if (recBefore != null)
                    if (recAfter.GridPosition.x0z() == recBefore.GridPosition.x0z())
                        recBefore = null;
            }
            if (recBefore != null)
            {
                RemoveTroopSpawnConfig(recBefore, false);
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_POS", recBefore.GridPosition, recBefore.SpawnHeight);
            }
        }

        void ExecuteSpawnPointModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            // Only the target position is applied, and recBefore is unboxed but not used. Both
            // payloads must be boxed Vector3Int values, since unboxing null throws
            // NullReferenceException.
            var recBefore = (Vector3Int)(undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation);
            var recAfter = (Vector3Int)(undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation);

            SetSpawnPoint(recAfter, false);
        }

        void ExecuteBuildingGroupModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as ItemBuildingGroupInfo;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as ItemBuildingGroupInfo;

            // A null target means no group in the target state, so a null ID is passed. Position
            // and troop group then fall back to the leaving record, or to zero and 1 when both
            // sides are null.
            var buildingGroupID = recAfter == null ? null : recAfter.BuildingGroupID;
            var troopGroup = 1;
            var targetPos = Vector3Int.zero;
            if (recAfter!= null)
            {
                targetPos = recAfter.PivotPos;
                troopGroup = recAfter.BuildingTroopGroup;
            }
            else
            {
                if (recBefore != null)
                {
                    targetPos = recBefore.PivotPos;
                    troopGroup = recBefore.BuildingTroopGroup;
                }
            }

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "MixSelect");
            UpdateBuildingGroup(targetPos, buildingGroupID, troopGroup, false);
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL", GetTileByPos(targetPos), GetTileDataByPos(targetPos));
        }

        void ExecuteBarrackModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as ItemBarrackInfo;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as ItemBarrackInfo;

            // UpdateBarrackInfo gets both sides. The info panel is only refreshed when a barrack
            // exists in the target state.
            UpdateBarrackInfo(recBefore, recAfter, false);

            if (recAfter != null)
            {
                var targetPos = recAfter.GridPos;
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "MixSelect");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL", GetTileByPos(targetPos), GetTileDataByPos(targetPos));
            }
        }

        /// <summary>
        /// Same flow as route edits but applied through UpdateWaypointData. When a target exists,
        /// the editor switches to mixed selection and selects its route visualizer.
        /// </summary>
        void ExecuteWaypointModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as CustomWaypointRouteData;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as CustomWaypointRouteData;

            UpdateWaypointData(recBefore, recAfter, false);

            if (recAfter != null)
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "MixSelect");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "ROUTE");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_ROUTE", recAfter.Visualizer);
            }
        }

        /// <summary>
        /// Uses the same payload type as waypoint edits but applies it through UpdateRouteData.
        /// </summary>
        void ExecuteRouteModifyOperation(MapEditOperationRecord rec, bool undo)
        {
            var recBefore = (undo ? rec.VariableAfterOperation : rec.VariableBeforeOperation) as CustomWaypointRouteData;
            var recAfter = (undo ? rec.VariableBeforeOperation : rec.VariableAfterOperation) as CustomWaypointRouteData;

            UpdateRouteData(recBefore, recAfter, false);

            if (recAfter != null)
            {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", "MixSelect");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_OBJ", "ROUTE");
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_SELECT_ROUTE", recAfter.Visualizer);
            }
        }
    }
}
