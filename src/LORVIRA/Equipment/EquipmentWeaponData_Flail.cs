/*
 * Editor-creatable flail asset; the constructor runs Reset, giving a one-slot Hand weapon with a
 * Basic attack and Bludgeoning damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 连枷
    /// Equipment Weapon : Flail
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Flail_NewFlail", menuName = "LORVIRA/装备_Equipment/武器_Weapon/连枷_Flail", order = 1)]
    public class EquipmentWeaponData_Flail : EquipmentWeaponData
    {
        public EquipmentWeaponData_Flail()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the flail values below
            // override them.
            base.Reset();
            _EquipmentName = "新连枷";
            _Description = "可供士兵单手挥舞的连枷";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            _SlotNumber = 1;
            // Only the weapon type and texts differ from the fist and light hammer, which share
            // these settings.
            _WeaponType = EquipmentWeapon.WeaponType.Flail;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Bludgeoning;
        }
    }
}
