/*
 * Editor-creatable ladder siege asset; the constructor runs Reset, giving a one-slot SiegeWeapon
 * item with the shortest timings here, build time 10 and cooldown 1.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 云梯
    /// Equipment SiegeWeapon : Ladder
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_Ladder_NewLadder", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/云梯_Ladder", order = 1)]
    public class EquipmentSiegeWeaponData_Ladder : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_Ladder()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared siege defaults are applied first so the ladder values replace them.
            base.Reset();
            _EquipmentName = "新云梯";
            _Description = "用于攀越城墙的攻城用具";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.Ladder;
            // A build time of 10 matches the road block and tent; the cooldown of 1 is the lowest
            // of all siege types.
            _BuildTime = 10f;
            _CoolDownTime = 1f;
        }
    }
}
