/*
 * Decides whether an equipped item is still allowed alongside a chosen weapon type. Conflict
 * entries set on the component are looked up by weapon type. Their detection flags for shield,
 * horse and heavy armor are then checked against the item held in a UI equipment slot.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI;


namespace LORVIRA.Equipment
{
    /// <summary>
    /// 装备冲突管理器
    /// </summary>
    public class EquipmentConflictMgr : MonoBehaviour
    {
        /**装备冲突数据集**/
        public List<EquipmentConflictData> EquipmentConflictDatas = new List<EquipmentConflictData>(8);

        /// <summary>
        /// 根据武器类型获取装备冲突数据
        /// </summary>
        /// <param name="target_weapon_type"></param>
        /// <returns></returns>
        public EquipmentConflictData GetConflictDataByWeaponType(EquipmentWeapon.WeaponType target_weapon_type)
        {
            for (int i = 0; i < EquipmentConflictDatas.Count; i++)
            {
                if (EquipmentConflictDatas[i].WeaponType == target_weapon_type)
                {
                    return EquipmentConflictDatas[i];
                }
            }

            // When no entry exists for the weapon type, the type's default value is returned.
            return default;
        }

        /// <summary>
        /// 检场检测装备冲突，是否能够装备
        /// </summary>
        /// <param name="target_weapon_type"></param>
        /// <param name="check_slot"></param>
        /// <returns></returns>
        public bool CheckEquipmentConflict(EquipmentWeapon.WeaponType target_weapon_type, UI_EquipmentSlot check_slot)
        {
            // A return of true means the slot's item is allowed; false means the weapon type
            // blocks it.
            bool conflict = true;
            EquipmentConflictData conflict_data = GetConflictDataByWeaponType(target_weapon_type);

            // An empty slot never blocks.
            if(!check_slot.HasEquipment)
            {
                conflict = true;
                return conflict;
            }

            

            // Each entry in the item's Type list is checked, and the first blocking match returns
            // false. Example: for a weapon type whose entry has UsingHorse false, a slot holding a
            // Horse mount returns false; with UsingHorse true, it returns true.
            foreach (EquipmentBase.EquipmentType equipment_type in check_slot.Equipment.Type)
            {
                switch (equipment_type)
                {
                    case EquipmentBase.EquipmentType.Weapon:
                        if ((check_slot.Equipment as IEquipmentWeapon).WeaponType == EquipmentWeapon.WeaponType.Shield && !conflict_data.DetectionData.UsingShield)
                        {
                            conflict = false;
                            return conflict;
                        }
                        break;
                    case EquipmentBase.EquipmentType.Mount:
                        if ((check_slot.Equipment as IEquipmentMount).MountType == EquipmentMount.MountType.Horse && !conflict_data.DetectionData.UsingHorse)
                        {
                            conflict = false;
                            return conflict;
                        }
                        break;
                    case EquipmentBase.EquipmentType.Armor:
                        if ((check_slot.Equipment as IEquipmentArmor).IsHeavyArmor && !conflict_data.DetectionData.UsingHeavyArmor)
                        {
                            conflict = false;
                            return conflict;
                        }
                        break;
                }
            }

            return conflict;
        }
    }
}
