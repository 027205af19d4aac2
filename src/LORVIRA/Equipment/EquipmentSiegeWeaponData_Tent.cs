/*
 * Editor-creatable tent siege asset; the constructor runs Reset, giving a one-slot SiegeWeapon
 * item with build time 10 and cooldown 15.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 行军帐
    /// Equipment SiegeWeapon : Tent
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_Tent_NewTent", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/行军帐_Tent", order = 4)]
    public class EquipmentSiegeWeaponData_Tent : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_Tent()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared siege defaults come first so the tent values below replace them.
            base.Reset();
            _EquipmentName = "新帐篷";
            _Description = "受伤的部队可进入行军帐疗伤，恢复完整建制";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.Tent;
            // The cooldown of 15 is unique to the tent; its build time of 10 matches the ladder
            // and road block.
            _BuildTime = 10f;
            _CoolDownTime = 15f;
        }
    }
}
