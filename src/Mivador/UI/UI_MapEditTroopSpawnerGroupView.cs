/*
 * Drives the editing panel for one troop spawner group. Init binds a group record and its index,
 * fills the name, trigger-type, area, timer and count fields, and rebuilds a pooled list of
 * spawner rows. Edits flow from end-edit events and trigger toggles into the Set* methods. These
 * write to the shared record and, when a value really changed, have SpawnerView apply the change
 * and refresh the group entry at CurrentIdx. Rejected values, and unchanged numeric ones, are
 * written back into the fields without events. Selecting a row opens that spawner in ItemView;
 * deleting or adding a spawner edits the record's list, then rebuilds the rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopSpawnerGroupView : MonoBehaviour
    {
        /// <summary>
        /// The group record being edited; null means the panel is closed, and each Set* method and
        /// OnDeleteSpawner return early in that case.
        /// </summary>
        private MapEditTroopSpawnerGroupSaveData CurrentData;
        /// <summary>
        /// Index of the record in the group list, passed to SpawnerView.UpdateGroupItem so the
        /// matching entry is refreshed.
        /// </summary>
        private int CurrentIdx;

        public UI_MapEditTroopSpawnerView SpawnerView;
        public UI_MapEditTroopSpawnerItemView ItemView;

        public UI_ConfigTabToggle TabToggle;

        public InputField InputTriggerGroupName;

        /// <summary>
        /// One entry per trigger type; Awake wires each toggle, and UpdateUITriggerType shows only
        /// the panel of the entry matching the current type.
        /// </summary>
        public List<ItemTriggerType> ListTriggerType;

        [Serializable]
        public class ItemTriggerType
        {
            public MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType TriggerType;
            public Toggle TogSelectTrigger;
            public GameObject GOTriggerItem;
        }

        public InputField InputTriggerAreaID;

        public InputField InputTimer;

        public InputField InputTriggerCount;


        [Space(10)]
        public GameObject PrefabSpawnerItem;

        public Transform SpawnerItemContainer;

        public ToggleGroup GroupItems;
        /// <summary>
        /// Hidden rows waiting for reuse; GetNewPrefabSpawner drains this before instantiating
        /// anything.
        /// </summary>
        private Stack<UI_MapEditTroopSpawnerItem> empiedSpawnerItem = new Stack<UI_MapEditTroopSpawnerItem>();

        /// <summary>
        /// Rows currently shown, in the same order as CurrentData.ListSpawners, so a row's index
        /// matches its spawner's index.
        /// </summary>
        public List<UI_MapEditTroopSpawnerItem> ListSpawnerItem;

        public IEnumerable<WFCTroopSpawnConfig> CurrentTroopList
        {
            get
            {
                if (SpawnerView != null)
                {
                    return SpawnerView.CurrentTroopList;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns -1 when no SpawnerView is assigned.
        /// </summary>
        public int CurrentGroupID
        {
            get
            {
                if (SpawnerView != null)
                {
                    return SpawnerView.CurrentGroupID;
                }
                return -1;
            }
        }

        #region Prefab Item
        /// <summary>
        /// Pops a pooled row if one exists, otherwise instantiates the prefab under
        /// SpawnerItemContainer; pooled rows come back inactive, so the caller must activate them.
        /// </summary>
        private GameObject GetNewPrefabSpawner()
        {
            if (empiedSpawnerItem.TryPop(out var item))
            {
                return item.gameObject;
            }
            return Instantiate(PrefabSpawnerItem, SpawnerItemContainer);
        }

        private void RecollectSpawner(UI_MapEditTroopSpawnerItem item)
        {
            item.gameObject.SetActive(false);
            // Hidden rows go to the front, while AddNewSpawnerItem pushes each new row to the end,
            // so visible rows keep list order.
            item.transform.SetAsFirstSibling();
            empiedSpawnerItem.Push(item);
        }
        #endregion


        #region Life Circle
        void Awake()
        {
            foreach (var triggerType in ListTriggerType)
            {
                if (triggerType.TogSelectTrigger != null)
                {
                    // The lambda captures each loop entry, so every toggle reports its own type;
                    // only the toggle turning on acts, otherwise the toggle turning off in the
                    // same switch would set its own type.
                    triggerType.TogSelectTrigger.onValueChanged.AddListener(isOn =>
                    {
                        if(isOn)
                            SetTriggerType(triggerType.TriggerType);
                    });
                }
            }
        }

        /// <summary>
        /// Passing null closes the panel: selection is cleared, the panel is reported inactive, the
        /// escape action is dropped and the tab hidden, then it returns. With data it also
        /// registers the escape action and fills every field.
        /// </summary>
        public void Init(MapEditTroopSpawnerGroupSaveData data, int idx)
        {
            CurrentData = data;
            CurrentIdx = idx;
            // Selection is reset first so ItemView never keeps a spawner from the previously bound
            // group.
            ResetSelection();

            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDOTR_PANEL_ACTIVE", "SPAWNER_GROUP", data != null);
            if (data != null)
            {
                // The lambda reads ActionOnClosePanel when escape fires, so a handler assigned
                // after Init still runs.
                MapEditEscapeController.current.RegisterAction(() => ActionOnClosePanel?.Invoke(), "SPAWNER_GROUP_EDIT", null);
            }
            else
            {
                MapEditEscapeController.current.UnregisterAction("SPAWNER_GROUP_EDIT");
            }
            if (TabToggle != null)
            {
                TabToggle._ToggleVisualize(data != null);
            }
            if (CurrentData == null) 
                return;

            if (InputTriggerGroupName != null)
            {
                // Removing listeners before re-adding keeps repeated Init calls from stacking
                // handlers on the same field.
                InputTriggerGroupName.onEndEdit.RemoveAllListeners();
                InputTriggerGroupName.text = data.SpawnerGroupName;
                InputTriggerGroupName.onEndEdit.AddListener(SetTriggerName);
            }

            SetTriggerType(data.TriggerType);
            
            //SetTriggerAreaID
            if (InputTriggerAreaID != null)
            {
                InputTriggerAreaID.onEndEdit.RemoveAllListeners();
                InputTriggerAreaID.text = data.TriggerAreaKey;
                // Area and timer fields share SetTriggerVal, which picks its target from the
                // current trigger type, not from which field sent the text.
                InputTriggerAreaID.onEndEdit.AddListener(SetTriggerVal);
            }

            if (InputTimer != null)
            {
                InputTimer.onEndEdit.RemoveAllListeners();
                // DecimalNumber limits typing to numbers, matching the float parse in
                // SetTriggerVal.
                InputTimer.contentType = InputField.ContentType.DecimalNumber;
                InputTimer.text = data.Timer.ToString();
                InputTimer.onEndEdit.AddListener(SetTriggerVal);
            }

            if(InputTriggerCount != null)
            {
                InputTriggerCount.onEndEdit.RemoveAllListeners();
                InputTriggerCount.contentType = InputField.ContentType.IntegerNumber;
                InputTriggerCount.text = data.TriggerCount.ToString();
                InputTriggerCount.onEndEdit.AddListener(SetTriggerCount);
            }

            RefreshGroupList();
        }

        /// <summary>
        /// Returns every shown row to the pool, then creates one row per spawner in
        /// CurrentData.ListSpawners with its list index; without a prefab the list stays empty.
        /// CurrentData is read without a null check here.
        /// </summary>
        public void RefreshGroupList()
        {
            foreach (var item in ListSpawnerItem)
            {
                if (item != null)
                {
                    RecollectSpawner(item);
                }
            }

            ListSpawnerItem.Clear();
            if (PrefabSpawnerItem != null)
            {
                int i = 0;
                foreach (var groupData in CurrentData.ListSpawners)
                {
                    AddNewSpawnerItem(groupData, i++);
                }
            }
        }

        /// <summary>
        /// Each row's selection callback captures the row itself, so OnSelectSpawner can switch
        /// that row off when ItemView closes; joining GroupItems lets only one row toggle be on at
        /// a time.
        /// </summary>
        UI_MapEditTroopSpawnerItem AddNewSpawnerItem(MapEditTroopSpawnerSaveData data, int idx)
        {
            var i = GetNewPrefabSpawner();
            var item = i.GetComponent<UI_MapEditTroopSpawnerItem>();
            if (item != null)
            {
                item.Init(data, idx);
                item.ActionOnSpawnerSelected = (i) => OnSelectSpawner(item, i);
                item.ActionOnSpawnerDelete = OnDeleteSpawner;
                if (item.TogItem != null)
                {
                    item.TogItem.group = GroupItems;
                }
            }
            ListSpawnerItem.Add(item);
            // Last sibling puts the row after all earlier rows and the pooled rows at the front,
            // so screen order equals list order.
            i.transform.SetAsLastSibling();
            i.SetActive(true);
            return item;
        }
        #endregion


        #region UI Actions
        /// <summary>
        /// Setting isOn fires the toggle listeners; the flag makes the nested SetTriggerType skip
        /// this refresh, though that call still stores the type and notifies SpawnerView.
        /// </summary>
        public void UpdateUITriggerType(MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType triggerType)
        {
            if (_IsSetTriggerType) return;
            _IsSetTriggerType = true;
            foreach (var typeItem in ListTriggerType)
            {
                if (typeItem.GOTriggerItem != null)
                {
                    typeItem.GOTriggerItem.SetActive(typeItem.TriggerType == triggerType);
                }

                if (typeItem.TogSelectTrigger != null)
                {
                    typeItem.TogSelectTrigger.isOn = typeItem.TriggerType == triggerType;
                }
            }
            _IsSetTriggerType = false;
        }

        /// <summary>
        /// Re-entry guard for UpdateUITriggerType while toggles are changed from code.
        /// </summary>
        private bool _IsSetTriggerType = false;
        /// <summary>
        /// The UI is updated first, then the record, then SpawnerView applies and refreshes this
        /// group's entry; it notifies even when the type is unchanged.
        /// </summary>
        public void SetTriggerType(MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType triggerType)
        {
            if (CurrentData == null) return;

            UpdateUITriggerType(triggerType);

            CurrentData.TriggerType = triggerType;

            if(SpawnerView != null)
            {
                SpawnerView.OnApplyChange();

                SpawnerView.UpdateGroupItem(CurrentData, CurrentIdx);
            }
        }

        /// <summary>
        /// Parses the text for the field named by the current trigger type: a float timer for
        /// TIMER, the trimmed text for AREA; any other type changes nothing. Empty text is ignored
        /// and leaves the field as typed.
        /// </summary>
        public void SetTriggerVal(string val)
        {
            if (CurrentData == null) return;

            if (string.IsNullOrEmpty(val))
                return;

            val = val.Trim();

            bool isChanged = false;
            switch (CurrentData.TriggerType)
            {
                case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.TIMER:
                    try
                    {
                        if (float.TryParse(val, out var timerValue))
                        {
                            // Approximately keeps float rounding from counting as an edit; stored
                            // 2.5 with text "2.50" gives no change, so the fields are rewritten
                            // instead of notifying.
                            isChanged = !Mathf.Approximately(CurrentData.Timer, timerValue);
                            CurrentData.Timer = timerValue;
                        }
                    }
                    catch { }
                    break;
                case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.AREA:

                    isChanged = CurrentData.TriggerAreaKey != val;

                    CurrentData.TriggerAreaKey = val;
                    break;
            }

            if (isChanged && SpawnerView != null)
            {
                SpawnerView.OnApplyChange();

                SpawnerView.UpdateGroupItem(CurrentData, CurrentIdx);
            }
            else
            {
                if (InputTriggerAreaID != null)
                {
                    InputTriggerAreaID.SetTextWithoutNotify(CurrentData.TriggerAreaKey);
                }
                if (InputTimer != null)
                {
                    InputTimer.SetTextWithoutNotify(CurrentData.Timer.ToString());
                }
            }
        }

        /// <summary>
        /// Same flow as SetTriggerVal for the integer count: a failed parse or an equal value
        /// rewrites the field from the record, e.g. "03" over a stored 3 shows "3" again without
        /// notifying SpawnerView.
        /// </summary>
        public void SetTriggerCount(string val)
        {
            if (CurrentData == null) return;

            if (string.IsNullOrEmpty(val))
                return;

            val = val.Trim();

            bool isChanged = false;
            try
            {
                if(int.TryParse(val, out var intVal))
                {
                    isChanged = CurrentData.TriggerCount != intVal;
                    CurrentData.TriggerCount = intVal;
                }
            }
            catch { }

            if (isChanged && SpawnerView != null)
            {
                SpawnerView.OnApplyChange();
                
                SpawnerView.UpdateGroupItem(CurrentData, CurrentIdx);
            }
            else
            {
                if(InputTriggerCount != null)
                {
                    InputTriggerCount.SetTextWithoutNotify(CurrentData.TriggerCount.ToString());
                }
            }
        }

        /// <summary>
        /// A name is valid when not blank and WordFilter.CheckStr returns false for it. Valid and
        /// different: stored trimmed and SpawnerView notified; invalid: the field reverts to the
        /// stored name; valid but equal: nothing happens.
        /// </summary>
        public void SetTriggerName(string val)
        {
            if (CurrentData == null) return;

            bool validName = !string.IsNullOrWhiteSpace(val);
            val = val.Trim();
            if (validName)
            {
                validName &= !WordFilter.CheckStr(val);
            }

            var isChanged = val != CurrentData.SpawnerGroupName && validName;
            if (isChanged)
            {
                CurrentData.SpawnerGroupName = val;
            }
            else if(!validName)
            {
                if (InputTriggerGroupName != null)
                {
                    InputTriggerGroupName.SetTextWithoutNotify(CurrentData.SpawnerGroupName);
                }
            }

            if (isChanged && SpawnerView != null)
            {
                SpawnerView.OnApplyChange();
                
                SpawnerView.UpdateGroupItem(CurrentData, CurrentIdx);
            }
        }

        /// <summary>
        /// Points ItemView back at this group, then opens it on the spawner at groupIdx, or clears
        /// it with null and -1 when the index is out of range; a deselected row sends -1 and so
        /// closes it.
        /// </summary>
        public void OnSelectSpawner(UI_MapEditTroopSpawnerItem item,int groupIdx)
        {
            if (ItemView == null)
            {
                return;
            }
            ItemView.GroupView = this;
            if (CurrentData != null && groupIdx > -1 && groupIdx < CurrentData.ListSpawners.Count)
            {
                var groupData = CurrentData.ListSpawners[groupIdx];

                // The handler clears itself first, then turns the row off with notify true, so the
                // row reports -1 and OnSelectSpawner clears ItemView.
                ItemView.ActionOnClosePanel = () =>
                {
                    ItemView.ActionOnClosePanel = null;
                    if (item != null)
                    {
                        item.SetItemIsOn(false,true);
                    }
                };
                ItemView.Init(groupData,groupIdx);
            }
            else
            {
                ItemView.ActionOnClosePanel = null;
                ItemView.Init(null,-1);
            }
        }

        /// <summary>
        /// 刷新并重置当前选择
        /// </summary>
        public void ResetSelection()
        {
            OnSelectSpawner(null,-1);
            
            // Turning the rows off fires their callbacks, each calling OnSelectSpawner with -1
            // again.
            if(GroupItems != null)GroupItems.SetAllTogglesOff();
        }
        /// <summary>
        /// groupIdx must be a valid index into ListSpawners. Rows are rebuilt afterwards so each
        /// SpawnerIndex matches its list position again, e.g. deleting index 1 of 3 renumbers the
        /// old index 2 as 1.
        /// </summary>
        public void OnDeleteSpawner(int groupIdx)
        {
            if (CurrentData == null) return;
            CurrentData.ListSpawners.RemoveAt(groupIdx);
            OnApplyChange();
            // Selection is reset before the rebuild so ItemView does not keep a spawner that was
            // removed or shifted.
            ResetSelection();
            RefreshGroupList();
        }

        /// <summary>
        /// Rows are rebuilt only when SpawnerView returns a new spawner (non-null), but the group
        /// entry is refreshed either way.
        /// </summary>
        public void OnAddSpawner()
        {
            if (SpawnerView != null)
            {
                if (SpawnerView.AddSpawnerForGroup(CurrentData) != null)
                {
                    OnApplyChange();
                    RefreshGroupList();
                }
                SpawnerView.UpdateGroupItem(CurrentData, CurrentIdx);
            }
        }
        public void OnApplyChange()
        {
            if(SpawnerView != null)
            {
                SpawnerView.OnApplyChange();
            }
        }
        
        /// <summary>
        /// Refreshes one row in place; an index outside ListSpawnerItem, or a null row, is
        /// swallowed by the empty catch.
        /// </summary>
        public void UpdateSpawnerItem(MapEditTroopSpawnerSaveData data,int idx)
        {
            try
            {
                ListSpawnerItem[idx].Init(data,idx);
            }
            catch { }
        }

        /// <summary>
        /// Not assigned in this class; the escape action registered in Init invokes it when set.
        /// </summary>
        public System.Action ActionOnClosePanel;
        #endregion

    }
}
