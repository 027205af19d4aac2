/*
 * Editor-creatable ram siege asset; the constructor runs Reset, giving a one-slot SiegeWeapon item
 * with build time 15 and cooldown 30.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 撞车
    /// Equipment SiegeWeapon : Ram
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_Ram_NewRam", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/冲车_Ram", order = 2)]
    public class EquipmentSiegeWeaponData_Ram : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_Ram()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared siege defaults come first so the ram values override them.
            base.Reset();
            _EquipmentName = "新冲车";
            _Description = "通过粗大的原木猛烈撞向城门，依靠惯性来破坏城门";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.Ram;
            // The ram is the only siege type with a build time of 15; its cooldown of 30 matches
            // the heavy engines.
            _BuildTime = 15f;
            _CoolDownTime = 30f;
        }
    }
}
