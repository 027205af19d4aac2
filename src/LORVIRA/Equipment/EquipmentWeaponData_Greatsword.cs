/*
 * Editor-creatable greatsword asset; the constructor runs Reset, giving a Hand weapon with slot
 * number 2, a Basic attack and Slashing damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 大剑
    /// Equipment Weapon : Greatsword
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Greatsword_NewGreatsword", menuName = "LORVIRA/装备_Equipment/武器_Weapon/大剑_Greatsword", order = 52)]
    public class EquipmentWeaponData_Greatsword : EquipmentWeaponData
    {
        public EquipmentWeaponData_Greatsword()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the greatsword values below
            // replace them.
            base.Reset();
            _EquipmentName = "新大剑";
            _Description = "双手重型剑，砍翻他们！";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            // Two slots, unlike the one-slot sword, which otherwise shares the Basic attack and
            // Slashing damage.
            _SlotNumber = 2;
            _WeaponType = EquipmentWeapon.WeaponType.Greatsword;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Slashing;
        }
    }
}
