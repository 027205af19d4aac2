/*
 * Shows a pooled list of AI or ability sets and reports which index the user toggles. Load
 * recycles the previous items into a stack, binds one item per set, and preselects the set whose
 * AISetID matches activeDataId without notifying. When DefaultUnit is assigned, it shows the first
 * set and stays out of ListUnitItem, so selector index i maps to ListUnitItem[i - 1].
 * SetItemActive and GetItemByIdx both apply that shift.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_UnitSelector : MonoBehaviour
    {
        public GameObject PrefabUnitItem;
        public GameObject UnitPlaceholder;
        public ScrollRect ScrollItemList;
        public UI_MapEditAIManagement_AIItem DefaultUnit;

        public List<UI_MapEditAIManagement_AIItem> ListUnitItem;
        public System.Action<bool, int> ActionOnItemSelected;
        public System.Action<int> ActionOnItemDelete;
        public bool IsAbilityList;

        /// <summary>
        /// Pool of hidden items: RecollectUnit pushes onto it, and GetNewPrefabUnit pops from it
        /// before instantiating anything new.
        /// </summary>
        private Stack<UI_MapEditAIManagement_AIItem> empiedUnits = new Stack<UI_MapEditAIManagement_AIItem>();
        public int SelectedIdx;
        private void RecollectUnit(UI_MapEditAIManagement_AIItem item)
        {
            if (item == null) { return; }
            item.gameObject.SetActive(false);
            empiedUnits.Push(item);
        }

        private GameObject GetNewPrefabUnit()
        {
            if (empiedUnits.TryPop(out var item))
            {
                // A reused item moves to the end so the on-screen order follows the load order.
                item.transform.SetAsLastSibling();
                return item.gameObject;
            }

            var parentTarget = transform;
            if (ScrollItemList != null)
            {
                parentTarget = ScrollItemList.content;
            }
            return GameObject.Instantiate(PrefabUnitItem, parentTarget);
        }

        /// <summary>
        /// Returns the index of the set matching activeDataId, or -1 when nothing matches or data
        /// is null. Example with DefaultUnit and three sets: set 0 goes to DefaultUnit, and sets 1
        /// and 2 go to ListUnitItem[0] and [1]. If set 2 matches, Load returns 2, and
        /// SetItemActive(2, ...) turns on ListUnitItem[1].
        /// </summary>
        public int Load(MapEditTroopAISaveData data, string activeDataId = null)
        {
            SelectedIdx = -1;
            if (ListUnitItem == null) { ListUnitItem = new List<UI_MapEditAIManagement_AIItem>(); }
            foreach (var item in ListUnitItem)
            {
                RecollectUnit(item);
            }
            ListUnitItem.Clear();

            if (data == null) { return -1; }
            var listSet = data.ListAISets;
            if (IsAbilityList) { listSet = data.ListAbilitySets; }
            int i = 0;
            int resultIdx = -1;
            var defaultUnit = DefaultUnit;
            foreach (var set in listSet)
            {
                GameObject go = null;
                // Only the first set uses DefaultUnit. After that, defaultUnit is null and pooled
                // items are used.
                var itemUnit = defaultUnit;
                if (itemUnit == null)
                {
                    go = GetNewPrefabUnit();
                    itemUnit = go.GetComponent<UI_MapEditAIManagement_AIItem>();
                }

                var idx = i;
                if (itemUnit != null)
                {
                    itemUnit.Init(set);
                    // idx is copied on each pass so every closure reports its own index.
                    itemUnit.ActionOnItemSelected = (bool isOn) => { OnItemSelected(idx, isOn); };
                    itemUnit.ActionOnItemDeleted = () => { ActionOnItemDelete?.Invoke(idx); };
                }

                if (set.AISetID == activeDataId)
                {
                    resultIdx = i;
                }
                i++;
                if (defaultUnit != null)
                {
                    defaultUnit = null;
                }
                else
                {
                    ListUnitItem.Add(itemUnit);
                    go.SetActive(true);
                }
            }

            if (UnitPlaceholder != null)
            {
                // The placeholder shows only for an empty list with no DefaultUnit. With a
                // DefaultUnit, defaultUnit is still non-null after an empty loop, so the
                // placeholder stays hidden.
                UnitPlaceholder.SetActive(listSet.Count == 0 && defaultUnit == null);
            }

            if (resultIdx >= 0)
            {
                SetItemActive(resultIdx, true, false);
            }
            return resultIdx;
        }

        /// <summary>
        /// Prefers DefaultUnit, then the first list item. SelectLastUnit checks in the opposite
        /// order.
        /// </summary>
        public bool SelectDefaultUnit(bool notify = true)
        {
            if (DefaultUnit != null)
            {
                DefaultUnit.SetItemIsOn(true, notify);
                return true;
            }
            else if (ListUnitItem.Count > 0)
            {
                ListUnitItem[0].SetItemIsOn(true, notify);
                return true;
            }

            return false;
        }

        public bool SelectLastUnit(bool notify = true)
        {
            if (ListUnitItem.Count > 0)
            {
                ListUnitItem[ListUnitItem.Count - 1].SetItemIsOn(true, notify);
                return true;
            }
            if (DefaultUnit != null)
            {
                DefaultUnit.SetItemIsOn(true, notify);
                return true;
            }
            return false;
        }

        public void OnItemSelected(int idx, bool isOn)
        {
            SelectedIdx = idx;
            // _notify is false only inside SetItemActive when called with notify false, so a
            // selection made in code updates SelectedIdx without calling back.
            if (_notify)
            {
                ActionOnItemSelected?.Invoke(isOn, idx);
            }
        }

        private bool _notify = true;
        public void SetItemActive(int idx, bool isOn, bool notify)
        {
            _notify = notify;
            // SelectedIdx keeps the unshifted index while idx is shifted by one for DefaultUnit.
            // Index 0 then toggles DefaultUnit, and the list check fails for -1.
            var toggleIdx = idx;
            if (DefaultUnit != null)
            {
                idx--;
                if (idx < 0)
                {
                    DefaultUnit.SetItemIsOn(isOn, notify);
                }
            }

            if (idx < ListUnitItem.Count && idx >= 0)
            {
                var unitItem = ListUnitItem[idx];
                if (unitItem != null)
                {
                    unitItem.SetItemIsOn(isOn, notify);
                }
            }
            SelectedIdx = toggleIdx;
            _notify = true;
        }

        /// <summary>
        /// Uses the same shift as SetItemActive. An index past the end throws inside the try and
        /// gives null. A negative index without DefaultUnit returns DefaultUnit, which is null.
        /// </summary>
        public UI_MapEditAIManagement_AIItem GetItemByIdx(int idx)
        {
            try
            {
                if (DefaultUnit != null)
                {
                    idx--;
                }
                if (idx < 0)
                {
                    return DefaultUnit;
                }

                return ListUnitItem[idx];
            }
            catch { }

            return null;
        }
    }
}
