/*
 * Editor-creatable crossbow asset; the constructor runs Reset, making it a Hand weapon with slot
 * number 2, Ammunition attacks and Piercing damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 弩
    /// Equipment Weapon : Crossbow
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Crossbow_NewCrossbow", menuName = "LORVIRA/装备_Equipment/武器_Weapon/弩_Crossbow", order = 101)]
    public class EquipmentWeaponData_Crossbow : EquipmentWeaponData
    {
        public EquipmentWeaponData_Crossbow()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the crossbow values below
            // override them.
            base.Reset();
            _EquipmentName = "新弩";
            _Description = "远程武器，射程范围内弹道类直线";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            _SlotNumber = 2;
            // Apart from the weapon type and texts, the crossbow defaults match the bow exactly.
            _WeaponType = EquipmentWeapon.WeaponType.Crossbow;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Ammunition;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Piercing;
        }
    }
}
