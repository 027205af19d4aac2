/*
 * Shows the details of the equipment behind a selected inventory item: localized name, icon,
 * localized description and attribute rows. The component registers with the shared MessageCenter
 * in Awake and unregisters in OnDestroy, and the handler tagged for the inventory-item-select
 * message does all the filling. The five Enable flags set each panel's visibility in OnEnable and
 * also decide which sections the handler writes, so a flag changed while the object is enabled
 * alters what is written but not what is visible until the next enable. Fixed icon rows cover
 * armor, weapon, shield and mount stats, pooled text rows list siege-weapon data, and a forced
 * layout rebuild ends each update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Mivador.Unit;
namespace Mivador.UI
{

    /// <summary>
    /// 完成的显示装备信息的组件
    /// </summary>
    public class UI_EquipmentInfo : MonoBehaviour
    {
        /// <summary>
        /// Read in two places: OnEnable uses it to show or hide Rect_NamePanel, and the select
        /// handler uses it to decide whether to write Text_Name.
        /// </summary>
        public bool EnableNamePanel;
        public RectTransform Rect_NamePanel;
        public Text Text_Name;
        public RectTransform Rect_Layout_Name;
        /// <summary>
        /// AutoReSize rebuilds this rect before Rect_Layout_Name.
        /// </summary>
        public RectTransform Rect_SizeFitter_Name;

        [Space(10)]
        public bool EnableIconPanel;
        public RectTransform Rect_IconPanel;
        public Image Image_Icon;
        [Space(10)]
        public bool EnableDescPanel;
        public RectTransform Rect_DescPanel;
        public Text Text_Desc;

        [Space(10)]
        public bool EnableAttributeIconPanel;
        public RectTransform Rect_AttributeIconPanel;
        /// <summary>
        /// Fixed rows for the icon panel. Each update resets all five to zero, and then the
        /// equipment type fills at most two of them.
        /// </summary>
        public UI_EquipmentInfo_AttributeUnit Attribute_HP;
        public UI_EquipmentInfo_AttributeUnit Attribute_ATK;
        public UI_EquipmentInfo_AttributeUnit Attribute_KDP;
        public UI_EquipmentInfo_AttributeUnit Attribute_KDR;
        public UI_EquipmentInfo_AttributeUnit Attribute_SPD;

        [Space(10)]
        public bool EnableAttributeTextPanel;
        public RectTransform Rect_AttributeTextPanel;
        /// <summary>
        /// Pool of rows for the text panel, used in order from index 0. A siege weapon can fill up
        /// to four rows, so the list needs that many entries.
        /// </summary>
        public List<UI_EquipmentInfo_AttributeUnit> AttributeUnitList = new List<UI_EquipmentInfo_AttributeUnit>();


        /// <summary>
        /// Localization table used for the per-equipment name and description keys.
        /// </summary>
        public string EquipmentLocalizeTable { get => "Data_Equipment"; }

        protected IEnumerator current_autoresize;

        /* Internal Function */
        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        private void OnEnable()
        {
            // Panel visibility is applied only here, so it follows the Enable flags as they stand
            // when the object is enabled.
            Rect_NamePanel.gameObject.SetActive(EnableNamePanel);
            Rect_IconPanel.gameObject.SetActive(EnableIconPanel);
            Rect_DescPanel.gameObject.SetActive(EnableDescPanel);
            Rect_AttributeTextPanel.gameObject.SetActive(EnableAttributeTextPanel);
            Rect_AttributeIconPanel.gameObject.SetActive(EnableAttributeIconPanel);

        }

        private void OnDestroy()
        {

            Share<MessageCenter>.shared.UnRegister(this, false);

        }

        /// <summary>
        /// Sets every icon row to zero with an empty prefix and suffix. Without this, a row the new
        /// equipment type does not use would keep the previous item's value.
        /// </summary>
        protected void ClearAllAttributeUnits()
        {
            Attribute_HP.UpdateAttributeValue(0, "", "");
            Attribute_ATK.UpdateAttributeValue(0, "", "");
            Attribute_KDP.UpdateAttributeValue(0.0f, 1, "", "");
            Attribute_KDR.UpdateAttributeValue(0.0f, 1, "", "");
            Attribute_SPD.UpdateAttributeValue(0.0f, 1, "", "");
        }

        /* Message Center */
        [OnMessage("WM_UI_EQUIPMENT_INVENTORY_ITEM_SELECT")]
        protected void OnInventoryItemSelect(object w = null, object l = null)
        {
            // Selections that arrive while the panel is hidden are ignored, so the panel keeps
            // showing the last item it handled.
            if (!gameObject.activeInHierarchy) return;
            // w must be the selected UI_EquipmentInventoryItem. Any other object, or null, logs an
            // error and leaves the current display as it was.
            var item = w as UI_EquipmentInventoryItem;
            if (item == null)
            {
                Debug.LogError($"Invalid Inventory Item on InventoryItemSelect, failed to load equipment info!");
                return;
            }
            var equipment = item.ItemInventoryData.Equipment;
            if (equipment == null)
            {
                Debug.LogError($"No equipment in inventory data when trying to load equipment info");
                return;
            }
            if (EnableNamePanel)
            {
                // Looks up the key EquipmentID + "_Name", so an EquipmentID of 12 gives "12_Name".
                // Item1 reports whether a localized entry was found; if not, the raw EquipmentName
                // is shown.
                var localize = LocalizeUtil.GetLocalizedWithStatus(EquipmentLocalizeTable, LocalizeUtil.Suffix, "KeyText", equipment.EquipmentID + "_Name");
                if (localize.Item1)
                {
                    Text_Name.text = localize.Item2;
                }
                else
                {
                    Text_Name.text = equipment.EquipmentName;
                }
            }
            if (EnableIconPanel)
            {
                Image_Icon.sprite = equipment.Icon;
            }
            if (EnableDescPanel)
            {
                Text_Desc.text = equipment.Description;
                // Same lookup pattern with the "_Description" suffix, falling back to the raw
                // Description.
                var localize = LocalizeUtil.GetLocalizedWithStatus(EquipmentLocalizeTable, LocalizeUtil.Suffix, "KeyText", equipment.EquipmentID + "_Description");
                if (localize.Item1)
                {
                    Text_Desc.text = localize.Item2;
                }
                else
                {
                    Text_Desc.text = equipment.Description;
                }
            }
            if (EnableAttributeIconPanel)
            {
                ClearAllAttributeUnits();
                // Only the first entry of Type picks the rows. Armor and shield both fill HP and
                // knock-down resist, a weapon fills ATK and knock-down power, and a mount fills
                // speed. Any other type leaves every row at zero.
                switch (equipment.Type[0])
                {
                    case LORVIRA.Equipment.EquipmentBase.EquipmentType.Armor:
                        var armor = equipment as LORVIRA.Equipment.IEquipmentArmor;
                        Attribute_HP.UpdateAttributeValue(armor.HealthIncrease, "", "");
                        Attribute_KDR.UpdateAttributeValue(armor.KnockDownResistEnhanced, 1, "", "");
                        break;
                    case LORVIRA.Equipment.EquipmentBase.EquipmentType.Weapon:
                        var weapon = equipment as LORVIRA.Equipment.IEquipmentWeapon;
                        Attribute_ATK.UpdateAttributeValue(weapon.WeaponDamage, 0, "", "");
                        Attribute_KDP.UpdateAttributeValue(weapon.WeaponKnockDownPower, 1, "", "");
                        break;
                    case LORVIRA.Equipment.EquipmentBase.EquipmentType.Shield:
                        var shield = equipment as LORVIRA.Equipment.IEquipmentShield;
                        Attribute_HP.UpdateAttributeValue(shield.HealthIncrease, "", "");
                        Attribute_KDR.UpdateAttributeValue(shield.KnockDownResistEnhanced, 1, "", "");
                        break;
                    case LORVIRA.Equipment.EquipmentBase.EquipmentType.Mount:
                        var mount = equipment as LORVIRA.Equipment.IEquipmentMount;
                        Attribute_SPD.UpdateAttributeValue(mount.Speed, 1, "", "");
                        break;
                }
            }
            if (EnableAttributeTextPanel)
            {
                // Hides the whole pool first so rows left from an earlier siege weapon disappear.
                // For equipment that is not a siege weapon, the panel ends up empty.
                foreach (var unit in AttributeUnitList)
                {
                    unit.gameObject.SetActive(false);
                }
                // Next free pool slot. Each row that is shown takes this slot and advances it, so
                // the shown rows stay contiguous from index 0 whichever components are missing.
                int attribute_index = 0;
                // 围攻武器类型装备的属性逻辑
                if (equipment.Type[0] == LORVIRA.Equipment.EquipmentBase.EquipmentType.SiegeWeapon)
                {
                    var siege_weapon_equipment = equipment as LORVIRA.Equipment.IEquipmentSiegeWeapon;
                    // Each block below adds a row only when its component exists. The row order is
                    // construct time, HP, speed, then damage.
                    var construct_ability = siege_weapon_equipment.SiegeWeaponAbility.GetComponent<TroopAbilityConstructBase>();
                    if (construct_ability != null)
                    {
                        string title_text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_ConstructTime_NoSemi");
                        float value = construct_ability.DataDuration;
                        string suffix_text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Ability_Second");
                        AttributeUnitList[attribute_index].gameObject.SetActive(true);
                        AttributeUnitList[attribute_index].UpdateAttributeTitleText(title_text);
                        AttributeUnitList[attribute_index].UpdateAttributeValue(value, 1, string.Empty, suffix_text);
                        attribute_index++;
                    }
                    var unit_health = siege_weapon_equipment.SiegeUnit.GetComponent<UnitHealthDefault>();
                    if (unit_health != null)
                    {
                        string title_text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_Attribute_HP");
                        int value = unit_health.UnitHP;
                        AttributeUnitList[attribute_index].gameObject.SetActive(true);
                        AttributeUnitList[attribute_index].UpdateAttributeTitleText(title_text);
                        AttributeUnitList[attribute_index].UpdateAttributeValue(value, "", "");
                        attribute_index++;
                    }
                    var troop_unit = siege_weapon_equipment.SiegeUnit.GetComponent<TroopUnit>();
                    if (troop_unit != null)
                    {
                        string title_text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_Attribute_SPD");
                        float value = 0f;
                        // Speed comes from the TroopUnit's Agent when it is set, otherwise from a
                        // NavMeshAgent on the same object, and stays 0 if neither exists.
                        if (troop_unit.Agent == null)
                        {
                            var agent = troop_unit.GetComponent<UnityEngine.AI.NavMeshAgent>();
                            if (agent != null)
                            {
                                value = agent.speed;
                            }
                        }
                        else
                        {
                            value = troop_unit.Agent.speed;
                        }

                        // A speed of zero gets no row. The damage row below is skipped on zero in
                        // the same way.
                        if (value != 0f)
                        {
                            AttributeUnitList[attribute_index].gameObject.SetActive(true);
                            AttributeUnitList[attribute_index].UpdateAttributeTitleText(title_text);
                            AttributeUnitList[attribute_index].UpdateAttributeValue(value, 1, "", "");
                            attribute_index++;
                        }

                        if (troop_unit.DefaultDamage != 0f)
                        {
                            title_text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_Attribute_ATK");
                            value = troop_unit.DefaultDamage;
                            AttributeUnitList[attribute_index].gameObject.SetActive(true);
                            AttributeUnitList[attribute_index].UpdateAttributeTitleText(title_text);
                            AttributeUnitList[attribute_index].UpdateAttributeValue(value, 0, "", "");
                            attribute_index++;
                        }
                    }

                }

            }
            // Runs for every item that passed the checks above, even when every panel is disabled.
            AutoReSize();
        }

        /// <summary>
        /// Forces an immediate layout rebuild so the sizes match the new text in this frame instead
        /// of waiting for the next layout pass. The size-fitter rect is rebuilt first, then the
        /// layout rect.
        /// </summary>
        protected void AutoReSize()
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(Rect_SizeFitter_Name);
            LayoutRebuilder.ForceRebuildLayoutImmediate(Rect_Layout_Name);
        }

        protected IEnumerator CoAutoResize()
        {
            yield return null;
        }

    }
}
