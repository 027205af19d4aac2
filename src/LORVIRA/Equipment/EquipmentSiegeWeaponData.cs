/*
 * Shared data base for siege weapons: it holds the siege type, the ability and unit objects, build
 * skill, build time and cooldown, and exposes them read-only for IEquipmentSiegeWeapon. Name and
 * description come from the ability object's TroopAbilityBase when one is assigned, otherwise from
 * the base data. Each siege subclass calls this Reset first and then sets its own type, build time
 * and cooldown.
 */
using UnityEngine;
using Mivador.Unit;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 攻城器械数据
    /// </summary>
    public class EquipmentSiegeWeaponData : EquipmentBaseData, IEquipmentSiegeWeapon
    {
        [HeaderAttribute("攻城器械参数")]
        [SerializeField]
        protected EquipmentSiegeWeapon.SiegeWeaponType _SiegeWeaponType;
        [SerializeField]
        protected GameObject _SiegeWeaponAbility;
        [SerializeField]
        protected GameObject _SiegeUnit;
        [SerializeField]
        protected int _BuildSkillRequire;
        [SerializeField]
        protected float _BuildTime;
        [SerializeField]
        protected float _CoolDownTime;

        public override string EquipmentID
        {
            // Example: Type [SiegeWeapon], Ram and mark SiegeWeapon1234 give
            // SiegeWeapon_Ram_SiegeWeapon1234; an empty type list puts Undefine first.
            get => (Type.Count == 0 ?
                EquipmentType.Undefine.ToString() : Type[0].ToString()) +
                "_" +
                SiegeWeaponType.ToString() +
                "_" +
                EquipmentUniqueMark;
        }

        public override void GenerateEquipmentUniqueMark()
        {
            if (_EquipmentUniqueMark == string.Empty)
                _EquipmentUniqueMark = EquipmentType.SiegeWeapon.ToString() + GetInstanceID().ToString();
        }

        public override string EquipmentName
        {
            get
            {
                // Unity's null check also treats a destroyed object as missing; when the ability
                // is set, it must carry a TroopAbilityBase component, whose localized title
                // replaces the stored name.
                if (!_SiegeWeaponAbility) return base.EquipmentName;
                return _SiegeWeaponAbility.GetComponent<TroopAbilityBase>().LocalizedDataTitle();
            }
        }


        public override string Description
        {
            get
            {
                // Same rule as EquipmentName, taking the localized description instead.
                if (!_SiegeWeaponAbility) return base.Description;
                return _SiegeWeaponAbility.GetComponent<TroopAbilityBase>().LocalizedDataDescription();
            }
        }
            
        public EquipmentSiegeWeapon.SiegeWeaponType SiegeWeaponType { get => _SiegeWeaponType; }
        public GameObject SiegeWeaponAbility { get => _SiegeWeaponAbility; }

        public GameObject SiegeUnit { get => _SiegeUnit; }

        public int BuildSkillRequire { get => _BuildSkillRequire; }

        public float BuildTime { get => _BuildTime; }

        public float CoolDownTime { get => _CoolDownTime; }

        public override void Reset()
        {
            base.Reset();
        }
    }
}
