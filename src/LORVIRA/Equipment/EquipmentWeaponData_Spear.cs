/*
 * Editor-creatable spear asset; the constructor runs Reset, giving a Hand weapon with slot number
 * 2, a Basic attack and Piercing damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 长矛
    /// Equipment Weapon : Spear
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Spear_NewSpear", menuName = "LORVIRA/装备_Equipment/武器_Weapon/长矛_Spear", order = 50)]
    public class EquipmentWeaponData_Spear : EquipmentWeaponData
    {
        public EquipmentWeaponData_Spear()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the spear values below
            // override them.
            base.Reset();
            _EquipmentName = "新长矛";
            _Description = "攻击距离更远，双手使用的长杆兵器";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            // Two slots; the spear is the only Basic weapon here dealing Piercing damage.
            _SlotNumber = 2;
            _WeaponType = EquipmentWeapon.WeaponType.Spear;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Piercing;
        }
    }
}
