/*
 * Editor-creatable road block siege asset; the constructor runs Reset, giving a one-slot
 * SiegeWeapon item with build time 10 and cooldown 10.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 路障
    /// Equipment SiegeWeapon : RoadBlock
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_RoadBlock_NewRoadBlock", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/路障_RoadBlock", order = 3)]
    public class EquipmentSiegeWeaponData_RoadBlock : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_RoadBlock()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared siege defaults come first so the road block values replace them.
            base.Reset();
            _EquipmentName = "新路障";
            _Description = "建造路障，阻碍双方部队移动";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.RoadBlock;
            // Equal build time and cooldown, both 10; the ladder and tent share the build time but
            // not the cooldown.
            _BuildTime = 10f;
            _CoolDownTime = 10f;
        }
    }
}
