/*
 * Editor-creatable catapult siege asset; the constructor runs Reset, giving a one-slot SiegeWeapon
 * item with build time 45 and cooldown 30.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 扭力投石机
    /// Equipment SiegeWeapon : Catapult
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_Catapult_NewCatapult", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/扭力抛石机_Catapult")]
    public class EquipmentSiegeWeaponData_Catapult : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_Catapult()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared siege defaults are applied first and then overwritten below.
            base.Reset();
            _EquipmentName = "新扭力抛石机";
            _Description = "可缓慢移动的抛石机";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            // Only the siege type and texts differ from the ballista defaults; both timings match
            // it.
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.Catapult;
            _BuildTime = 45f;
            _CoolDownTime = 30f;
        }
    }
}
