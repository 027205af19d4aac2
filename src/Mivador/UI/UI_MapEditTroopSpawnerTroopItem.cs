/*
 * Shows and edits one troop entry of a spawner. Init binds a MapEditTroopSpawnerTroopItem and its
 * index, fills four integer fields for the unit-count and increase ranges, and shows a preview of
 * the chosen troop definition. Each field edit writes into the item and notifies the owning
 * ItemView through OnApplyChange; unparsable or unchanged input restores the field. Clicking the
 * preview starts a selection through ItemView.OnStartTroopSelect, which points the shared troop
 * list at this row's OnSelectDefinition and OnEndTroopSelect. isTroopSelecting and an escape-key
 * action track that state. ItemView must be assigned before Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopSpawnerTroopItem : MonoBehaviour
    {
        /// <summary>
        /// Target is active only while the current spawner type is in ListTypes.
        /// </summary>
        [Serializable]
        public class ItemUIElementByType
        {
            public GameObject Target;
            public List<MapEditTroopSpawnerSaveData.EnumSpawnerType> ListTypes;
        }

        private MapEditTroopSpawnerTroopItem CurrentItem;

        /// <summary>
        /// Position in the owner's row list and data list; OnDeleteTroop sends it to
        /// OnDeleteTroopItem.
        /// </summary>
        public int ItemIdx;
        public UI_MapEditTroopSpawnerItemView ItemView;

        public Button BtnDeleteItem;

        public InputField InputMinCount;
        public InputField InputMaxCount;

        public InputField InputMinIncrease;
        public InputField InputMaxIncrease;

        public UI_MapEditTroopDefinitionItem BtnDefItem;
        public Button BtnEmptyDef;

        public List<ItemUIElementByType> ListUIElements;

        /// <summary>
        /// True from OnChangeTroop until OnEndTroopSelect; OnSelectDefinition applies a pick only
        /// while it is set.
        /// </summary>
        private bool isTroopSelecting = false;

        public void Init(MapEditTroopSpawnerSaveData.EnumSpawnerType spawnerType, MapEditTroopSpawnerTroopItem item, int idx)
        {
            // Rows come from a pool and may still be mid-selection, so any open selection ends
            // before rebinding.
            if (isTroopSelecting)
            {
                OnEndTroopSelect();
            }
            isTroopSelecting = false;

            CurrentItem = item;
            ItemIdx = idx;

            // Runs even for a null item, so visibility and the delete button are still set.
            UpdateBySpawnerType(spawnerType);

            if (item == null)
            {
                return;
            }

            if (InputMinCount != null)
            {
                InputMinCount.onEndEdit.RemoveAllListeners();
                // Restricts typing to integers; the handlers still parse and reject empty text.
                InputMinCount.contentType = InputField.ContentType.IntegerNumber;
                InputMinCount.text = item.RangeUnitCount.x.ToString();
                InputMinCount.onEndEdit.AddListener(OnChangeMinCount);
            }

            if (InputMaxCount != null)
            {
                InputMaxCount.onEndEdit.RemoveAllListeners();
                InputMaxCount.contentType = InputField.ContentType.IntegerNumber;
                InputMaxCount.text = item.RangeUnitCount.y.ToString();
                InputMaxCount.onEndEdit.AddListener(OnChangeMaxCount);
            }

            if (InputMinIncrease != null)
            {
                InputMinIncrease.onEndEdit.RemoveAllListeners();
                InputMinIncrease.contentType = InputField.ContentType.IntegerNumber;
                InputMinIncrease.text = item.RangeIncrease.x.ToString();
                InputMinIncrease.onEndEdit.AddListener(OnChangeMinIncrease);
            }

            if (InputMaxIncrease != null)
            {
                InputMaxIncrease.onEndEdit.RemoveAllListeners();
                InputMaxIncrease.contentType = InputField.ContentType.IntegerNumber;
                InputMaxIncrease.text = item.RangeIncrease.y.ToString();
                InputMaxIncrease.onEndEdit.AddListener(OnChangeMaxIncrease);
            }

            UpdateTroopPreview();
        }

        /// <summary>
        /// Searches CurrentTroopList for the stored DefineID. When a match is found, BtnDefItem
        /// shows it; otherwise, including an empty ID or no ItemView, only BtnEmptyDef shows.
        /// </summary>
        public void UpdateTroopPreview()
        {
            if (CurrentItem == null)
            {
                return;
            }

            WFCTroopSpawnConfig targetCfg = null;
            if (ItemView != null && !string.IsNullOrEmpty(CurrentItem.TroopDefineID))
            {
                foreach (var t in ItemView.CurrentTroopList)
                {
                    if (t.DefineID == CurrentItem.TroopDefineID)
                    {
                        targetCfg = t;
                        break;
                    }
                }
            }

            if (BtnDefItem != null)
            {
                BtnDefItem.SetFocus(false);
                BtnDefItem.gameObject.SetActive(targetCfg != null);

                if(ItemView != null)
                {
                    BtnDefItem.OverrideGroupID = ItemView.CurrentGroupID;
                }

                // Replaced on every refresh so there is one handler; a second click while
                // selecting ends the selection instead of starting another.
                BtnDefItem.ActionOnCreateItem = (i) =>
                {
                    if (isTroopSelecting)
                    {
                        OnEndTroopSelect();
                    }
                    else
                    {
                        OnChangeTroop();
                    }
                };
                BtnDefItem.TroopConfig = targetCfg;
                BtnDefItem.SetAllowEdit(false);
            }

            if (BtnEmptyDef != null)
            {
                BtnEmptyDef.gameObject.SetActive(targetCfg == null);
            }
        }



        public void UpdateBySpawnerType(MapEditTroopSpawnerSaveData.EnumSpawnerType spawnerType)
        {
            foreach(var itemUI in ListUIElements)
            {
                if (itemUI.Target != null)
                {
                    itemUI.Target.SetActive(itemUI.ListTypes.Contains(spawnerType));
                }
            }

            UpdateDeleteButton(spawnerType);
        }

        /// <summary>
        /// The delete button shows only for RANDOM with more than one entry. Example: two entries
        /// show it, one entry hides it, so the last entry can't be removed.
        /// </summary>
        public void UpdateDeleteButton(MapEditTroopSpawnerSaveData.EnumSpawnerType spawnerType)
        {
            bool showDel = false;
            if (ItemView != null)
            {
                showDel = ItemView.GetTroopCount() > 1;
            }

            if (BtnDeleteItem != null)
            {
                BtnDeleteItem.gameObject.SetActive(spawnerType == MapEditTroopSpawnerSaveData.EnumSpawnerType.RANDOM && showDel);
            }
        }

        public void OnChangeMinCount(string val)
        {
            if (CurrentItem == null)
            {
                return;
            }

            bool isChange = false;
            int intVal;
            if (!string.IsNullOrEmpty(val) && Int32.TryParse(val, out intVal))
            {
                // The range is stored as Vector2 floats, so the stored x is rounded before
                // comparing. Empty, non-numeric or equal input restores the field to the stored
                // value.
                if (intVal != Mathf.RoundToInt(CurrentItem.RangeUnitCount.x))
                {
                    isChange = true;
                    CurrentItem.RangeUnitCount = new Vector2(intVal, CurrentItem.RangeUnitCount.y);
                }
            }

            if (isChange)
            {
                if (ItemView != null)
                {
                    ItemView.OnApplyChange();
                }
            }
            else
            {
                if (InputMinCount != null)
                {
                    InputMinCount.SetTextWithoutNotify(CurrentItem.RangeUnitCount.x.ToString());
                }
            }
        }

        public void OnChangeMaxCount(string val)
        {
            if (CurrentItem == null)
            {
                return;
            }

            bool isChange = false;
            int intVal;
            if (!string.IsNullOrEmpty(val) && Int32.TryParse(val, out intVal))
            {
                // Same rules as the minimum, applied to the y component of the unit-count range.
                if (intVal != Mathf.RoundToInt(CurrentItem.RangeUnitCount.y))
                {
                    isChange = true;
                    CurrentItem.RangeUnitCount = new Vector2(CurrentItem.RangeUnitCount.x, intVal);
                }
            }

            if (isChange)
            {
                if (ItemView != null)
                {
                    ItemView.OnApplyChange();
                }
            }
            else
            {
                if (InputMaxCount != null)
                {
                    InputMaxCount.SetTextWithoutNotify(CurrentItem.RangeUnitCount.y.ToString());
                }
            }
        }

        public void OnChangeMinIncrease(string val)
        {
            if (CurrentItem == null)
            {
                return;
            }

            bool isChange = false;
            int intVal;
            if (!string.IsNullOrEmpty(val) && Int32.TryParse(val, out intVal))
            {
                // Same parse, compare and restore rules, applied to the x component of
                // RangeIncrease.
                if (intVal != Mathf.RoundToInt(CurrentItem.RangeIncrease.x))
                {
                    isChange = true;
                    CurrentItem.RangeIncrease = new Vector2(intVal, CurrentItem.RangeIncrease.y);
                }
            }

            if (isChange)
            {
                if (ItemView != null)
                {
                    ItemView.OnApplyChange();
                }
            }
            else
            {
                if (InputMinIncrease != null)
                {
                    InputMinIncrease.SetTextWithoutNotify(CurrentItem.RangeIncrease.x.ToString());
                }
            }
        }

        public void OnChangeMaxIncrease(string val)
        {
            if (CurrentItem == null)
            {
                return;
            }

            bool isChange = false;
            int intVal;
            if (!string.IsNullOrEmpty(val) && Int32.TryParse(val, out intVal))
            {
                // Same rules again, applied to the y component of RangeIncrease.
                if (intVal != Mathf.RoundToInt(CurrentItem.RangeIncrease.y))
                {
                    isChange = true;
                    CurrentItem.RangeIncrease = new Vector2(CurrentItem.RangeIncrease.x, intVal);
                }
            }

            if (isChange)
            {
                if (ItemView != null)
                {
                    ItemView.OnApplyChange();
                }
            }
            else
            {
                if (InputMaxIncrease != null)
                {
                    InputMaxIncrease.SetTextWithoutNotify(CurrentItem.RangeIncrease.y.ToString());
                }
            }
        }

        /// <summary>
        /// A definition is applied only while this row is selecting; null is ignored.
        /// </summary>
        public void OnSelectDefinition(IUITroopDefItem item)
        {
            if (CurrentItem == null)
            {
                return;
            }

            if (isTroopSelecting && item != null)
            {
                WFCTroopSpawnConfig cfg = item.TroopConfig;
                if (cfg != null)
                {
                    string defID = cfg.DefineID;
                    // Picking the definition already stored does not refresh or notify. The
                    // selection stays open after a pick and ends only through OnEndTroopSelect.
                    if (defID != CurrentItem.TroopDefineID)
                    {
                        CurrentItem.TroopDefineID = defID;
                        UpdateTroopPreview();

                        if (ItemView != null)
                        {
                            ItemView.OnApplyChange();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ItemView.OnEndTroopSelect(this) clears the owner's selection and hides the list without
        /// calling back into this row, then the local flag and escape action are cleared.
        /// </summary>
        public void OnEndTroopSelect()
        {
            if (ItemView != null)
            {
                ItemView.OnEndTroopSelect(this);
            }

            if(BtnDefItem != null)
            {
                BtnDefItem.SetFocus(false);
            }

            isTroopSelecting = false;
            MapEditEscapeController.current.UnregisterAction("SPAWNER_ITEM_SELECT_TROOP", false);
        }


        /// <summary>
        /// Ignored while already selecting. The owner ends any other row's selection before
        /// assigning this one, and the flag is set last.
        /// </summary>
        public void OnChangeTroop()
        {
            if (ItemView != null && isTroopSelecting == false)
            {
                string curID = "";
                if (CurrentItem != null)
                {
                    curID = CurrentItem.TroopDefineID;
                }

                ItemView.OnStartTroopSelect(this, curID);
                if (BtnDefItem != null)
                {
                    BtnDefItem.SetFocus(true);
                }

                MapEditEscapeController.current.RegisterAction(OnEndTroopSelect, "SPAWNER_ITEM_SELECT_TROOP");
                isTroopSelecting = true;
            }
        }

        /// <summary>
        /// The owner removes the entry and rebuilds its rows, which sends this row back to the
        /// pool.
        /// </summary>
        public void OnDeleteTroop()
        {
            if (ItemView != null)
            {
                ItemView.OnDeleteTroopItem(ItemIdx);
            }
        }
    }
}
