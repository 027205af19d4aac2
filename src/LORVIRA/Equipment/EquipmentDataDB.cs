/*
 * An asset, created from the LORVIRA asset menu, that holds every equipment definition in one list
 * per category. Its context-menu command writes localization rows for all items to the console.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador;


namespace LORVIRA.Equipment
{
    /// <summary>
    /// 装备物品数据库
    /// </summary>
    [CreateAssetMenu(fileName = "NewEquipmentDB", menuName = "LORVIRA/装备_Equipment/装备数据库_EquipmentDB", order = 100)]
    public class EquipmentDataDB : ScriptableObject
    {
        /**武器类数据集组**/
        public List<EquipmentWeaponData> WeaponEquipments;
        /**防具类数据集组**/
        public List<EquipmentArmorData> ArmorEquipments;
        /**坐骑类数据集组**/
        public List<EquipmentMountData> MountEquipments;
        /**攻城器械类数据集组**/
        public List<EquipmentSiegeWeaponData> SiegeWeaponEquipments;
        /**饰品类数据集组**/
        public List<EquipmentAccessoryData> AccessoryEquipments;
        /**盾牌类数据集组**/
        public List<EquipmentShieldData> ShieldEquipments;

        /// <summary>
        /// Builds one text block with two tab-separated rows per item, each a key followed by its
        /// text. Items appear in list order: weapons, armor, mounts, siege weapons, accessories,
        /// shields. The block is logged once at the end. Example: ID Sword01, named Sword with the
        /// description Sharp, yields the rows Sword01_Name, tab, Sword and Sword01_Description,
        /// tab, Sharp.
        /// </summary>
        [ContextMenu("Output Localize Info")]
        protected void OutputLocalizeInfo()
        {
            string raw_txt_pro = string.Empty;
            string format = "{0}_Name\t{1}\n{0}_Description\t{2}\n";
            foreach(EquipmentWeaponData weapon in WeaponEquipments)
            {
                raw_txt_pro += string.Format(format, weapon.EquipmentID, weapon.EquipmentName, weapon.Description);
            }

            foreach (EquipmentArmorData armor in ArmorEquipments)
            {
                raw_txt_pro += string.Format(format, armor.EquipmentID, armor.EquipmentName, armor.Description);
            }

            foreach (EquipmentMountData mount in MountEquipments)
            {
                raw_txt_pro += string.Format(format, mount.EquipmentID, mount.EquipmentName, mount.Description);
            }

            foreach (EquipmentSiegeWeaponData siegeWeapon in SiegeWeaponEquipments)
            {
                raw_txt_pro += string.Format(format, siegeWeapon.EquipmentID, siegeWeapon.EquipmentName, siegeWeapon.Description);
            }

            foreach (EquipmentAccessoryData accessory in AccessoryEquipments)
            {
                raw_txt_pro += string.Format(format, accessory.EquipmentID, accessory.EquipmentName, accessory.Description);
            }

            foreach (EquipmentShieldData shield in ShieldEquipments)
            {
                raw_txt_pro += string.Format(format, shield.EquipmentID, shield.EquipmentName, shield.Description);
            }

            Debug.Log(raw_txt_pro);
        }
    }
}
