/*
 * Editor-creatable sword asset; the constructor runs Reset, giving a one-slot Hand weapon with a
 * Basic attack and Slashing damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 剑
    /// Equipment Weapon : Sword
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Sword_NewSword", menuName = "LORVIRA/装备_Equipment/武器_Weapon/剑_Sword", order = 5)]
    public class EquipmentWeaponData_Sword : EquipmentWeaponData
    {
        public EquipmentWeaponData_Sword()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the sword values below
            // replace them.
            base.Reset();
            _EquipmentName = "新剑";
            _Description = "士兵标配，单手使用的剑";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            // One slot, where the greatsword with the same attack and damage kinds takes two.
            _SlotNumber = 1;
            _WeaponType = EquipmentWeapon.WeaponType.Sword;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Slashing;
        }
    }
}
