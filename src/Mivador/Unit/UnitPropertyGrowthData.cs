/*
 * ScriptableObject asset with a special unit's growth stats, portrait and appearance options.
 * SpecialUnitID prefixes SpecialUnitName with "PreDefine_".
 * TroopPropertyGrowthMgr.GetUnitGrowthDataByID strips that prefix to build the file name
 * "Troop_UnitPropertyGrowthData_<SpecialUnitName>", so the asset file must end with
 * SpecialUnitName.
 */
using System.Collections.Generic;
using Mivador.UI;
using LORVIRA.Equipment;
using UnityEngine;

namespace Mivador.Unit
{
	[CreateAssetMenu(fileName = "Troop_UnitPropertyGrowthData_NewUnitData", menuName = "LORVIRA/部队_Troop/属性配置_Property/单位成长参数_UnitGrowthData", order = 1)]
	public class UnitPropertyGrowthData : ScriptableObject
	{
		[Header("文件命名结尾应与该名称保持一致")]
		[Header("特殊单位名称(访问ID时会自动为您填写的名称添加公用前缀 \"PreDefine_\")")]
		public string SpecialUnitName;

		[Header("单位基础类型")]
		public HeroKeys.HeroType TroopBasicType;

		[Header("是否锁定头像（不随装备变化）")]
		public bool LockPortrait;

		[Header("是否使用自定义头像")]
		public bool UseCustomizedPortrait;

		[Header("自定义头像数据")]
		public PortraitData CustomizedPortraitData;

		[Header("战斗数据")]
		public int HP;

		public int HPEnc;

		public int Atk;

		public int AtkEnc;

		public float KnockDown;

		public float KnockDownEnc;

		public float KnockDownResist;

		public float KnockDownResistEnc;

		public float Speed;

		public float SpeedEnc;

		public bool EnableConstruct = true;

		public bool EnableClimb = true;

		[Header("外观装备清单")]
		public List<EquipmentBaseData> CustomizedAppearanceData = new List<EquipmentBaseData>();

		[Header("是否锁定外观装备")]
		public bool LockAppearance;

		[Header("是否自定义外观装备")]
		public bool UseCustomizedAppearanceData;

		public string SpecialUnitID => "PreDefine_" + SpecialUnitName;

		/// <summary>
		/// Key of the base troop type, such as "Body_Spear", in the same form as the growth
		/// manager's dictionary keys.
		/// </summary>
		public string TroopBasicKey => HeroKeys.GetKeyByType(TroopBasicType);
	}
}
