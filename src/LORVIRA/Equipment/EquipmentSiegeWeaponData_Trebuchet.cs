/*
 * Editor-creatable trebuchet siege asset; the constructor runs Reset, giving a one-slot
 * SiegeWeapon item with build time 45 and cooldown 30.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 重力式投石机
    /// Equipment SiegeWeapon : Trebuchet
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_Trebuchet_NewTrebuchet", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/重力式抛石机_Trebuchet", order = 5)]
    public class EquipmentSiegeWeaponData_Trebuchet : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_Trebuchet()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared siege defaults come first so the trebuchet values below override them.
            base.Reset();
            _EquipmentName = "新重力式抛石机";
            _Description = "不可移动的抛石机，威力巨大，可自动攻击范围内的城墙、城门。无法攻击敌方部队。";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.Trebuchet;
            // Same 45 and 30 timings as the ballista, catapult and siege tower; only the siege
            // type and texts set it apart.
            _BuildTime = 45f;
            _CoolDownTime = 30f;
        }
    }
}
