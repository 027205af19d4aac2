/*
 * Data asset for a shield, which carries both an armor profile and a weapon profile so it can be
 * read through IEquipmentShield for defence and for attacks. Serialized protected fields hold the
 * values and read-only properties expose them; the two lists are returned by reference, so callers
 * that edit them change the asset itself. The constructor calls Reset to load shield defaults, and
 * values saved in the asset are then loaded over them by Unity. EquipmentID is built from the
 * first type entry, the armor type and a unique mark that GenerateEquipmentUniqueMark fills once.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 士兵可装备的盾牌数据
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Armor_Shield_NewShield", menuName = "LORVIRA/装备_Equipment/防具_Armor/盾牌_Shield")]
    public class EquipmentShieldData : EquipmentBaseData, IEquipmentShield
    {        
        //Armor
        [HeaderAttribute("防具参数 Armor Data")]
        [SerializeField]
        protected EquipmentArmor.ArmorType _ArmorType;
        [SerializeField]
        protected bool _IsHeavyArmor;
        [SerializeField]
        protected int _HealthIncrease;
        [SerializeField]
        protected float _KnockDownResistEnhanced;
        [SerializeField]
        protected float _ArmorDefence;
        [SerializeField]
        protected List<EquipmentArmor.ArmorRes> _ArmorRes = new List<EquipmentArmor.ArmorRes>();

        //Weapon
        [HeaderAttribute("武器参数 Weapon Data")]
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
                // An empty type list falls back to Undefine. With Type [Shield], ArmorType Shield
                // and mark Shield1234, the ID reads Shield_Shield_Shield1234.
                return (Type.Count==0? EquipmentType.Undefine.ToString() : Type[0].ToString()) + 
                    "_" + ArmorType.ToString() + "_" + EquipmentUniqueMark;
            }
        }

        public override void GenerateEquipmentUniqueMark()
        {
            // Writes the mark only while it is empty, so a mark already stored is kept; it is
            // Shield followed by the Unity instance ID, e.g. Shield1234.
            if (_EquipmentUniqueMark == string.Empty)
                _EquipmentUniqueMark = EquipmentType.Shield.ToString() + GetInstanceID().ToString();
        }

        //Armor Data
        #region - Armor -
        public EquipmentArmor.ArmorType ArmorType { get => _ArmorType; }
        public bool IsHeavyArmor { get => _IsHeavyArmor; }
        public int HealthIncrease { get => _HealthIncrease; }
        public float KnockDownResistEnhanced { get => _KnockDownResistEnhanced; }
        public float ArmorDefence{ get => _ArmorDefence; }
        public List<EquipmentArmor.ArmorRes> ArmorRes { get => _ArmorRes; }
        #endregion

        //Weapon Data
        #region - Weapon -

        public EquipmentWeapon.WeaponType WeaponType { get => _WeaponType; }
        public float WeaponDamage { get => _WeaponDamage; }
        public EquipmentWeapon.WeaponAttakType WeaponAttackType { get => _WeaponAttackType; }
        public EquipmentWeapon.WeaponDamageType WeaponDamageType { get => _WeaponDamageType; }
        public float WeaponKnockDownPower { get => _WeaponKnockDownPower; }
        public float Range { get => _Range; }
        public List<EquipmentBase.EquipEffect> AttackEffects { get => _AttackEffects; }

        #endregion
        public EquipmentShieldData()
        {
            Reset();
        }
        public override void Reset()
        {
            base.Reset();
            // Both lists are cleared after base.Reset, so a reset shield has no resistances and no
            // attack effects; numeric stats such as damage, range and defence are not touched
            // here.
            _ArmorRes.Clear();
            _AttackEffects.Clear();
            _EquipmentName = "新盾牌";
            _Description = "可以挡住箭矢，也可抗住部分攻击";
            _Type.Add(EquipmentType.Shield);
            _SlotType = EquipmentSlotType.Hand;
            _SlotNumber = 1;

            // Type settings: a light armor piece of type Shield, plus a Basic, bludgeoning weapon
            // profile also of type Shield.
            _ArmorType = EquipmentArmor.ArmorType.Shield;
            _IsHeavyArmor = false;
            _WeaponType = EquipmentWeapon.WeaponType.Shield;
            _WeaponAttackType = EquipmentWeapon.WeaponAttakType.Basic;
            _WeaponDamageType = EquipmentWeapon.WeaponDamageType.Bludgeoning;
        }
    }
}
