/*
 * Holds the static, level-independent data shared by every equipment asset as a serializable
 * ScriptableObject, exposing each serialized field through a read-only property. The equipment ID
 * is built from the first type entry plus the unique mark, and subclasses override both the ID
 * format and mark generation; the prefix is derived by cutting the mark back off the ID. Reset
 * empties the type and effect lists so subclasses can refill them from a known state.
 */
using System;
using System.Collections.Generic;
using Mivador.Unit;
using static Mivador.UI.PortraitData;
using UnityEngine;

namespace LORVIRA.Equipment
{
    /// <summary>
    /// 装备静态数据基类
    /// 不包括如等级之类的动态属性
    /// </summary>
    [Serializable]
    public class EquipmentBaseData : ScriptableObject, IEquipmentBase
    {
        [Header("基础信息 Basic Data")]
        [SerializeField][ContextMenuItem("Auto Generate Unique Mark Item", "GenerateEquipmentUniqueMark")] protected string _EquipmentUniqueMark;
        [SerializeField] protected string _EquipmentName; //名字
        [SerializeField] protected bool _EditorOnly; //仅部署注册时使用，不生成、不创建档案条目
        [SerializeField] protected bool _HideInEditor; //在部署注册时不生成实例
        /// <summary>
        /// Hero types listed here are kept out of the inventory UI for those heroes.
        /// </summary>
        [SerializeField] protected List<HeroKeys.HeroType> _HideForUnits; //该装备对部分英雄隐藏，将不出现在背包UI中
        [SerializeField] protected Sprite _Icon; //Icon，长宽比2:1
        [SerializeField] protected Sprite _FullIcon; //Fullicon，长宽比1:1
        [SerializeField][TextArea] protected string _Description; //描述
        [SerializeField] protected List<EquipmentBase.Equipment3DAppearanceData> _AppearanceDatas = new List<EquipmentBase.Equipment3DAppearanceData>(); //装备3D外观记录
        [SerializeField] protected PortraitDataPartItem _PortraitPart; //装备在肖像上的显示图片
        /// <summary>
        /// Only the first entry is used in EquipmentID; an empty list makes the ID start with
        /// Undefine.
        /// </summary>
        [SerializeField] protected List<EquipmentBase.EquipmentType> _Type = new List<EquipmentBase.EquipmentType>();//类型
        [SerializeField] protected int _DropLevel; //掉落等级
        [SerializeField] protected int _Level; //装备等级
        [SerializeField] protected int _GoldValue; //售价
        [SerializeField] protected List<EquipmentBase.EquipEffect> _HeroEffects = new List<EquipmentBase.EquipEffect>(); //英雄装备效果
        [SerializeField] protected List<EquipmentBase.EquipEffect> _UnitEffects = new List<EquipmentBase.EquipEffect>(); //部队装备效果
        [SerializeField] protected List<EquipmentBase.EquipEffect> _SpecialEffects = new List<EquipmentBase.EquipEffect>(); //特殊装备效果
        [SerializeField] protected EquipmentBase.EquipmentSlotType _SlotType; //装备槽类型
        [SerializeField] protected int _SlotNumber; //装备槽数量
        [SerializeField] protected bool _Stackable; //可堆叠
        /// <summary>
        /// Read only while _Stackable is true; otherwise MaxStackNumber reports 1 whatever value is
        /// stored here.
        /// </summary>
        [SerializeField] protected int _MaxStackNumber; //最大可堆叠数量
        /// <summary>
        /// 装备ID
        /// </summary>
        public virtual string EquipmentID => (Type.Count == 0 ? EquipmentBase.EquipmentType.Undefine.ToString() : Type[0].ToString()) + "_Base_" + EquipmentUniqueMark;

        /// <summary>
        /// 装备ID前缀
        /// </summary>
        public string EquipmentPrefix => GetEquipmentPrefix();

        /// <summary>
        /// Public, so Unity serializes it without SerializeField; other code reads it through
        /// AddEquipmentPrefix.
        /// </summary>
        public bool _AddEqipmentPrefix;
        public bool AddEquipmentPrefix => _AddEqipmentPrefix;

        /// <summary>
        /// 获取装备前缀，需要区分大类型，同时需要区分小类型
        /// </summary>
        /// <returns></returns>
        public virtual string GetEquipmentPrefix()
        {
            // The prefix is the ID minus the mark and the underscore before it; for example
            // "Armor_Helmet_Armor123" (21 characters) with mark "Armor123" (8 characters) keeps
            // 21-8-1=12 characters, giving "Armor_Helmet".
            string fullID = EquipmentID;
            // With an empty mark only the trailing underscore is dropped, and Mathf.Max keeps the
            // length from going below zero when the mark is longer than the ID allows.
            fullID = fullID.Substring(0, Mathf.Max(fullID.Length - EquipmentUniqueMark.Length - 1, 0));
            return fullID;
        }
        public virtual void GenerateEquipmentUniqueMark()
        {
            // Runs only on an empty-string mark, so repeated calls from the context menu never
            // change an existing mark.
            if (_EquipmentUniqueMark == string.Empty)
            {
                // The base class uses the Undefine prefix; subclasses replace it with their own
                // type name.
                _EquipmentUniqueMark = EquipmentBase.EquipmentType.Undefine.ToString() + this.GetInstanceID().ToString();
            }
        }

        /// <summary>
        /// 唯一标识
        /// </summary>
        public string EquipmentUniqueMark => _EquipmentUniqueMark;

        /// <summary>
        /// 装备名字
        /// </summary>
        public virtual string EquipmentName => _EquipmentName;

        /// <summary>
        /// 仅部署注册时使用，不生成、不创建档案条目
        /// </summary>
        public bool EditorOnly => _EditorOnly;

        /// <summary>
        /// 在部署注册时不生成实例
        /// </summary>
        public bool HideInEditor => _HideInEditor;

        /// <summary>
        /// 该装备对部分英雄隐藏，将不出现在背包UI中
        /// </summary>
        public List<HeroKeys.HeroType> HideForUnit => _HideForUnits;

        /// <summary>
        /// Icon，长宽比2:1
        /// </summary>
        public Sprite Icon => _Icon;

        /// <summary>
        /// Fullicon，长宽比1:1
        /// </summary>
        public Sprite FullIcon => _FullIcon;

        /// <summary>
        /// 描述
        /// </summary>
        public virtual string Description => _Description;

        /// <summary>
        /// 装备3D外观记录
        /// </summary>
        public List<EquipmentBase.Equipment3DAppearanceData> AppearanceDatas => _AppearanceDatas;

        /// <summary>
        /// 装备在肖像上的显示图片
        /// </summary>
        public PortraitDataPartItem PortraitPart => _PortraitPart;

        /// <summary>
        /// 类型
        /// </summary>
        public List<EquipmentBase.EquipmentType> Type => _Type;

        /// <summary>
        /// 掉落等级
        /// </summary>
        public int DropLevel => _DropLevel;

        /// <summary>
        /// 装备等级
        /// </summary>
        public int Level => _Level;

        /// <summary>
        /// 售价
        /// </summary>
        public int GoldValue => _GoldValue;

        /// <summary>
        /// 英雄装备效果
        /// </summary>
        public List<EquipmentBase.EquipEffect> HeroEffects => _HeroEffects;

        /// <summary>
        /// 部队装备效果
        /// </summary>
        public List<EquipmentBase.EquipEffect> UnitEffects => _UnitEffects;

        /// <summary>
        /// 特殊装备效果
        /// </summary>
        public List<EquipmentBase.EquipEffect> SpecialEffects => _SpecialEffects;

        /// <summary>
        /// 装备槽类型
        /// </summary>
        public EquipmentBase.EquipmentSlotType SlotType => _SlotType;

        /// <summary>
        /// 装备槽数量
        /// </summary>
        public int SlotNumber => _SlotNumber;

        /// <summary>
        /// 可堆叠
        /// </summary>
        public bool Stackable => _Stackable;

        /// <summary>
        /// 最大可堆叠数量
        /// </summary>
        public int MaxStackNumber => Stackable ? _MaxStackNumber : 1;

        /// <summary>
        /// 英雄信息
        /// 用于装备的出售
        /// </summary>
        public int NetworkID { get; set; } = -1;

        /// <summary>
        /// Clears only the lists: scalar fields, icons and the mark stay unchanged. Subclasses call
        /// this first, both from their constructors and their own Reset overrides.
        /// </summary>
        public virtual void Reset()
        {
            // Emptying Type prevents subclasses from appending a second copy of their type each
            // time Reset runs.
            _Type.Clear();
            _HeroEffects.Clear();
            _UnitEffects.Clear();
            _SpecialEffects.Clear();
        }
    }
}
