/*
 * Editor-creatable maul asset; the constructor runs Reset, giving a Hand weapon with slot number
 * 2, a Basic attack and Bludgeoning damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 大锤
    /// Equipment Weapon : Maul
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Maul_NewMaul", menuName = "LORVIRA/装备_Equipment/武器_Weapon/大锤_Maul", order = 51)]
    public class EquipmentWeaponData_Maul : EquipmentWeaponData
    {
        public EquipmentWeaponData_Maul()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the maul values below
            // replace them.
            base.Reset();
            _EquipmentName = "新大锤";
            _Description = "需要双手使用的重型锤，砸扁他们！";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            // Two slots, as for the greatsword and spear; the light hammer with the same damage
            // kind uses one.
            _SlotNumber = 2;
            _WeaponType = EquipmentWeapon.WeaponType.Maul;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Bludgeoning;
        }
    }
}
