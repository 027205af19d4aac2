/*
 * Editor-creatable fist weapon asset; the constructor runs Reset, giving a one-slot Hand weapon
 * with a Basic attack and Bludgeoning damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 拳头
    /// Equipment Weapon : Fist
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Fist_NewFist", menuName = "LORVIRA/装备_Equipment/武器_Weapon/拳头_Fist")]
    public class EquipmentWeaponData_Fist : EquipmentWeaponData
    {
        public EquipmentWeaponData_Fist()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the fist values below
            // replace them.
            base.Reset();
            _EquipmentName = "新拳头";
            _Description = "战争年代时期，没有武器用拳头也要上";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            _SlotNumber = 1;
            // The same slot, attack and damage settings are shared by the flail and light hammer.
            _WeaponType = EquipmentWeapon.WeaponType.Fist;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Bludgeoning;
        }
    }
}
