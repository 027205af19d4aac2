/*
 * Shared data base for weapons: serialized protected fields hold the attack profile and read-only
 * properties expose it for IEquipmentWeapon. EquipmentID joins the first type entry, the weapon
 * type and a unique mark filled once by GenerateEquipmentUniqueMark. Each weapon subclass calls
 * this Reset first and then sets its fixed type, slot count, attack kind and damage kind.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 武器数据
    /// </summary>
    public class EquipmentWeaponData : EquipmentBaseData, IEquipmentWeapon
    {
        [HeaderAttribute("武器参数 Weapon Data")]
        public List<HeroKeys.HeroType> ListValidUnitTypes;
        [SerializeField]
        protected EquipmentWeapon.WeaponType _WeaponType;
        [SerializeField]
        protected float _WeaponDamage;
        [SerializeField]
        protected EquipmentWeapon.WeaponAttakType _WeaponAttackType;
        [SerializeField]
        protected EquipmentWeapon.WeaponDamageType _WeaponDamageType;
        [SerializeField]
        protected float _WeaponKnockDownPower;
        [SerializeField]
        protected float _Range;
        [SerializeField]
        protected List<EquipmentBase.EquipEffect> _AttackEffects = new List<EquipmentBase.EquipEffect>();


        public override string EquipmentID
        {
            get
            {
                // Example: Type [Weapon], Sword and mark Weapon1234 give Weapon_Sword_Weapon1234;
                // with no types it starts with Undefine.
                return (Type.Count==0? EquipmentType.Undefine.ToString() : Type[0].ToString()) + 
                    "_" + WeaponType.ToString() + "_" + EquipmentUniqueMark;
            }
        }

        public override void GenerateEquipmentUniqueMark()
        {
            // Only fills an empty mark, keeping one already stored; the mark is Weapon followed by
            // the Unity instance ID.
            if (_EquipmentUniqueMark == string.Empty) 
                _EquipmentUniqueMark = EquipmentType.Weapon.ToString() + GetInstanceID().ToString();
        }
        
        //Weapon Data
        #region - Weapon -

        public EquipmentWeapon.WeaponType WeaponType { get => _WeaponType; }
        public float WeaponDamage { get => _WeaponDamage; }
        public EquipmentWeapon.WeaponAttakType WeaponAttackType { get => _WeaponAttackType; }
        public EquipmentWeapon.WeaponDamageType WeaponDamageType { get => _WeaponDamageType; }
        public float WeaponKnockDownPower { get => _WeaponKnockDownPower; }
        public float Range { get => _Range; }
        public List<EquipmentBase.EquipEffect> AttackEffects { get => _AttackEffects;}

        #endregion

        public override void Reset()
        {
            base.Reset();
            // Only the attack effect list is cleared here; damage, range and knock-down power keep
            // their values.
            _AttackEffects.Clear();
        }
    }
}
