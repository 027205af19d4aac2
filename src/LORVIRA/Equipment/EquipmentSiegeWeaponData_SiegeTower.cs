/*
 * Editor-creatable siege tower asset; the constructor runs Reset, giving a one-slot SiegeWeapon
 * item with build time 45 and cooldown 30.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 攻城塔
    /// Equipment SiegeWeapon : SiegeTower
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_SiegeTower_NewSiegeTower", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/井阑_SiegeTower", order = 7)]
    public class EquipmentSiegeWeaponData_SiegeTower : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_SiegeTower()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared siege defaults come first so the tower values below override them.
            base.Reset();
            _EquipmentName = "新井阑";
            _Description = "一种登高攻城器,可居高临下移动扫射";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.SiegeTower;
            // Timings match the ballista, catapult and trebuchet, which also use 45 and 30.
            _BuildTime = 45f;
            _CoolDownTime = 30f;
        }
    }
}
