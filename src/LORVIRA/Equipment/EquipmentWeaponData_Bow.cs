/*
 * Editor-creatable bow asset; the constructor runs Reset, which makes it a Hand weapon with slot
 * number 2 that attacks with Ammunition and deals Piercing damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 弓
    /// Equipment Weapon : Bow
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Bow_NewBow", menuName = "LORVIRA/装备_Equipment/武器_Weapon/弓_Bow", order = 100)]
    public class EquipmentWeaponData_Bow : EquipmentWeaponData
    {
        public EquipmentWeaponData_Bow()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults, including the cleared effect list, come first so the bow values
            // replace them.
            base.Reset();
            _EquipmentName = "新弓";
            _Description = "远程武器，抛物线弹道";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            // Two slots, as for the crossbow, greatsword, maul and spear; the remaining weapons
            // use one.
            _SlotNumber = 2;
            _WeaponType = EquipmentWeapon.WeaponType.Bow;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Ammunition;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Piercing;
        }
    }
}
