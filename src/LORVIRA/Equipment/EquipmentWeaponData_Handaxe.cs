/*
 * Editor-creatable hand axe asset; the constructor runs Reset, giving a one-slot Hand weapon with
 * a Thrown attack and Slashing damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 手斧
    /// Equipment Weapon : Handaxe
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Handaxe_NewHandaxe", menuName = "LORVIRA/装备_Equipment/武器_Weapon/手斧_Handaxe", order = 3)]
    public class EquipmentWeaponData_Handaxe : EquipmentWeaponData
    {
        public EquipmentWeaponData_Handaxe()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the hand axe values below
            // override them.
            base.Reset();
            _EquipmentName = "新手斧";
            _Description = "劈柴的工具有了新用处";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            _SlotNumber = 1;
            _WeaponType = EquipmentWeapon.WeaponType.Handaxe;
            // Thrown is shared only with the javelin, which deals Piercing rather than Slashing
            // damage.
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Thrown;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Slashing;
        }
    }
}
