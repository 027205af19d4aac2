/*
 * Edits one troop spawner entry. Init binds a MapEditTroopSpawnerSaveData and its index, fills the
 * name, timer, loop count and loop interval fields, and rebuilds the troop row views. Edits from
 * those fields, the spawner-type toggles and the rows write straight into that data object and
 * then notify GroupView, mostly through OnApplyChange followed by UpdateSpawnerItem with the
 * stored index. Row views are pooled: a rebuild hides the old rows and pushes them onto a stack,
 * and that stack is drawn from before any new prefab is instantiated. Troop selection is
 * coordinated here so that one row at a time owns the shared TroopList callbacks. Init with
 * non-null data must come before RefreshTroopList and the timer and loop setters, which read
 * CurrentData without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopSpawnerItemView : MonoBehaviour
    {
        /// <summary>
        /// Pairs a toggle with the spawner type it selects; Awake wires each toggle so that turning
        /// it on calls SetSpawnerType with that type.
        /// </summary>
        [Serializable]
        public class ItemSpawnerType
        {
            public MapEditTroopSpawnerSaveData.EnumSpawnerType SpawnerType;
            public Toggle TogSelectTriggerType;
        }


        /// <summary>
        /// Target is active only while the current spawner type is in its SpawnerType list;
        /// UpdateUISpawnerType sets this for every entry using Contains.
        /// </summary>
        [Serializable]
        public class ItemSpawnerTypeTarget
        {
            public GameObject Target;
            public List<MapEditTroopSpawnerSaveData.EnumSpawnerType> SpawnerType;
        }

        /// <summary>
        /// Assigned by Init and edited in place by every setter here; null means the panel is
        /// closed.
        /// </summary>
        private MapEditTroopSpawnerSaveData CurrentData;
        /// <summary>
        /// The row currently choosing a troop definition, or null; set by OnStartTroopSelect and
        /// cleared by OnEndTroopSelect.
        /// </summary>
        private UI_MapEditTroopSpawnerTroopItem _selectedItem;
        /// <summary>
        /// Passed back to GroupView.UpdateSpawnerItem so the group can locate this entry.
        /// </summary>
        private int CurrentIdx;

        public UI_ConfigTabToggle TabToggle;
        public UI_MapEditTroopSpawnerGroupView GroupView;

        public InputField InputSpawnerName;

        [Space(10)]
        public UI_MapEditTroopList TroopList;
        public UI_ConfigTabToggle TabTroopList;
        public List<ItemSpawnerType> ListSpawnerType;
        public List<ItemSpawnerTypeTarget> ListSpawnerTarget;

        public GameObject ButtonAddTroop;
        public InputField InputSpawnerTimer;
        public InputField InputSpawnerLoopCount;
        public InputField InputSpawnerLoopInterval;

        /// <summary>
        /// Null when GroupView is unassigned; OnClickAddNewTroopItem and the rows' preview
        /// enumerate it, so those paths need GroupView set.
        /// </summary>
        public IEnumerable<WFCTroopSpawnConfig> CurrentTroopList
        {
            get
            {
                if (GroupView != null)
                {
                    return GroupView.CurrentTroopList;
                }
                return null;
            }
        }

        public int CurrentGroupID
        {
            get
            {
                if (GroupView != null)
                {
                    return GroupView.CurrentGroupID;
                }
                return -1;
            }
        }

        public GameObject PrefabTroopItem;
        public Transform TroopItemContainer;

        /// <summary>
        /// Rows currently shown, in data order; a row's position here equals the index given to its
        /// Init.
        /// </summary>
        public List<UI_MapEditTroopSpawnerTroopItem> ListTroopItem;

        private void Awake()
        {
            foreach(var spawnerType in ListSpawnerType)
            {
                if (spawnerType.TogSelectTriggerType != null)
                {
                    // The lambda captures this iteration's spawnerType, so each toggle maps to its
                    // own type. Only the switch to on acts, so the toggle being turned off by a
                    // sibling does nothing.
                    spawnerType.TogSelectTriggerType.onValueChanged.AddListener((bool isOn) =>
                    {
                        if (isOn)
                        {
                            SetSpawnerType(spawnerType.SpawnerType);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Hidden rows waiting for reuse; the most recently recycled one is reused first.
        /// </summary>
        private Stack<UI_MapEditTroopSpawnerTroopItem> empiedTroopItem = new Stack<UI_MapEditTroopSpawnerTroopItem>();


        /// <summary>
        /// The returned object may still be inactive; AddNewTroopItem activates it.
        /// </summary>
        private GameObject GetNewPrefabTroopItem()
        {
            UI_MapEditTroopSpawnerTroopItem item;
            if (empiedTroopItem.TryPop(out item))
            {
                return item.gameObject;
            }

            return Instantiate(PrefabTroopItem, TroopItemContainer);
        }

        private void RecollectTroopItem(UI_MapEditTroopSpawnerTroopItem item)
        {
            item.gameObject.SetActive(false);
            // Hidden rows go to the front, and AddNewTroopItem moves each active row to the end,
            // so visible rows keep data order after the hidden ones.
            item.transform.SetAsFirstSibling();
            empiedTroopItem.Push(item);
        }
        public void RefreshTroopList()
        {
            // Requires non-null CurrentData; it uses the stored type.
            RefreshTroopList(CurrentData.SpawnerType);
        }
        /// <summary>
        /// The parameter decides how many rows appear. RANDOM shows one row per entry; any other
        /// type shows only the first entry. Example: three entries and a non-RANDOM type give c = 1
        /// and a single row. The rows themselves are initialised with CurrentData.SpawnerType, not
        /// this parameter.
        /// </summary>
        public void RefreshTroopList(MapEditTroopSpawnerSaveData.EnumSpawnerType spawnerType)
        {
            foreach (var item in ListTroopItem)
            {
                if (item != null)
                {
                    RecollectTroopItem(item);
                }
            }

            // Cleared after recycling; from here the pool alone holds the old rows.
            ListTroopItem.Clear();

            if (PrefabTroopItem != null)
            {
                int c = 0;
                foreach (var item in CurrentData.ListTroopItem)
                {
                    // c++ passes the value before incrementing, so row i receives index i, which
                    // OnDeleteTroopItem later uses for RemoveAt.
                    AddNewTroopItem(item, c++);
                    if (spawnerType != MapEditTroopSpawnerSaveData.EnumSpawnerType.RANDOM)
                    {
                        break;
                    }
                }
                Debug.Log(c);
            }
        }

        /// <summary>
        /// If the prefab lacks the row component, null is appended to ListTroopItem; the loops over
        /// that list skip null entries.
        /// </summary>
        private UI_MapEditTroopSpawnerTroopItem AddNewTroopItem(MapEditTroopSpawnerTroopItem data, int idx)
        {
            GameObject newItem = GetNewPrefabTroopItem();

            UI_MapEditTroopSpawnerTroopItem itemView = newItem.GetComponent<UI_MapEditTroopSpawnerTroopItem>();
            if (itemView != null)
            {
                // Set before Init because the row's Init reads ItemView, through GetTroopCount for
                // its delete button and CurrentTroopList for its preview.
                itemView.ItemView = this;
                itemView.Init(CurrentData.SpawnerType, data, idx);
            }

            ListTroopItem.Add(itemView);
            newItem.transform.SetAsLastSibling();
            newItem.SetActive(true);

            return itemView;
        }

        public Action ActionOnClosePanel;

        public void Init(MapEditTroopSpawnerSaveData data, int idx)
        {
            CurrentData = data;
            CurrentIdx = idx;

            if (data != null)
            {
                // Lets the escape key close the panel through ActionOnClosePanel while an entry is
                // bound.
                MapEditEscapeController.current.RegisterAction(() =>
                {
                    ActionOnClosePanel?.Invoke();
                }, "SPAWNER_ITEM_EDIT");
            }
            else
            {
                MapEditEscapeController.current.UnregisterAction("SPAWNER_ITEM_EDIT", false);
            }

            if (TabToggle != null)
            {
                TabToggle._ToggleVisualize(data != null);
            }

            // Runs before rows are rebuilt, so no row keeps the TroopList callbacks from an
            // earlier entry.
            OnEndTroopSelect();

            if (CurrentData == null)
            {
                return;
            }

            if (InputSpawnerName != null)
            {
                // Removing listeners before adding one keeps a single handler per field when Init
                // runs repeatedly.
                InputSpawnerName.onEndEdit.RemoveAllListeners();
                InputSpawnerName.text = data.SpawnerName;
                InputSpawnerName.onEndEdit.AddListener(SetSpawnerItemName);
            }

            if (InputSpawnerTimer != null)
            {
                InputSpawnerTimer.onEndEdit.RemoveAllListeners();
                InputSpawnerTimer.text = data.Timer.ToString();
                InputSpawnerTimer.onEndEdit.AddListener(SetSpawnerItemTimer);
            }

            if (InputSpawnerLoopCount != null)
            {
                InputSpawnerLoopCount.onEndEdit.RemoveAllListeners();
                InputSpawnerLoopCount.text = data.LoopCount.ToString();
                InputSpawnerLoopCount.onEndEdit.AddListener(SetSpawnerLoopCount);
            }

            if (InputSpawnerLoopInterval != null)
            {
                InputSpawnerLoopInterval.onEndEdit.RemoveAllListeners();
                InputSpawnerLoopInterval.text = data.LoopInterval.ToString();
                InputSpawnerLoopInterval.onEndEdit.AddListener(SetSpawnerLoopInterval);
            }

            // This already rebuilds the rows for data.SpawnerType; RefreshTroopList then rebuilds
            // them again with the same type.
            UpdateUISpawnerType(data.SpawnerType);
            RefreshTroopList();
        }

        public void OnStartTroopSelect()
        {
            OnStartTroopSelect(null, null);
        }

        /// <summary>
        /// currentID is handed to TroopList.UpdateFocus so the row's present definition is
        /// highlighted.
        /// </summary>
        public void OnStartTroopSelect(UI_MapEditTroopSpawnerTroopItem item, string currentID = null)
        {
            if (_selectedItem != null)
            {
                // Only one troop item may be selecting at a time. The previous one's selection
                // is ended first.
                _selectedItem.OnEndTroopSelect();
            }

            _selectedItem = item;

            if (TroopList != null)
            {
                // The parameterless overload passes a null item, which leaves no item callbacks
                // bound to the list.
                if (item != null)
                {
                    TroopList.ActionOnSelectItem = item.OnSelectDefinition;
                    TroopList.ActionOnClosePanel = item.OnEndTroopSelect;
                }
                else
                {
                    TroopList.ActionOnSelectItem = null;
                    TroopList.ActionOnClosePanel = null;
                }
                TroopList.RefreshTroopList(CurrentTroopList, CurrentGroupID);
                TroopList.UpdateFocus(currentID);
            }

            if (TabTroopList != null)
            {
                TabTroopList._ToggleVisualize(true);
            }
        }

        /// <summary>
        /// item is the row ending its own selection; skipping the call back into it avoids endless
        /// recursion, since the row's OnEndTroopSelect calls this method with itself.
        /// </summary>
        public void OnEndTroopSelect(UI_MapEditTroopSpawnerTroopItem item = null)
        {
            if (_selectedItem != null)
            {
                if (_selectedItem != item)
                {
                    _selectedItem.OnEndTroopSelect();
                }
            }

            _selectedItem = null;
            if (TabTroopList != null)
            {
                TabTroopList._ToggleVisualize(false);
            }
        }


        /// <summary>
        /// Empty, whitespace-only or WordFilter-rejected input resets the field to the stored name.
        /// Valid input is trimmed before comparing and storing, so "  Wave A " is stored as "Wave
        /// A". Valid input that equals the stored name after trimming changes nothing and leaves
        /// the field text as typed.
        /// </summary>
        public void SetSpawnerItemName(string val)
        {
            if (CurrentData == null)
            {
                return;
            }

            bool isVaild = !string.IsNullOrWhiteSpace(val);
            val = val.Trim();
            if (isVaild)
            {
                isVaild &= !WordFilter.CheckStr(val);
            }

            bool isChange = val != CurrentData.SpawnerName && isVaild;
            if (isChange)
            {
                CurrentData.SpawnerName = val;
            }
            else
            {
                if (!isVaild && InputSpawnerName != null)
                {
                    InputSpawnerName.SetTextWithoutNotify(CurrentData.SpawnerName);
                }
            }

            if (isChange)
            {
                if (GroupView != null)
                {
                    GroupView.OnApplyChange();
                    GroupView.UpdateSpawnerItem(CurrentData, CurrentIdx);
                }
            }
        }

        /// <summary>
        /// Non-numeric input changes nothing and restores the stored Timer. Negative values clamp
        /// to 0 and are saved if different, and the field is rewritten. Example: Timer 3 and input
        /// "-5" give Timer 0 and a field showing "0".
        /// </summary>
        public void SetSpawnerItemTimer(string val)
        {
            bool isChange = false;
            bool isVaild = true;

            int intVal;
            if (int.TryParse(val, out intVal))
            {
                if (intVal < 0)
                {
                    intVal = 0;
                    isVaild = false;
                }

                isChange = intVal != CurrentData.Timer;
                if (isChange)
                {
                    CurrentData.Timer = intVal;
                }

                if (isChange)
                {
                    if (GroupView != null)
                    {
                        GroupView.OnApplyChange();
                        GroupView.UpdateSpawnerItem(CurrentData, CurrentIdx);
                    }
                }
            }

            if (!isChange || !isVaild)
            {
                if (InputSpawnerTimer != null)
                {
                    InputSpawnerTimer.SetTextWithoutNotify(CurrentData.Timer.ToString());
                }
            }
        }

        /// <summary>
        /// The floor is 1, not 0. Example: LoopCount 4 and input "0" give LoopCount 1 and a field
        /// showing "1"; non-numeric input restores "4".
        /// </summary>
        public void SetSpawnerLoopCount(string val)
        {
            bool isChange = false;
            bool isVaild = true;

            int intVal;
            if (int.TryParse(val, out intVal))
            {
                if (intVal <= 0)
                {
                    intVal = 1;
                    isVaild = false;
                }

                isChange = intVal != CurrentData.LoopCount;
                if (isChange)
                {
                    CurrentData.LoopCount = intVal;
                }

                if (isChange)
                {
                    if (GroupView != null)
                    {
                        GroupView.OnApplyChange();
                        GroupView.UpdateSpawnerItem(CurrentData, CurrentIdx);
                    }
                }
            }

            if (!isChange || !isVaild)
            {
                if (InputSpawnerLoopCount != null)
                {
                    InputSpawnerLoopCount.SetTextWithoutNotify(CurrentData.LoopCount.ToString());
                }
            }
        }

        /// <summary>
        /// Same rules as the timer: negative values clamp to 0 and the field is rewritten with the
        /// stored value.
        /// </summary>
        public void SetSpawnerLoopInterval(string val)
        {
            bool isChange = false;
            bool isVaild = true;

            int intVal;
            if (int.TryParse(val, out intVal))
            {
                if (intVal < 0)
                {
                    intVal = 0;
                    isVaild = false;
                }

                isChange = intVal != CurrentData.LoopInterval;
                if (isChange)
                {
                    CurrentData.LoopInterval = intVal;
                }

                if (isChange)
                {
                    if (GroupView != null)
                    {
                        GroupView.OnApplyChange();
                        GroupView.UpdateSpawnerItem(CurrentData, CurrentIdx);
                    }
                }
            }

            if (!isChange || !isVaild)
            {
                if (InputSpawnerLoopInterval != null)
                {
                    InputSpawnerLoopInterval.SetTextWithoutNotify(CurrentData.LoopInterval.ToString());
                }
            }
        }

        /// <summary>
        /// Setting a toggle's isOn below raises onValueChanged, which calls SetSpawnerType and then
        /// this method again. The flag makes that nested call return at once.
        /// </summary>
        private bool _isSetSpawnerType = false;
        public void UpdateUISpawnerType(MapEditTroopSpawnerSaveData.EnumSpawnerType spawnerType)
        {
            if (_isSetSpawnerType)
                return;

            _isSetSpawnerType = true;

            // Rows are rebuilt first so that the per-row update below reaches the new rows.
            RefreshTroopList(spawnerType);

            foreach (var item in ListSpawnerType)
            {
                if (item.TogSelectTriggerType != null)
                {
                    item.TogSelectTriggerType.isOn = item.SpawnerType == spawnerType;
                }
            }

            foreach (var item in ListSpawnerTarget)
            {
                if (item.Target != null)
                {
                    item.Target.SetActive(item.SpawnerType.Contains(spawnerType));
                }
            }

            foreach (var item in ListTroopItem)
            {
                if (item != null)
                {
                    item.UpdateBySpawnerType(spawnerType);
                }
            }

            if (ButtonAddTroop != null)
            {
                // The add button appears only for RANDOM, the one type for which RefreshTroopList
                // shows every entry.
                ButtonAddTroop.SetActive(spawnerType == MapEditTroopSpawnerSaveData.EnumSpawnerType.RANDOM);
            }

            _isSetSpawnerType = false;
        }

        /// <summary>
        /// The UI is updated before CurrentData.SpawnerType is assigned; the rows built meanwhile
        /// are corrected by UpdateUISpawnerType's call to UpdateBySpawnerType.
        /// </summary>
        public void SetSpawnerType(MapEditTroopSpawnerSaveData.EnumSpawnerType spawnerType)
        {
            if (CurrentData == null)
            {
                return;
            }

            UpdateUISpawnerType(spawnerType);

            CurrentData.SpawnerType = spawnerType;

            if (GroupView != null)
            {
                GroupView.OnApplyChange();
                GroupView.UpdateSpawnerItem(CurrentData, CurrentIdx);
            }
        }

        /// <summary>
        /// Any open selection ends first. The new entry takes the DefineID of the first config in
        /// CurrentTroopList, or "" if that list is empty.
        /// </summary>
        public void OnClickAddNewTroopItem()
        {
            OnEndTroopSelect();

            if (CurrentData == null)
            {
                return;
            }

            MapEditTroopSpawnerTroopItem newItem = new MapEditTroopSpawnerTroopItem();
            string firstDefID = "";
            foreach (var t in CurrentTroopList)
            {
                firstDefID = t.DefineID;
                break;
            }
            newItem.TroopDefineID = firstDefID;

            CurrentData.ListTroopItem.Add(newItem);

            if (GroupView != null)
            {
                GroupView.OnApplyChange();
                GroupView.UpdateSpawnerItem(CurrentData, CurrentIdx);
            }

            RefreshTroopList();
        }

        /// <summary>
        /// groupIdx is the row's index in CurrentData.ListTroopItem; an out-of-range value makes
        /// RemoveAt throw. Unlike the other edits, this one calls only GroupView.OnApplyChange, not
        /// UpdateSpawnerItem.
        /// </summary>
        public void OnDeleteTroopItem(int groupIdx)
        {
            if (CurrentData == null)
            {
                return;
            }

            CurrentData.ListTroopItem.RemoveAt(groupIdx);

            OnApplyChange();
            OnEndTroopSelect();

            RefreshTroopList();
        }

        /// <summary>
        /// Returns 0 when no entry or list is bound; rows use the count to decide whether to show
        /// their delete button.
        /// </summary>
        public int GetTroopCount()
        {
            if (CurrentData == null)
            {
                return 0;
            }

            if (CurrentData.ListTroopItem == null)
            {
                return 0;
            }

            return CurrentData.ListTroopItem.Count;
        }

        public void OnApplyChange()
        {
            if (GroupView != null)
            {
                GroupView.OnApplyChange();
            }
        }
    }
}
