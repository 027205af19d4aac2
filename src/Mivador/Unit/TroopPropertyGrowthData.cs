/*
 * ScriptableObject asset holding one troop type's base stats and, in the "Enc" fields, their
 * per-step growth. Inspector context-menu entries on TroopType fill the base values or the growth
 * values from the read-only hero property table, looked up by TroopKey, or zero the growth values.
 * When the table has no row for the key, every filled value becomes zero and EnableConstruct and
 * EnableClimb become true.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
	[CreateAssetMenu(fileName = "Troop_PropertyGrowthData_NewData", menuName = "LORVIRA/部队_Troop/属性配置_Property/成长参数_TroopGrowthData", order = 2)]
	public class TroopPropertyGrowthData : ScriptableObject
	{
		/// <summary>
		/// These ContextMenuItem entries name the three methods below, so the method names and
		/// these strings must stay in step.
		/// </summary>
		[ContextMenuItem("Load Troop Property Org Data from JSON", "LoadOrgDataFromHeroPropertyJson")]
		[ContextMenuItem("Set Troop Property Enc Data base on JSON", "SetEncDataFromHeroPropertyJson")]
		[ContextMenuItem("Reset Troop Property Enc Data", "ResetEncData")]
		public HeroKeys.HeroType TroopType;

		public int HiringFee;

		public int HiringFeeEnc;

		public int UnitCount;

		public int UnitCountEnc;

		public List<int> UnitCountList = new List<int>();

		public bool UseCountList;

		public int UnitHP;

		public int UnitHPEnc;

		public int UnitAtk;

		public int UnitAtkEnc;

		public float UnitKnockDown;

		public float UnitKnockDownEnc;

		public float UnitKnockDownResist;

		public float UnitKnockDownResistEnc;

		public float UnitSpeed;

		public float UnitSpeedEnc;

		public int HeroHp;

		public int HeroHpEnc;

		public int HeroAtk;

		public int HeroAtkEnc;

		public float HeroKnockDownIncrease;

		public float HeroKnockDownIncreaseEnc;

		public float HeroKnockDownResistIncrease;

		public float HeroKnockDownResistIncreaseEnc;

		public float HeroSpeed;

		public float HeroSpeedEnc;

		public bool EnableConstruct = true;

		public bool EnableClimb = true;

		public List<TroopAbilityGainData> AbilityGainList;

		/// <summary>
		/// Example: TroopType Knight gives "Body_Knight", the key used for the table lookup and by
		/// TroopPropertyGrowthMgr.
		/// </summary>
		public string TroopKey => HeroKeys.GetKeyByType(TroopType);

		/// <summary>
		/// UnitCountList, UseCountList, UnitSpeed and HeroSpeed are not touched here and keep their
		/// asset values.
		/// </summary>
		public void LoadOrgDataFromHeroPropertyJson()
		{
			if (TroopKey == null || TroopKey == string.Empty)
			{
				return;
			}
			ReadOnlyDataHeroProperties.Item item = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(TroopKey);
			// The hiring fee is the integer midpoint of the table's range. For example, x=100 and
			// y=151 gives 251/2 = 125.
			HiringFee = ((item == null) ? 0 : ((item.HiringFee.x + item.HiringFee.y) / 2));
			UnitCount = ((item == null) ? 0 : item.InitUnitCount);
			UnitHP = ((item == null) ? 0 : item.UnitHP);
			UnitAtk = ((item == null) ? 0 : item.UnitAtk);
			UnitKnockDown = ((item == null) ? 0f : item.UnitKnowDown);
			UnitKnockDownResist = ((item == null) ? 0f : item.UnitResistKnowDown);
			// Only the x component of the table's initial hero HP is used.
			HeroHp = ((item == null) ? 0 : item.InitHeroHP.x);
			HeroAtk = ((item == null) ? 0 : item.HeroAtk);
			HeroKnockDownIncrease = ((item == null) ? 0f : item.HeroKnockDownIncrease);
			HeroKnockDownResistIncrease = ((item == null) ? 0f : item.HeroKnockDownResistIncrease);
			EnableConstruct = item == null || item.Construct;
			EnableClimb = item == null || item.Climb;
		}

		/// <summary>
		/// Each growth value is a fixed fraction of the table's base value, using integer division
		/// for int fields. For example, UnitHP 47 / 5 gives 9, InitUnitCount 20 / 3 gives 6, and
		/// HiringFee.x 95 / 10 gives 9.
		/// </summary>
		public void SetEncDataFromHeroPropertyJson()
		{
			if (TroopKey == null || TroopKey == string.Empty)
			{
				return;
			}
			ReadOnlyDataHeroProperties.Item item = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(TroopKey);
			HiringFeeEnc = ((item == null) ? 0 : (item.HiringFee.x / 10));
			UnitCountEnc = ((item == null) ? 0 : (item.InitUnitCount / 3));
			UnitHPEnc = ((item == null) ? 0 : (item.UnitHP / 5));
			UnitAtkEnc = ((item == null) ? 0 : (item.UnitAtk / 10));
			UnitKnockDownEnc = ((item == null) ? 0f : (item.UnitKnowDown / 10f));
			UnitKnockDownResistEnc = ((item == null) ? 0f : (item.UnitResistKnowDown / 10f));
			HeroHpEnc = ((item == null) ? 0 : (item.InitHeroHP.x / 5));
			HeroAtkEnc = ((item == null) ? 0 : (item.HeroAtk / 10));
			HeroKnockDownIncreaseEnc = ((item == null) ? 0f : (item.HeroKnockDownIncrease / 10f));
			HeroKnockDownResistIncreaseEnc = ((item == null) ? 0f : (item.HeroKnockDownResistIncrease / 10f));
		}

		/// <summary>
		/// Zeroes only the growth fields and leaves base stats and flags unchanged.
		/// </summary>
		public void ResetEncData()
		{
			HiringFeeEnc = 0;
			UnitCountEnc = 0;
			UnitHPEnc = 0;
			UnitAtkEnc = 0;
			UnitKnockDownEnc = 0f;
			UnitKnockDownResistEnc = 0f;
			HeroHpEnc = 0;
			HeroAtkEnc = 0;
			HeroKnockDownIncreaseEnc = 0f;
			HeroKnockDownResistIncreaseEnc = 0f;
		}
	}
}
