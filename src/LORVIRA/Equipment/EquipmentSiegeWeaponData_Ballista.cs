/*
 * Editor-creatable ballista siege asset; the constructor runs Reset, which after the shared siege
 * defaults makes it a one-slot SiegeWeapon item with build time 45 and cooldown 30.
 */
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械 - 弩车
    /// Equipment SiegeWeapon : Ballista
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_SiegeWeapon_Ballista_NewBallista", menuName = "LORVIRA/装备_Equipment/攻城器械_SiegeWeapon/弩车_Ballista", order = 6)]
    public class EquipmentSiegeWeaponData_Ballista : EquipmentSiegeWeaponData
    {
        public EquipmentSiegeWeaponData_Ballista()
        {
            Reset();
        }
        override public void Reset()
        {
            // Shared defaults go first so the ballista values below override them.
            base.Reset();
            _EquipmentName = "新弩车";
            _Description = "可以现场搭建的远程攻城器械，与弩的机械构原理类似。可以射出重型弩箭，远距离杀伤敌人。";
            _Type.Add(EquipmentType.SiegeWeapon);
            _SlotType = EquipmentSlotType.SiegeWeapon;
            _SlotNumber = 1;
            _SiegeWeaponType = EquipmentSiegeWeapon.SiegeWeaponType.Ballista;
            // The same 45 and 30 pair is used by the catapult, siege tower and trebuchet.
            _BuildTime = 45f;
            _CoolDownTime = 30f;
        }
    }
}
