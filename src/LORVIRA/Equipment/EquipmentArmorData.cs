/*
 * Armor equipment data assets: a base armor class that adds armor type, heavy-armor flag, health,
 * knock-down resistance, defence and a resource list, plus helmet and body armor assets that
 * preset their slot and type. The armor type forms the middle part of the equipment ID, and each
 * concrete class's constructor runs Reset so that new assets start with its defaults.
 */
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using static LORVIRA.Equipment.EquipmentBase;

namespace LORVIRA.Equipment
{
    public class EquipmentArmorData : EquipmentBaseData, IEquipmentArmor
    {
        [Header("防具参数 Armor Data")]
        [SerializeField] protected EquipmentArmor.ArmorType _ArmorType; //类型
        [SerializeField] protected bool _IsHeavyArmor; //重甲
        [SerializeField] protected int _HealthIncrease; //生命值增加
        [SerializeField] protected float _KnockDownResistEnhanced; //击倒抗性增强
        [SerializeField] protected float _ArmorDefence; //护甲防御
        /// <summary>
        /// Initialised here so it is never null before Reset clears it.
        /// </summary>
        [SerializeField] protected List<EquipmentArmor.ArmorRes> _ArmorRes = new List<EquipmentArmor.ArmorRes>();

        /// <summary>
        /// For example, Type [Armor], ArmorType Helmet and mark "Armor123" give
        /// "Armor_Helmet_Armor123"; an empty Type list puts Undefine first.
        /// </summary>
        public override string EquipmentID => (Type.Count == 0 ? EquipmentBase.EquipmentType.Undefine.ToString() : Type[0].ToString()) + "_" + ArmorType.ToString() + "_" + EquipmentUniqueMark;
        public override void GenerateEquipmentUniqueMark()
        {
            // Generated only when the mark is the empty string, with an Armor prefix followed by
            // the Unity instance ID; once it is stored in the serialized field it is kept.
            if (_EquipmentUniqueMark == string.Empty)
            {
                _EquipmentUniqueMark = EquipmentBase.EquipmentType.Armor.ToString() + this.GetInstanceID().ToString();
            }
        }
        public EquipmentArmor.ArmorType ArmorType => _ArmorType;
        public bool IsHeavyArmor => _IsHeavyArmor;
        public int HealthIncrease => _HealthIncrease;
        public float KnockDownResistEnhanced => _KnockDownResistEnhanced;
        public float ArmorDefence => _ArmorDefence;
        public List<EquipmentArmor.ArmorRes> ArmorRes => _ArmorRes;

        public override void Reset()
        {
            base.Reset();
            // Reset clears only the lists; scalar stats such as health, defence and knock-down
            // resistance keep their current values.
            _ArmorRes.Clear();
        }
    }

    /// <summary>
    /// 头盔数据
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Armor_Helmet_NewHelmet", menuName = "LORVIRA/装备_Equipment/防具_Armor/头盔_Helmet", order = 1)]
    public class EquipmentArmorData_Helmet : EquipmentArmorData
    {
        /// <summary>
        /// Running Reset here gives each new helmet asset the helmet defaults without any editor
        /// action.
        /// </summary>
        public EquipmentArmorData_Helmet()
        {
            Reset();
        }
        public override void Reset()
        {
            // The base call must come first: it empties the type list, so the single Armor entry
            // added next is not duplicated.
            base.Reset();
            _EquipmentName = "新头盔";
            _Description = "戴在头上的防护用具";
            _Type.Add(EquipmentType.Armor);
            // Helmets use the Head slot and body armor uses the Body slot, each taking one slot,
            // and both default to not heavy.
            _SlotType = EquipmentSlotType.Head;
            _SlotNumber = 1;
            _ArmorType = EquipmentArmor.ArmorType.Helmet;
            _IsHeavyArmor = false;
        }
    }

    /// <summary>
    /// 盔甲数据
    /// </summary>
    [CreateAssetMenu(fileName = "Equipment_Armor_BodyArmor_NewBodyArmor", menuName = "LORVIRA/装备_Equipment/防具_Armor/护甲_BodyArmor", order = 2)]
    public class EquipmentArmorData_BodyArmor : EquipmentArmorData
    {
        /// <summary>
        /// Same pattern as the helmet: the constructor applies the body armor defaults through
        /// Reset.
        /// </summary>
        public EquipmentArmorData_BodyArmor()
        {
            Reset();
        }

        public override void Reset()
        {
            // Clearing the lists in the base before adding Armor keeps Type at exactly one entry.
            base.Reset();
            _EquipmentName = "新护甲";
            _Description = "保护身体的防护用具";
            _Type.Add(EquipmentType.Armor);
            _SlotType = EquipmentSlotType.Body;
            _SlotNumber = 1;
            _ArmorType = EquipmentArmor.ArmorType.BodyArmor;
            _IsHeavyArmor = false;
        }
    }
}
