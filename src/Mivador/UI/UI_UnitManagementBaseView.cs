/*
 * Drives a unit-management panel that lists custom units grouped into sets. It has a unit tab, a
 * set tab, and detail panes for one unit or one set. Loading goes through Init, which restarts the
 * CoInit coroutine. CoInit rebuilds the default set and the given sets, then places each unit in
 * the set whose ListUnitID names it, or in the default set, yielding whenever a frame's time
 * budget is spent. Edits arrive through OnEditUnit, OnEditSet and OnChangeUnitSet, which move item
 * views between sets, keep ListUnitID of non-default sets in step, and save through
 * CustomUnitListLoader. CurrentMode decides which escape action is registered and how ResetFocus
 * picks a target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Mivador.Unit.HeroKeys;
using System;
using Mivador;

namespace Mivador.UI
{
    public class UI_UnitManagementBaseView : MonoBehaviour, IUnitBase, IUnitSelect, IUnitEdit
    {
        [Header("Preferences")]
        public bool AutoHideEmptySet = false;
        /// <summary>
        /// Sets CoInit's work budget per frame at 1/targetFps seconds, about 0.0167 s at 60. A
        /// value of 0 gives an infinite budget, so CoInit never yields.
        /// </summary>
        public int targetFps = 60;
        /// <summary>
        /// When true, LoadUndo sends the game-menu hide message and HidePanel sends the matching
        /// show message.
        /// </summary>
        public bool HideGamePanel = true;

        [Space(10)]
        public GameObject GORoot;
        public GameObject GOLoading;
        /// <summary>
        /// Holds the running CoInit. While it is non-null, TrySelectUnit only stores its key; the
        /// end-of-load callback in CoInit clears it.
        /// </summary>
        private Coroutine CoLoading;
        public GameObject GOAddUnit;
        public GameObject GOUnitListRoot;

        [Space(10)]
        public UI_UnitManagement_ModeSelect ModeSelect;
        public UI_UnitManagement_TabSet TabSet;

        public Button BtnCancelUnitMoveSet;
        public GameObject GOCursorMoveSet;

        public UI_UnitManagement_TabUnit TabUnit;

        [Space(10)]
        public UI_UnitManagement_UnitDetail TabUnitDetail;
        public UI_UnitManagement_SetDetail TabSetDetail;

        [Space(10)]
        public EnumUnitManagementView CurrentView;
        public EnumUnitManagementMode CurrentMode;
        public UnitListSetItem CurrentSet;
        public UI_UnitManagement_UnitItem CurrentUnit { get; set; }

        [SerializeField] private UnitManagementPreferences _Preferences;
        /// <summary>
        /// Lazily falls back to UnitManagementPreferences.DefaultPreference when no preferences
        /// object was assigned.
        /// </summary>
        public UnitManagementPreferences Preferences
        {
            get
            {
                if (_Preferences == null)
                {
                    _Preferences = UnitManagementPreferences.DefaultPreference;
                }
                return _Preferences;
            }
        }

        /// <summary>
        /// Maps SetID to set item; the default set is read by _DefaultSetKey. ResetUnitFocus,
        /// ResetSetFocus and TrySelectUnit scan it in the dictionary's enumeration order.
        /// </summary>
        [HideInInspector] public Dictionary<string, UnitListSetItem> ListUnitSet;
        /// <summary>
        /// Maps UnitID to unit data for every loaded unit; Clear replaces it. It uses
        /// Dictionary.Add, so a second unit with an existing UnitID throws.
        /// </summary>
        [HideInInspector] public Dictionary<string, CustomUnitData> DictUnits;
        
        /// <summary>
        /// When non-empty, CoInit loads only units whose UnitType is in this set; null or empty
        /// loads every unit.
        /// </summary>
        public HashSet<HeroType> SetUnitFilter;

        public HashSet<CustomUnitSetData.EnumSetSource> SetFilter;


        /// <summary>
        /// Points each assigned tab and detail pane back at this view before anything else runs. It
        /// then puts the panel into unit-select mode. OnExitSetEdit uses TabSet and TabUnitDetail
        /// without null checks, so both must be assigned.
        /// </summary>
        private void Awake()
        {
            // Only ListUnitSet is created here; DictUnits is first created by Clear at the start
            // of CoInit.
            ListUnitSet = new Dictionary<string, UnitListSetItem>();
            
            if (GORoot == null)
            {
                GORoot = this.gameObject;
            }

            if (TabSet != null)
            {
                TabSet.BaseView = this;
            }
            if (TabUnit != null)
            {
                TabUnit.BaseView = this;
                TabUnit.OnAwake();
            }

            if (TabUnitDetail != null)
            {
                TabUnitDetail.BaseView = this;
                TabUnitDetail.EditView = this;
            }
            if (TabSetDetail != null)
            {
                TabSetDetail.BaseView = this;
            }

            if (BtnCancelUnitMoveSet != null)
            {
                // Clearing first leaves ExitChangeUnitSet as the button's only listener, even if
                // Awake runs on a button that already had listeners.
                BtnCancelUnitMoveSet.onClick.RemoveAllListeners();
                BtnCancelUnitMoveSet.onClick.AddListener(ExitChangeUnitSet);
            }

            if (ModeSelect != null)
            {
                ModeSelect.ActionOnModeSelect.Add(UI_UnitManagement_ModeSelect.EnumMode.SET_EDIT, OnEnterSetEdit);
                ModeSelect.ActionOnModeSelect.Add(UI_UnitManagement_ModeSelect.EnumMode.UNIT_EDIT, OnExitSetEdit);
            }

            // Starts in UNIT_SELECT with the set detail hidden and the unit view shown.
            OnExitSetEdit();
        }

        /// <summary>
        /// Empties both tab lists and both lookups. TabUnit and TabSet must be assigned.
        /// </summary>
        public void Clear()
        {
            TabUnit.ClearList();
            TabSet.ClearList();
            DictUnits = new Dictionary<string, CustomUnitData>();
            ListUnitSet.Clear();
        }

        /// <summary>
        /// Builds the whole list from scratch. The default set comes first, then each given set,
        /// then each unit that passes SetUnitFilter. The coroutine yields when the time since the
        /// last yield passes the budget, for example once 0.02 s has passed against a 0.0167 s
        /// budget.
        /// </summary>
        public IEnumerator CoInit(List<CustomUnitData> unitList, List<CustomUnitSetData> setList)
        {
            Clear();

            if (GOUnitListRoot != null) GOUnitListRoot.SetActive(false);
            if (GOLoading != null) GOLoading.SetActive(true);

            if (TabSetDetail != null) TabSetDetail.GORoot.SetActive(false);
            if (TabUnitDetail != null) TabUnitDetail.Init(null);

            double tt = 1d / targetFps;

            // Filtering applies only when SetUnitFilter has at least one entry.
            var filter = false;
            if (SetUnitFilter != null && SetUnitFilter.Count > 0)
            {
                filter = true;
            }

            // Maps UnitID to SetID. If a unit is listed in several sets, the set processed last
            // wins, because later assignments overwrite earlier ones.
            Dictionary<string, string> dictUnitSet = new Dictionary<string, string>();

            // The default set is created and localized before the given sets, so default-placed
            // units always have a set to join.
            var dset = CustomUnitSetData.GetDefaultData();
            dset.SetDataLocalize();
            TabUnit.CreateSet(dset);

            UI_UnitManagement_UnitItem firstItem = null;
            // Marks the start of the current time slice; each yield resets it.
            var t00 = DateTime.Now;
            foreach (var set in setList)
            {
                TabUnit.CreateSet(set);

                foreach (var uid in set.ListUnitID)
                {
                    dictUnitSet[uid] = set.SetID;
                }

                var t0 = DateTime.Now;
                if ((t0 - t00).TotalSeconds > tt)
                {
                    t00 = t0;
                    yield return null;
                }
            }

            foreach (var unit in unitList)
            {
                if (!filter || SetUnitFilter.Contains(unit.UnitType))
                {
                    if (unit.CustomizedPortrait != null)
                    {
                        unit.CustomizedPortrait.GeneratePortrait();
                    }

                    // A unit named by no set's ListUnitID goes into the default set.
                    if (!dictUnitSet.TryGetValue(unit.UnitID, out var sid))
                    {
                        sid = CustomUnitSetData._DefaultSetKey;
                    }
                    var view = TabUnit.AddUnitToSet(unit, sid);
                    DictUnits.Add(unit.UnitID, unit);

                    if (firstItem == null)
                    {
                        firstItem = view;
                    }

                    var t0 = DateTime.Now;
                    if ((t0 - t00).TotalSeconds > tt)
                    {
                        t00 = t0;
                        yield return null;
                    }
                }
            }

            // Once every item exists, shows the list, initialises the set tab, switches to the
            // unit view, refreshes the mapping and scrolls to the top.
            if (GOUnitListRoot != null) GOUnitListRoot.SetActive(true);

            TabSet.Init();

            SwitchToUnitView();

            TabUnit.UpdateMapping(null);

            TabUnit.OnUnitListScroll(Vector2.zero);

            // Runs after the set filter is applied. CoLoading is cleared before TrySelectUnit,
            // because while it is set TrySelectUnit would just store the key again. The key stored
            // during loading is applied and then dropped.
            TabUnit.UpdateSetFilter(() =>
            {
                CoLoading = null;
                ResetFocus();
                TrySelectUnit(trySelectUnit);
                trySelectUnit = null;
            });
            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_UNIT_MANAEMENT_BASIC");

            if (GOLoading != null) GOLoading.SetActive(false);
        }

        /// <summary>
        /// Stops any earlier load so that only one CoInit fills the lists. The new one runs on the
        /// shared CoroutineUtil with scene lifetime.
        /// </summary>
        public void Init(List<CustomUnitData> unitList, List<CustomUnitSetData> setList)
        {
            if(CoLoading != null) Singleton<CoroutineUtil>.shared.StopCoroutine(CoLoading);

            CoLoading = Singleton<CoroutineUtil>.shared.StartCoroutine(CoInit(unitList, setList), EnumLifeTime.LIFETIME_SCENE);
        }

        #region Focus
        /// <summary>
        /// Focuses a set in both tabs and records it as CurrentSet.
        /// </summary>
        public void SetFocus(IUnitManageScroll sender, UnitListSetItem target)
        {
            TabUnit.SetFocus(sender, target);
            TabSet.SetFocus(sender, target);

            CurrentSet = target;
        }

        /// <summary>
        /// Focuses a unit in the unit tab and its owning set in the set tab, or no set when target
        /// is null. When select is true, it also calls OnSelect on target.
        /// </summary>
        public void SetFocus(IUnitManageScroll sender, UI_UnitManagement_UnitItem target, bool select = false)
        {
            TabUnit.SetFocus(sender, target);

            if (target != null)
            {
                TabSet.SetFocus(sender, target.ItemSet);
            }
            else
            {
                TabSet.SetFocus(sender, null);
            }
            
            if (select)
            {
                target.OnSelect();
            }
        }
        #endregion

        #region On Change
        /// <summary>
        /// Enters UNIT_MOVE_SET mode. It arms the set tab so that picking a set runs the callback,
        /// shows the cursor and cancel button, registers the escape action, disables unit editing
        /// and switches to the set view.
        /// </summary>
        public void OnChangeUnitSet(UI_UnitManagement_UnitItem item)
        {
            TabSet.SetSelectMode((i) =>
            {
                var data = item.Data;
                var sourceSet = item.ItemSet;

                // DEFAULT sets are not given the unit ID in their ListUnitID, so only other
                // sources are edited and saved. Default membership comes from the unit being in no
                // other set.
                if (sourceSet.SetData.SetSource != CustomUnitSetData.EnumSetSource.DEFAULT)
                {
                    sourceSet.SetData.ListUnitID.Remove(data.UnitID);
                    UpdateLocalSetData(sourceSet.SetData);
                }

                TabUnit.RemoveUnit(item);
                // Re-adding creates a new view for the unit in the chosen set. Reassigning item
                // makes the focus callback below select that new view.
                item = TabUnit.AddUnitToSet(data, i.SetID);

                var targetSet = item.ItemSet;
                // The target set's ID list is updated and saved only when that set is not DEFAULT.
                if (targetSet.SetData.SetSource != CustomUnitSetData.EnumSetSource.DEFAULT)
                {
                    targetSet.SetData.ListUnitID.Add(data.UnitID);
                    UpdateLocalSetData(targetSet.SetData);
                }

                TabSet.SetSelectMode(null, true);

                // Leaves move mode before the mapping refresh; the refresh callback then selects
                // and focuses the moved unit.
                ExitChangeUnitSet();
                TabUnit.UpdateMapping(() =>
                {
                    item.OnSelect();
                    SetFocus(null, item);
                });


                CurrentSet = targetSet;
            }, true);

            if (GOCursorMoveSet != null) GOCursorMoveSet.SetActive(true);
            if (BtnCancelUnitMoveSet != null) BtnCancelUnitMoveSet.gameObject.SetActive(true);
            CurrentMode = EnumUnitManagementMode.UNIT_MOVE_SET;
            MapEditEscapeController.current.RegisterAction(ExitChangeUnitSet,"UNIT_CHANGE_SET", "UNIT_MANAGEMENT");

            TabUnitDetail.ToggleUnitEditButton(false);

            SwitchToSetView();
        }

        /// <summary>
        /// Leaves move mode; OnEnterSetEdit and OnExitSetEdit also call it in other modes. Mode and
        /// view change only from UNIT_MOVE_SET. The cursor, cancel button and set-tab select
        /// callback are always cleared.
        /// </summary>
        public void ExitChangeUnitSet()
        {
            MapEditEscapeController.current.UnregisterAction("UNIT_CHANGE_SET", false);
            if (CurrentMode == EnumUnitManagementMode.UNIT_MOVE_SET)
            {
                CurrentMode = EnumUnitManagementMode.UNIT_SELECT;
                SwitchToUnitView();
            }
            if (GOCursorMoveSet != null) GOCursorMoveSet.SetActive(false);
            if (BtnCancelUnitMoveSet != null) BtnCancelUnitMoveSet.gameObject.SetActive(false);
            
            TabUnitDetail.ToggleUnitEditButton(true);

            TabSet.SetSelectMode(null, true);
        }

        /// <summary>
        /// Handles three cases. A null item with data creates a set. An item with null data deletes
        /// the set. Both present replace the set's data. Afterwards it saves, picks CurrentSet,
        /// refocuses after the mapping refresh and refreshes the set detail.
        /// </summary>
        public void OnEditSet(UnitListSetItem item, CustomUnitSetData data)
        {
            if (TabSetDetail == null)
            {
                return;
            }

            if (item == null)
            {
                if (data == null) return;

                // Draws random non-negative numeric IDs until the ID is non-empty and not yet used
                // by any set.
                while (string.IsNullOrEmpty(data.SetID) || ListUnitSet.ContainsKey(data.SetID))
                {
                    data.SetID = ((int)(UnityEngine.Random.value * int.MaxValue)).ToString();
                }

                item = TabUnit.CreateSet(data);
                TabSet.AddSet(item, true);

                // Passing no previous data moves every unit listed in the new set out of the
                // default set into it.
                UpdateSetUnit(null, data);
            }
            else if (data == null)
            {
                // Units of the deleted set are re-added under the default set before the set's
                // views are deleted.
                foreach(var unit in item.ListUnit)
                {
                    TabUnit.AddUnitToSet(unit.Data, CustomUnitSetData._DefaultSetKey);
                }

                TabUnit.DeleteSet(item);
                TabSet.DeleteSet(item);

                // DeleteLocalSetData does nothing for the default set, so only custom sets lose
                // their saved file.
                DeleteLocalSetData(item.SetData);
                ListUnitSet.Remove(item.SetData.SetID);

                item = null;
            }
            else
            {
                // Moves units by comparing old and new membership, then re-initialises both views
                // and finally swaps in the new data.
                var oldData = item.SetData;

                UpdateSetUnit(oldData, data);

                item.TargetItem.Init(data);
                item.SetTitle.Init(data);

                item.SetData = data;
            }

            if (item != null)
            {
                UpdateLocalSetData(data);
            }

            // After a deletion, CurrentSet falls back to the first entry in ListUnitSet, or null
            // when none remain.
            if (item == null)
            {
                foreach(var i in ListUnitSet.Values)
                {
                    item = i;
                    break;
                }
            }

            CurrentSet = item;

            TabUnit.UpdateMapping(() =>
            {
                SetFocus(null, item);
            });

            TabSetDetail.Init(CurrentSet);
        }

        /// <summary>
        /// Moves unit views to match a membership change. Units only in previousData go back to the
        /// default set; units only in data move from the default set into data's set. For example,
        /// old {A,B} and new {B,C} send A to default and bring C in. IDs missing from DictUnits,
        /// such as units removed by SetUnitFilter, are ignored.
        /// </summary>
        void UpdateSetUnit(CustomUnitSetData previousData, CustomUnitSetData data)
        {
            List<CustomUnitData> AddSource = new List<CustomUnitData>();
            List<CustomUnitData> RemoveSource = new List<CustomUnitData>();

            UnitListSetItem previousItem = null;
            if (previousData != null)
            {
                // The dictionary indexer throws if the set or the default set is not in
                // ListUnitSet.
                previousItem = ListUnitSet[previousData.SetID];
            }
            var defaultItem = ListUnitSet[CustomUnitSetData._DefaultSetKey];

            if (previousData != null)
            {
                foreach (var sid in previousData.ListUnitID)
                {
                    if (data == null || !data.ListUnitID.Contains(sid))
                    {
                        if (DictUnits.ContainsKey(sid))
                        {
                            RemoveSource.Add(DictUnits[sid]);
                        }
                    }
                }
            }

            if (data != null)
            {
                foreach (var sid in data.ListUnitID)
                {
                    if (previousData == null || !previousData.ListUnitID.Contains(sid))
                    {
                        if (DictUnits.ContainsKey(sid))
                        {
                            AddSource.Add(DictUnits[sid]);
                        }
                    }
                }
            }

            if (previousItem != null)
            {
                foreach (var remove in RemoveSource)
                {
                    var item = previousItem.ListUnit.Find((i) => i.Data == remove);

                    TabUnit.RemoveUnit(item);
                    TabUnit.AddUnitToSet(remove, CustomUnitSetData._DefaultSetKey);
                }
            }

            if (data != null)
            {
                foreach (var add in AddSource)
                {
                    // Looks for the added unit's view only among the default set's units.
                    var item = defaultItem.ListUnit.Find((i) => i.Data == add);

                    TabUnit.RemoveUnit(item);
                    TabUnit.AddUnitToSet(add, data.SetID);
                }
            }
        }

        /// <summary>
        /// Handles three cases. A null item with data adds a unit to the default set and selects
        /// it. An item with null data deletes it. Both present replace its data. Afterwards it
        /// saves, refocuses after the mapping refresh and refreshes the unit detail.
        /// </summary>
        public void OnEditUnit(UI_UnitManagement_UnitItem item, CustomUnitData data)
        {
            if (item == null)
            {
                if(data == null)
                {
                    return;
                }

                item = TabUnit.AddUnitToSet(data, CustomUnitSetData._DefaultSetKey);
                // DictUnits.Add throws on a duplicate UnitID; SetUniqueUnitID can be run on the
                // data first to avoid that.
                DictUnits.Add(data.UnitID, data);

                SetFocus(null, item, true);
            }
            else if (data == null)
            {
                DeleteLocalUnitData(item.Data);
                // The owning set's ID list is edited and saved only for non-DEFAULT sets, which
                // keep their own member lists.
                if (item.ItemSet.SetData.SetSource != CustomUnitSetData.EnumSetSource.DEFAULT)
                {
                    item.ItemSet.SetData.ListUnitID.Remove(item.Data.UnitID);
                    UpdateLocalSetData(item.ItemSet.SetData);
                }
                DictUnits.Remove(item.Data.UnitID);
                TabUnit.RemoveUnit(item);

                item = null;
            }
            else
            {
                DictUnits[data.UnitID] = data;
                item.Init(data);
            }

            if (item != null)
            {
                UpdateLocalUnitData(data);
            }
            TabUnit.UpdateMapping(() =>
            {
                SetFocus(null, item, false);
            });

            TabUnitDetail.Init(item);
            
        }

        /// <summary>
        /// Gives data a UnitID not yet in DictUnits. An empty ID is regenerated first, then
        /// regeneration repeats while the ID is taken; ending the loop depends on ReGenerateID
        /// producing a free ID.
        /// </summary>
        public void SetUniqueUnitID(CustomUnitData data)
        {
            if (data == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(data.UnitID))
            {
                data.ReGenerateID();
            }
            while (DictUnits.ContainsKey(data.UnitID))
            {
                data.ReGenerateID();
            }
        }
        #endregion


        #region Table Management

        /// <summary>
        /// Unfolds the unit tab, folds the set tab and shows the add-unit button.
        /// </summary>
        public void SwitchToUnitView()
        {
            TabSet.ToggleTabFold(true);
            TabUnit.ToggleTabFold(false);
            if (GOAddUnit != null) GOAddUnit.SetActive(true);

            CurrentView = EnumUnitManagementView.UNIT;
        }

        /// <summary>
        /// Unfolds the set tab, folds the unit tab and hides the add-unit button.
        /// </summary>
        public void SwitchToSetView()
        {
            TabSet.ToggleTabFold(false);
            TabUnit.ToggleTabFold(true);
            if (GOAddUnit != null) GOAddUnit.SetActive(false);

            CurrentView = EnumUnitManagementView.SET;
        }

        public enum EnumUnitManagementView
        {
            UNIT,
            SET,
        }

        public enum EnumUnitManagementMode
        {
            UNIT_SELECT,
            UNIT_MOVE_SET,
            SET_EDIT,
        }

        /// <summary>
        /// Bundles a set's data with the views that show it: its set-tab item, its unit items, its
        /// title and its tail object.
        /// </summary>
        public class UnitListSetItem
        {
            public CustomUnitSetData SetData;
            public UI_UnitManagement_SetItem TargetItem;
            public List<UI_UnitManagement_UnitItem> ListUnit = new List<UI_UnitManagement_UnitItem>();
            public UI_UnitManagement_SetTitleItem SetTitle;
            public GameObject SetTail;
            public float SetTop;
            public float SetLength;
            public bool SetHidden;
        }

        /// <summary>
        /// Switches between UNIT_SELECT and SET_EDIT; it does nothing in UNIT_MOVE_SET.
        /// </summary>
        public void ToggleSetEditMode()
        {
            switch (CurrentMode)
            {
                case EnumUnitManagementMode.UNIT_SELECT:
                    OnEnterSetEdit();
                    break;
                case EnumUnitManagementMode.SET_EDIT:
                    OnExitSetEdit();
                    break;
            }
        }

        /// <summary>
        /// Does nothing without a set detail pane. ExitChangeUnitSet runs before the set tab is
        /// armed, because it clears the set tab's select callback. The armed callback focuses the
        /// picked set and shows it in the detail pane.
        /// </summary>
        public void OnEnterSetEdit()
        {
            if(TabSetDetail == null)
            {
                return;
            }
            CurrentMode = EnumUnitManagementMode.SET_EDIT;

            ExitChangeUnitSet();
            TabSet.SetSelectMode((i) =>
            {
                TabSet.SetFocus(null, ListUnitSet[i.SetID]);
                CurrentSet = ListUnitSet[i.SetID];
                TabSetDetail.Init(CurrentSet);
            }, false);
            TabSet.OnEnterSetEdit();

            TabUnitDetail.ToggleActive(false);
            TabUnitDetail.Init(null);

            TabSetDetail.GORoot.SetActive(true);
            TabSetDetail.Init(CurrentSet);

            MapEditEscapeController.current.RegisterAction(OnExitSetEdit,"UNIT_SET_EDIT", "UNIT_MANAGEMENT");

            SwitchToSetView();

            if (ModeSelect != null)
            {
                ModeSelect.SelectMode(UI_UnitManagement_ModeSelect.EnumMode.SET_EDIT, true);
            }

            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_UNIT_MANAEMENT_SET_EDIT");
        }

        /// <summary>
        /// The mode is set to UNIT_SELECT before ResetFocus, so ResetFocus chooses a unit rather
        /// than a set. The unit detail pane is re-enabled and shows CurrentUnit again.
        /// </summary>
        public void OnExitSetEdit()
        {

            TabSet.SetSelectMode(null, false);
            SetFocus(null, CurrentSet);

            CurrentMode = EnumUnitManagementMode.UNIT_SELECT;
            ExitChangeUnitSet();
            TabSet.OnExitSetEdit();
            
            TabUnitDetail.ToggleActive(true);
            TabUnitDetail.Init(CurrentUnit);

            if (TabSetDetail != null)
            {
                TabSetDetail.GORoot.SetActive(false);
            }

            SwitchToUnitView();

            MapEditEscapeController.current.UnregisterAction("UNIT_SET_EDIT", false);

            ResetFocus();
            if (ModeSelect != null)
            {
                ModeSelect.SelectMode(UI_UnitManagement_ModeSelect.EnumMode.UNIT_EDIT, true);
            }
        }

        /// <summary>
        /// Focuses a unit in UNIT_SELECT mode and a set in every other mode.
        /// </summary>
        public void ResetFocus()
        {
            switch(CurrentMode)
            {
                case EnumUnitManagementMode.UNIT_SELECT:
                    ResetUnitFocus();
                    break;
                default:
                    ResetSetFocus();
                    break;
            }
        }

        /// <summary>
        /// Selects the first unit of the first set that has units and whose set item is active in
        /// the hierarchy, then focuses that set. When no set qualifies, it clears the current unit.
        /// </summary>
        public void ResetUnitFocus()
        {
            foreach (var us in ListUnitSet.Values)
            {
                if (us.ListUnit.Count > 0 && us.TargetItem != null && us.TargetItem.gameObject.activeInHierarchy)
                {
                    us.ListUnit[0].OnSelect();
                    SetFocus(null, us);
                    return;
                }
            }

            OnSelectUnit(null);
        }

        /// <summary>
        /// Clicks the first set that has units and an active set item; it does nothing when none
        /// qualifies.
        /// </summary>
        public void ResetSetFocus()
        {
            foreach (var us in ListUnitSet.Values)
            {
                if (us.ListUnit.Count > 0 && us.TargetItem.gameObject.activeInHierarchy)
                {
                    us.TargetItem.OnSetClicked();
                    return;
                }
            }
        }

        /// <summary>
        /// Records the unit as CurrentUnit, which OnExitSetEdit restores into the detail pane, and
        /// shows it now.
        /// </summary>
        public void OnSelectUnit(UI_UnitManagement_UnitItem unit)
        {
            CurrentUnit = unit;
            TabUnitDetail.Init(unit);
        }
        #endregion

        #region Save Data
        /// <summary>
        /// Key waiting to be applied by TrySelectUnit at the end of CoInit.
        /// </summary>
        string trySelectUnit = null;
        /// <summary>
        /// Selects a unit by key. If loading is in progress, the key is stored and applied when
        /// the list is shown. A key that resolves to a HeroType selects that type's "DEFAULT_" unit.
        /// Any other key is matched against UnitID, and the first match in set order wins.
        /// </summary>
        public void TrySelectUnit(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            if (CoLoading != null)
            {
                trySelectUnit = key;
                return;
            }

            // Any exception from GetTypeByKey is swallowed, leaving Undefine, so the key is then
            // matched as a UnitID.
            var type = HeroType.Undefine;
            try
            {
                type = GetTypeByKey(key);
            }
            catch
            {
            }

            UI_UnitManagement_UnitItem item = null;

            if (type == HeroType.Undefine)
            {
                foreach (var us in ListUnitSet.Values)
                {
                    if (item != null) break;

                    foreach (var unit in us.ListUnit)
                    {
                        if (unit.Data.UnitID == key)
                        {
                            item = unit;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (var us in ListUnitSet.Values)
                {
                    if (item != null) break;

                    foreach (var unit in us.ListUnit)
                    {
                        // Matches the placeholder IDs built by LoadFromList, so a key resolving to
                        // type T selects the unit "DEFAULT_T".
                        if (unit.Data.UnitID == "DEFAULT_" + type.ToString())
                        {
                            item = unit;
                            break;
                        }
                    }
                }
            }

            if (item != null)
            {
                SetFocus(null, item, true);
            }
        }

        /// <summary>
        /// Reads each unit file listed by MapEditSaveDataMgr and keeps every one that loads as
        /// non-null.
        /// </summary>
        public List<CustomUnitData> LoadUnitListFromLocalData()
        {
            var t0 = DateTime.Now;

            var files = Singleton<MapEditSaveDataMgr>.shared.GetAllUnitData();

            List<CustomUnitData> data = new List<CustomUnitData>();
            int count = 0;
            foreach (var f in files)
            {
                var d = Singleton<MapEditSaveDataMgr>.shared.GetUnitData(f);
                if (d != null)
                {
                    data.Add(d);
                    count++;
                }
            }

            var t1 = DateTime.Now;

            return data;
        }

        public void UpdateLocalUnitData(CustomUnitData data)
        {
            CustomUnitListLoader.current.UpdateLocalUnitData(data, false);
        }

        public void DeleteLocalUnitData(CustomUnitData data)
        {
            CustomUnitListLoader.current.UpdateLocalUnitData(data, true);
        }

        /// <summary>
        /// Reads each saved set file, skipping null results and any set stored under the default
        /// key, because CoInit creates the default set itself.
        /// </summary>
        public List<CustomUnitSetData> LoadSetListFromLocalData()
        {
            var t0 = DateTime.Now;

            var files = Singleton<MapEditSaveDataMgr>.shared.GetAllSetData();

            List<CustomUnitSetData> data = new List<CustomUnitSetData>();
            int count = 0;
            foreach (var f in files)
            {
                var d = Singleton<MapEditSaveDataMgr>.shared.GetSetData(f);
                if (d != null)
                {
                    if (d.SetID != CustomUnitSetData._DefaultSetKey)
                    {
                        data.Add(d);
                        count++;
                    }
                }
            }

            var t1 = DateTime.Now;
            
            return data;
        }

        public void UpdateLocalSetData(CustomUnitSetData data)
        {
            CustomUnitListLoader.current.UpdateLocalSetData(data, false);
        }

        /// <summary>
        /// The default set is never deleted from storage.
        /// </summary>
        public void DeleteLocalSetData(CustomUnitSetData data)
        {
            if (data.SetID == CustomUnitSetData._DefaultSetKey)
            {
                return;
            }
            CustomUnitListLoader.current.UpdateLocalSetData(data, true);
        }

        /// <summary>
        /// Reads units and sets synchronously, then starts the staged load.
        /// </summary>
        public void LoadData()
        {
            var ul = LoadUnitListFromLocalData();
            var sl = LoadSetListFromLocalData();
            Init(ul, sl);
        }

        /// <summary>
        /// Does nothing when no map editor is current.
        /// </summary>
        public void LoadFromMapEditor(bool loadDefaultUnit = false)
        {
            var editor = TestTiledMapEdit.current;
            if (editor != null)
            {
                LoadFromList(editor.TargetUnitList, editor.TargetSetList, loadDefaultUnit);
            }
        }

        public void LoadFromUnitLoader()
        {            
            StartCoroutine(CoLoadFromLoader());
        }

        /// <summary>
        /// Runs on this component, so it stops if the GameObject is deactivated. It waits a frame
        /// at a time while the loader is busy, then loads its results; with no loader it does
        /// nothing.
        /// </summary>
        IEnumerator CoLoadFromLoader()
        {
            var loader = CustomUnitListLoader.current;
            if (loader != null)
            {
                while (loader.InProgress)
                {
                    yield return null;
                }

                LoadFromList(loader.LoadedUnits, loader.LoadedSets);
            }
        }

        /// <summary>
        /// Copies both inputs into new lists. With loadDefaultUnit, one uninitialised placeholder
        /// per HeroType except Undefine is put at the front in enum order. For example, three
        /// defined types take indices 0, 1 and 2 ahead of the loaded units.
        /// </summary>
        public void LoadFromList(IEnumerable<CustomUnitData> ul, IEnumerable<CustomUnitSetData> sl, bool loadDefaultUnit = false)
        {
            var unit = new List<CustomUnitData>(ul);
            if (loadDefaultUnit)
            {
                var array = Enum.GetValues(typeof(HeroType));
                int p = 0;
                foreach (var t in array)
                {
                    if((HeroType)t == HeroType.Undefine)
                    {
                        continue;
                    }

                    CustomUnitData data = new CustomUnitData();
                    data.UnitType = (HeroType)t;
                    data.UnitID = "DEFAULT_" + t.ToString();
                    data._Init = false;

                    unit.Insert(p++, data);
                }
            }

            var set = new List<CustomUnitSetData>(sl);

            Init(unit, set);
        }

        /// <summary>
        /// Invoked by HidePanel after the panel is hidden.
        /// </summary>
        public Action ActionOnClosePanel;

        public void LoadUndo()
        {
            LoadUndo(false);
        }

        /// <summary>
        /// Activates the panel before loading, so the loader coroutine can run on this component.
        /// It hides the game menu when HideGamePanel is set and registers HidePanel as the escape
        /// action.
        /// </summary>
        public void LoadUndo(bool loadDefault)
        {
            gameObject.SetActive(true);
            
            if (HideGamePanel)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_GAMEMENU_HIDE", null, null);
            }
            
            LoadFromUnitLoader();
            
            MapEditEscapeController.current.RegisterAction(HidePanel, "UNIT_MANAGEMENT");
        }

        /// <summary>
        /// Reverses LoadUndo: hides the panel, shows the game menu again when HideGamePanel is set,
        /// notifies listeners and unregisters the escape action.
        /// </summary>
        public void HidePanel()
        {
            gameObject.SetActive(false);

            if (HideGamePanel)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_GAMEMENU_SHOW", null, null);
            }

            ActionOnClosePanel?.Invoke();

            MapEditEscapeController.current.UnregisterAction("UNIT_MANAGEMENT", false);
        }

        /// <summary>
        /// Builds two BUILD_IN sets from the editor's unit list and puts the first units into the
        /// first set. count starts at 5 and is checked after each add, so six IDs are added before
        /// the loop breaks.
        /// </summary>
        public void TestLoad()
        {
            List<CustomUnitData> ul = new List<CustomUnitData>(TestTiledMapEdit.current.TargetUnitList);
            List<CustomUnitSetData> sl = new List<CustomUnitSetData>();

            var s0 = new CustomUnitSetData("TestSet0", "测试组0", "-", CustomUnitSetData.EnumSetSource.BUILD_IN);
            var s1 = new CustomUnitSetData("TestSet1", "测试组1", "-", CustomUnitSetData.EnumSetSource.BUILD_IN);

            int count = 5;
            sl.Add(s0);
            sl.Add(s1);
            foreach (var unit in ul)
            {
                s0.ListUnitID.Add(unit.UnitID);
                if (count-- == 0)
                {
                    break;
                }
            }

            Init(ul, sl);
        }

        /// <summary>
        /// Leaves move mode first. A non-null filter is copied into each tab and reapplied, and the
        /// unit tab resets focus once done. A null filter keeps the current filters, and the click
        /// sound plays either way.
        /// </summary>
        public void UpdateFilter(List<CustomUnitSetData.EnumSetSource> filter)
        {
            if (CurrentMode == EnumUnitManagementMode.UNIT_MOVE_SET)
            {
                ExitChangeUnitSet();
            }

            if (filter != null)
            {
                if (TabUnit != null)
                {
                    TabUnit.SetSourceFilter = new List<CustomUnitSetData.EnumSetSource>(filter);
                    TabUnit.UpdateSetFilter(ResetFocus);
                }
                if (TabSet != null)
                {
                    TabSet.SetSourceFilter = new List<CustomUnitSetData.EnumSetSource>(filter);
                    TabSet.UpdateSetFilter();
                }
            }

            
            AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Click_2D", false);
        }
        #endregion
    }
}
