/*
 * Editor-creatable javelin asset; the constructor runs Reset, giving a one-slot Hand weapon with a
 * Thrown attack and Piercing damage.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器 - 标枪
    /// Equipment Weapon : Javelin
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Weapon_Javelin_NewJavelin", menuName = "LORVIRA/装备_Equipment/武器_Weapon/标枪_Javelin", order = 4)]
    public class EquipmentWeaponData_Javelin : EquipmentWeaponData
    {
        public EquipmentWeaponData_Javelin()
        {
            Reset();
        }
        override public void Reset()
        {
            // Weapon defaults come first, clearing attack effects, so the javelin values below
            // replace them.
            base.Reset();
            _EquipmentName = "新标枪";
            _Description = "可以投掷也可以用于近身搏斗的标枪";
            _Type.Add(EquipmentType.Weapon);
            _SlotType = EquipmentSlotType.Hand;
            _SlotNumber = 1;
            _WeaponType = EquipmentWeapon.WeaponType.Javelin;
            // Thrown like the hand axe, but Piercing, the same damage kind as the bow, crossbow
            // and spear.
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Thrown;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Piercing;
        }
    }
}
