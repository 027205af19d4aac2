/*
 * Shows the equipment that fits one slot in a scrollable list of pooled item widgets, lets the
 * user pick one and previews the pick on a copy of the unit's save data. The unit-aware Init sets
 * the weapon-type filter and unit type, then calls the slot Init, which gathers items from
 * EquipmentInventoryMgr, filters them, adds an empty entry first and binds the widgets. Choosing
 * an item swaps its appearance entry in the preview copy and broadcasts a refresh message.
 * OnApplyItem hands the opening and current equipment to the unit detail tab.
 */
using System.Collections;
using System.Collections.Generic;
using static Mivador.Unit.HeroKeys;
using LORVIRA.Equipment;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitManagement_TabEquipment : MonoBehaviour
    {
        public UI_UnitManagement_UnitDetail TabUnitDetail;

        public GameObject PrefabItem;
        public ScrollRect ItemContainer;

        public List<UI_UnitManagement_EquipmentItem> ListItem;

        public UI_UnitManagement_EquipmentItem SelectedItem;

        /// <summary>
        /// Weapon types the current unit may use, refilled on each unit-aware Init; if it is empty,
        /// the weapon slot lists no weapons.
        /// </summary>
        private readonly HashSet<EquipmentWeapon.WeaponType> WeaponTypeFilter = new HashSet<EquipmentWeapon.WeaponType>();

        #region Private members

        /// <summary>
        /// The equipment selected when the list opened; OnApplyItem passes it along with
        /// CurrentEquipment.
        /// </summary>
        private IEquipmentBase InitEquipment;
        private IEquipmentBase CurrentEquipment;
        private HeroType SelectedUnitType;

        /// <summary>
        /// Preview copy of the unit's save data, edited on every selection and only used to render
        /// the model.
        /// </summary>
        private HeroSaveData _tempNewSaveData;

        #endregion

        #region Interface message
        
        /// <summary>
        /// SelectedUnitType and the filter are set before the slot Init runs, because that overload
        /// filters on both; the preview data is generated last, after any default equipment load.
        /// </summary>
        public void Init(EquipmentSlotType slotType, CustomUnitData data, IEquipmentBase selectedEquipment = null)
        {
            WeaponTypeFilter.Clear();
            var validWeaponTypes = EquipmentWeapon.GetValidWeaponType(data.UnitType);
            SelectedUnitType = data.UnitType;
            foreach (var weaponTypeEnum in validWeaponTypes)
            {
                WeaponTypeFilter.Add(weaponTypeEnum);
            }

            this.Init(slotType, selectedEquipment);

            if (!data.UnitEquipment.UseEquipments)
            {
                data.LoadDefaultEquipment();
            }
            
            _tempNewSaveData = data.GeneratePreviewSaveData();
        }
        public void Init(EquipmentSlotType slotType, IEquipmentBase selectedEquipment = null)
        {
            List<IEquipmentBase> items = new List<IEquipmentBase>();

            // Body and Head both read the Armor database and split it by SlotType; a slot type
            // without a case leaves only the empty entry.
            switch (slotType)
            {
                case EquipmentSlotType.Weapon:
                {
                    items.AddRange(EquipmentInventoryMgr.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Weapon).Values);
                    items.RemoveAll(i =>
                    {
                        // Drops entries that are not weapons and weapons whose type is outside the
                        // filter.
                        var weapon = i as IEquipmentWeapon;
                        return weapon == null || !WeaponTypeFilter.Contains(weapon.WeaponType);
                    });
                    break;
                }
                case EquipmentSlotType.Shield:
                {
                    items.AddRange(EquipmentInventoryMgr.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Shield).Values);
                    break;
                }
                case EquipmentSlotType.Body:
                {
                    items.AddRange(EquipmentInventoryMgr.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Armor).Values);
                    items.RemoveAll(i => i.SlotType != EquipmentBase.EquipmentSlotType.Body);
                    break;
                }
                case EquipmentSlotType.Head:
                {
                    items.AddRange(EquipmentInventoryMgr.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Armor).Values);
                    items.RemoveAll(i => i.SlotType != EquipmentBase.EquipmentSlotType.Head);
                    break;
                }
                case EquipmentSlotType.Mount:
                {
                    items.AddRange(EquipmentInventoryMgr.current.GetEquipmentDBByType(EquipmentBase.EquipmentType.Mount).Values);
                    break;
                }
            }

            items.RemoveAll(i => i.HideInEditor);
            items.RemoveAll(i => i.HideForUnit.Contains(SelectedUnitType));
            
            // A null at index 0 is the "no equipment" entry; selecting it clears the slot in the
            // preview.
            items.Insert(0, null);
            
            // Widgets are only ever added, never destroyed: with 5 widgets and 8 items, 3 are
            // created.
            while (ListItem.Count < items.Count)
            {
                var container = Instantiate(PrefabItem, ItemContainer.content);
                UI_UnitManagement_EquipmentItem con = container.GetComponentInChildren<UI_UnitManagement_EquipmentItem>(true);
                ListItem.Add(con);
            }

            // Widgets past the item count are hidden: with 8 widgets and 4 items, indices 4 to 7
            // go inactive.
            for (int i = 0; i < ListItem.Count; i++)
            {
                bool isVisible = i < items.Count;

                var item = ListItem[i];
                item.gameObject.SetActive(isVisible);

                if (isVisible)
                {
                    item.Init(items[i]);
                    // A reference match; when selectedEquipment is null, the empty entry at index
                    // 0 matches. SelectedItem is only assigned on a match, so otherwise it keeps
                    // its earlier value.
                    if (items[i] == selectedEquipment)
                    {
                        SelectedItem = item;
                    }

                    // Every visible widget is cleared here and the match is marked once the loop
                    // ends.
                    item.Selected = false;

                    // The lambda captures this iteration's local item, so each button selects its
                    // own widget.
                    item.ActionOnButtonClick = () =>
                    {
                        OnSelectItem(item);
                    };
                }
            }

            if (SelectedItem != null)
            {
                SelectedItem.Selected = true;
            }

            StartCoroutine(CoUpdateFocus());
            
            InitEquipment = selectedEquipment;
            CurrentEquipment = selectedEquipment;
        }
        
        #endregion

        #region Private method

        private IEnumerator CoUpdateFocus()
        {
            // Waits one frame so the layout has sized and placed the widgets before they are
            // measured.
            yield return null;
            if(SelectedItem == null)
                yield break;

            RectTransform itemRect = SelectedItem.GetComponent<RectTransform>();
            // The y position is flipped because content runs downward. With a 400 viewport, a 100
            // item at y -700 and a 1400 content, delta.y is 700-300=400, divided by 1000 gives
            // 0.4, so normalized y is 0.6, where 1 is the top.
            Vector2 delta = itemRect.anchoredPosition * new Vector2(1f, -1f) - (ItemContainer.viewport.rect.size - itemRect.rect.size);
            Vector2 fullsize = ItemContainer.content.rect.size - ItemContainer.viewport.rect.size;

            // Stops a division by zero when the content fits the viewport; the clamp then bounds
            // the result.
            if (fullsize.x == 0)
                fullsize.x = 0.01f;

            if (fullsize.y == 0)
                fullsize.y = 0.01f;

            delta = delta / fullsize;
            delta.x = Mathf.Clamp01(delta.x);
            delta.y = Mathf.Clamp01(delta.y);

            ItemContainer.normalizedPosition = Vector2.one - delta;
        }

        public void OnSelectItem(UI_UnitManagement_EquipmentItem item)
        {
            if(item == null)
                return;
            
            if (SelectedItem != null)
            {
                SelectedItem.Selected = false;
            }

            item.Selected = true;
            SelectedItem = item;
            
            // Update visualization
            if(CurrentEquipment != null)
                _tempNewSaveData.UnitAppearanceSlotSaveDatas.RemoveAll(i => i.EquipmentID == CurrentEquipment.EquipmentID);
            
            // The old pick's entry is removed by EquipmentID above; the empty entry leaves
            // CurrentEquipment null, so nothing is added.
            CurrentEquipment = item.Equipment;

            if (CurrentEquipment != null)
            {
                _tempNewSaveData.UnitAppearanceSlotSaveDatas.Add(new EquipmentHeroSlotSaveData(CurrentEquipment as EquipmentBaseData, 0, 0));
            }

            // Listeners receive the preview copy and re-render the model from it.
            Share<MessageCenter>.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH", _tempNewSaveData, null);
        }

        public void OnApplyItem()
        {
            // Nothing happens when no detail tab is assigned; the saved unit is not changed here.
            if (TabUnitDetail != null)
            {
                TabUnitDetail.OnApplyEquipment(InitEquipment, CurrentEquipment);
            }
        }
        
        #endregion
    }
}
