/*
 * Editor-creatable light hammer asset; the constructor runs Reset, giving a one-slot Hand weapon
 * with a Basic attack and Bludgeoning damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 轻锤
    /// Equipment Weapon : LightHammer
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_LightHammer_NewLightHammer", menuName = "LORVIRA/装备_Equipment/武器_Weapon/轻锤_LightHammer", order = 2)]
    public class EquipmentWeaponData_LightHammer : EquipmentWeaponData
    {
        public EquipmentWeaponData_LightHammer()
        {
            Reset();
        }

        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the light hammer values
            // below override them.
            base.Reset();
            _EquipmentName = "新轻锤";
            _Description = "轻巧灵活的单手锤";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            // One slot, where the maul, which shares the Basic attack and Bludgeoning damage,
            // takes two.
            _SlotNumber = 1;
            _WeaponType = EquipmentWeapon.WeaponType.LightHammer;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Bludgeoning;
        }
    }
}
