/*
 * Shows a pooled list of troop definition items for a map editor and lets the user focus and
 * select one. A refresh recycles the current items to a stack and rebuilds one item per
 * WFCTroopSpawnConfig. The filter tabs then show or hide each item by comparing its GroupID with
 * currentFilterGroupID: Same_Group shows matching groups and Other_Group shows the rest. Focusing
 * an item switches the tab to its group's side, and the selection is passed out through
 * ActionOnSelectItem and ActionOnClosePanel. Tutorial keys are renumbered after every add or
 * remove.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

namespace Mivador.UI
{
    public class UI_MapEditTroopList : MonoBehaviour, ITroopSelector
    {
        [Serializable]
        public class ItemFilterTab
        {
            public Toggle TogTarget;
            public EnumFilterType FilterType;
        }

        /// <summary>
        /// With UseFilter on and a group set, None matches neither rule in RefreshTroopList or
        /// UpdateFilter, so every item is hidden.
        /// </summary>
        public enum EnumFilterType
        {
            Same_Group,
            Other_Group,
            None,
        }
        public List<ItemFilterTab> ListFilterTabs;

        EnumFilterType _CurrentFilterType = EnumFilterType.None;
        public EnumFilterType CurrentFilterType
        {
            get => _CurrentFilterType;
            set
            {
                // Assigning the same value does nothing; RefreshTroopList(string, ...) relies on
                // this by passing through None so the later restore counts as a change and runs
                // UpdateFilter.
                if (_CurrentFilterType == value)
                {
                    return;
                }
                if (_isUpdateFilter)
                {
                    return;
                }
                _CurrentFilterType = value;
                // The flag makes any setter call that arrives while the tab toggle is being
                // switched on return early, so toggle handlers cannot re-enter.
                _isUpdateFilter = true;
                var findTab = ListFilterTabs.Find(i => i.FilterType == CurrentFilterType);
                if (findTab != null)
                {
                    findTab.TogTarget.isOn = true;
                }
                _isUpdateFilter = false;
                // Switching to None updates the tab only; item visibility stays as it was.
                if (value != EnumFilterType.None)
                {
                    UpdateFilter();
                }
            }
        }
        bool _isUpdateFilter;

        public bool UseFilter;

        //玩家用的行动卡，引导文件：
        public string TroopItemTutorialPrefix;

        public Transform TroopContainer;
        public GameObject PrefabTroopItem;
        /// <summary>
        /// Pool of recycled items, each inactive and moved to the front of the container.
        /// </summary>
        Stack<UI_MapEditTroopDefinitionItem> empiedTroopItem = new Stack<UI_MapEditTroopDefinitionItem>();
        private void RecollectTroopItem(UI_MapEditTroopDefinitionItem item)
        {
            item.gameObject.SetActive(false);
            item.transform.SetAsFirstSibling();
            empiedTroopItem.Push(item);
        }

        /// <summary>
        /// A popped item is still inactive, and callers set its active state themselves; new
        /// instances are created under TroopContainer.
        /// </summary>
        public GameObject GetNewPrefabTroopItem()
        {
            if (empiedTroopItem.TryPop(out var item))
            {
                return item.gameObject;
            }
            return GameObject.Instantiate(PrefabTroopItem, TroopContainer);
        }

        public List<UI_MapEditTroopDefinitionItem> ListTroopItem;

        IUITroopDefItem FocusedItem;

        public Action<IUITroopDefItem> ActionOnSelectItem;
        public bool AutoSave = true;
        public Action ActionOnClosePanel;

        /// <summary>
        /// Group ID the filter compares against; -1 turns filtering off.
        /// </summary>
        int currentFilterGroupID = -1;
        /// <summary>
        /// Last list passed in, reused by the one-argument RefreshTroopList and searched by defID
        /// for focus.
        /// </summary>
        System.Collections.Generic.IEnumerable<WFCTroopSpawnConfig> currentTroopList;
        public void ClearTroopList()
        {
            if (ListTroopItem != null)
            {
                foreach (var item in ListTroopItem)
                {
                    if (item != null)
                    {
                        RecollectTroopItem(item);
                    }
                }
            }
            ListTroopItem.Clear();
        }

        public void UpdateFilter_SameGroup(bool isOn)
        {
            if (isOn)
            {
                CurrentFilterType = EnumFilterType.Same_Group;
            }
        }
        public void UpdateFilter_OtherGroup(bool isOn)
        {
            if (isOn)
            {
                CurrentFilterType = EnumFilterType.Other_Group;
            }
        }

        public void RefreshTroopList(int overrideGroupID = -1)
        {
            RefreshTroopList(currentTroopList, overrideGroupID);
        }

        public void RefreshTroopList(System.Collections.Generic.IEnumerable<WFCTroopSpawnConfig> troopList, int overrideGroupID = -1)
        {
            currentFilterGroupID = overrideGroupID;
            currentTroopList = troopList;

            ClearTroopList();

            if (troopList != null)
            {
                foreach (var t in troopList)
                {
                    bool isEnable = true;
                    // Example with group 2: an item in group 2 stays active only under Same_Group,
                    // and an item in group 5 only under Other_Group. With UseFilter off or group
                    // -1, every item is active.
                    if (UseFilter && overrideGroupID > -1)
                    {
                        if (t.GroupID == overrideGroupID && CurrentFilterType != EnumFilterType.Same_Group)
                        {
                            isEnable = false;
                        }
                        if (t.GroupID != overrideGroupID && CurrentFilterType != EnumFilterType.Other_Group)
                        {
                            isEnable = false;
                        }
                    }
                    var itemGO = GetNewPrefabTroopItem();
                    var item = itemGO.GetComponent<UI_MapEditTroopDefinitionItem>();
                    itemGO.SetActive(isEnable);
                    if (item != null)
                    {
                        UpdateTroopItem(item, t, overrideGroupID);
                    }
                }
            }
        }

        public void UpdateFilter()
        {
            foreach (var item in this.ListTroopItem)
            {
                bool isEnable = true;
                if (UseFilter && currentFilterGroupID > -1)
                {
                    if (item.TroopConfig.GroupID == currentFilterGroupID && CurrentFilterType != EnumFilterType.Same_Group)
                    {
                        isEnable = false;
                    }
                    if (item.TroopConfig.GroupID != currentFilterGroupID && CurrentFilterType != EnumFilterType.Other_Group)
                    {
                        isEnable = false;
                    }
                }
                item.gameObject.SetActive(isEnable);
            }
        }

        public void RefreshTroopList(string defID, System.Collections.Generic.IEnumerable<WFCTroopSpawnConfig> troopList, int overrideGroupID = -1)
        {
            // Forcing None first lets the final assignment count as a change and run UpdateFilter
            // again over the rebuilt items.
            var oldWasFilterType = CurrentFilterType;
            CurrentFilterType = EnumFilterType.None;

            if (string.IsNullOrEmpty(defID))
            {
                RefreshTroopList(troopList, overrideGroupID);
                CurrentFilterType = oldWasFilterType;
                return;
            }

            RefreshTroopList(troopList, overrideGroupID);
            if (currentTroopList == null)
            {
                CurrentFilterType = oldWasFilterType;
                return;
            }

            // The first config with a matching DefineID wins: its group picks the tab, and only
            // the item holding that same config object is marked focused. FocusedItem is not
            // changed here.
            WFCTroopSpawnConfig focus = null;
            foreach (var t in currentTroopList)
            {
                if (t.DefineID == defID)
                {
                    focus = t;
                    break;
                }
            }
            if (focus != null)
            {
                if (focus.GroupID == currentFilterGroupID)
                {
                    CurrentFilterType = EnumFilterType.Same_Group;
                }
                else
                {
                    CurrentFilterType = EnumFilterType.Other_Group;
                }
                foreach (var item in this.ListTroopItem)
                {
                    item.SetFocus(item.TroopConfig == focus);
                }
            }
            else
            {
                CurrentFilterType = oldWasFilterType;
            }
        }

        public void UpdateFocus(string defID)
        {
            // If no item has the ID, target stays null and UpdateFocus clears the current focus.
            UI_MapEditTroopDefinitionItem target = null;
            foreach (var item in this.ListTroopItem)
            {
                if (item.TroopConfig.DefineID == defID)
                {
                    target = item;
                    break;
                }
            }
            UpdateFocus(target);
        }

        public void UpdateFocus(IUITroopDefItem defItem)
        {
            // The previous item is told it lost selection before the new one takes over.
            if (FocusedItem != null)
            {
                FocusedItem.OnCancelSelect();
            }
            FocusedItem = defItem;
            if (FocusedItem != null)
            {
                // The tab follows the focused item, e.g. group 2 with currentFilterGroupID 2
                // selects Same_Group.
                if (FocusedItem.TroopConfig.GroupID == currentFilterGroupID)
                {
                    CurrentFilterType = EnumFilterType.Same_Group;
                }
                else
                {
                    CurrentFilterType = EnumFilterType.Other_Group;
                }
                FocusedItem.OnModify();
            }
        }

        /// <summary>
        /// Rebinds a pooled item to this list and config, clears its focus and appends it to
        /// ListTroopItem, which UpdateFilter and the focus methods walk.
        /// </summary>
        public void UpdateTroopItem(UI_MapEditTroopDefinitionItem item, WFCTroopSpawnConfig t, int overrideGroupID)
        {
            if (item != null)
            {
                item._Controller = this;
                item.OverrideGroupID = overrideGroupID;
                item.TroopConfig = t;
                item.SetFocus(false);
                ListTroopItem.Add(item);
            }
        }

        public void RefreshTroopTutorialKey()
        {
            // Numbers keys over non-null items in list order, e.g. prefix T gives T0, T1, T2; when
            // an item has no focus target, one is added to ButtonCreateTroop's object or to the
            // item itself.
            int i = 0;
            foreach (var t in ListTroopItem)
            {
                if (t == null) continue;
                var btn = t.GetComponentInChildren<UI_TutorialButtonFocusTarget>();
                if (btn == null)
                {
                    btn = (t.ButtonCreateTroop == null ? t.gameObject : t.ButtonCreateTroop.gameObject).AddComponent<UI_TutorialButtonFocusTarget>();
                }
                btn.UpdateTargetKey($"{TroopItemTutorialPrefix}{i++}");
            }
        }

        public void UpdateCustomUnit()
        {
            foreach (var t in this.ListTroopItem)
            {
                // Refreshes unit overrides from CustomUnitListLoader by UnitID and stores a
                // duplicate of the loaded data when one is found.
                if (t.TroopConfig.OverrideUnitData != null && t.TroopConfig.OverrideUnitData._Init)
                {
                    var overrideData = CustomUnitListLoader.current.GetUnit(t.TroopConfig.OverrideUnitData.UnitID);
                    if (overrideData != null)
                    {
                        t.TroopConfig.OverrideUnitData = overrideData.Duplicate();
                    }
                }
                if (t.TroopConfig.OverrideHeroData != null && t.TroopConfig.OverrideHeroData._Init)
                {
                    var overrideData = CustomUnitListLoader.current.GetUnit(t.TroopConfig.OverrideHeroData.UnitID);
                    // A loaded hero is kept only if its UnitKey equals the config's UnitType;
                    // otherwise the hero override is dropped when HeroType differs from UnitType
                    // and left as is when they match.
                    if (overrideData != null && overrideData.UnitKey != t.TroopConfig.UnitType)
                    {
                        overrideData = null;
                    }
                    if (overrideData != null)
                    {
                        t.TroopConfig.OverrideHeroData = overrideData.Duplicate();
                    }
                    else if (t.TroopConfig.HeroType != t.TroopConfig.UnitType)
                    {
                        t.TroopConfig.OverrideHeroData = null;
                    }
                }
                // Every item is initialized again, with or without overrides.
                t.Init();
            }
        }

        public UI_MapEditTroopDefinitionItem AddTroop(WFCTroopSpawnConfig config, int overrideGroupId = -1)
        {
            var itemGO = GetNewPrefabTroopItem();
            var item = itemGO.GetComponent<UI_MapEditTroopDefinitionItem>();
            // Recycled items sit at the front, so the new one is moved to the end; it is shown
            // whatever the current filter is.
            itemGO.transform.SetAsLastSibling();
            UpdateTroopItem(item, config, overrideGroupId);
            itemGO.SetActive(true);
            RefreshTroopTutorialKey();
            return item;
        }

        public void RemoveTroop(UI_MapEditTroopDefinitionItem item)
        {
            // Removing an item shifts later items down, so the tutorial keys are renumbered.
            ListTroopItem.Remove(item);
            RecollectTroopItem(item);
            RefreshTroopTutorialKey();
        }

        public void OnSelectDefinition(IUITroopDefItem item)
        {
            UpdateFocus(item);
            // With AutoSave on, a selection is reported and the panel closed at once; otherwise
            // OnConfirmSelect must be called.
            if (AutoSave)
            {
                OnConfirmSelect();
            }
        }

        public void OnConfirmSelect()
        {
            // FocusedItem may be null if nothing was focused, and the close callback runs after
            // the selection callback.
            ActionOnSelectItem?.Invoke(FocusedItem);
            OnClosePanel();
        }

        public void OnClosePanel()
        {
            ActionOnClosePanel?.Invoke();
        }

        public void OnDeleteDefinition(UI_MapEditTroopDefinitionItem item)
        {

        }

        public void OnEditDefinition(UI_MapEditTroopDefinitionItem item)
        {

        }
    }
}
