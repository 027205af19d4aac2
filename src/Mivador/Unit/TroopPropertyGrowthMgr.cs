/*
 * Singleton that maps troop keys ("Body_<type>") to TroopPropertyGrowthData assets. On creation it
 * loads one asset per HeroType except Undefine from Resources into dict_growth_data, then applies
 * the current TroopPropertyGrowthOverride if one exists. An override writes its entries over the
 * dictionary, and ResetGrowthData writes the defaults back. Special units load their
 * UnitPropertyGrowthData by ID on each call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopPropertyGrowthMgr : Singleton<TroopPropertyGrowthMgr>
	{
		[Serializable]
		public class TroopPropertyGrowthDataItem
		{
			public HeroKeys.HeroType TroopType;

			public TroopPropertyGrowthData TroopPropertyGrowthData;

			public string TroopKey => HeroKeys.GetKeyByType(TroopType);
		}

		public const string TroopPropertyGrowthDataPath = "Game/MercenaryMode/TroopGrowthData/";

		/// <summary>
		/// The override currently applied. UpdateGrowthData clears it, and the override's OnDisable
		/// compares against it before resetting.
		/// </summary>
		protected TroopPropertyGrowthOverride rec_override;

		/// <summary>
		/// Loaded from Resources only once, the first time it is empty, and reused on later resets.
		/// </summary>
		protected List<TroopPropertyGrowthDataItem> default_data_list = new List<TroopPropertyGrowthDataItem>();

		protected Dictionary<string, TroopPropertyGrowthData> dict_growth_data = new Dictionary<string, TroopPropertyGrowthData>();

		public const string SpecialUnitGrowthDataPath = "Game/MercenaryMode/SpecialUnitGrowthData/";

		public TroopPropertyGrowthOverride REC_Override => rec_override;

		private TroopPropertyGrowthMgr()
		{
		}

		protected override void InitDataAfterInstance()
		{
			base.InitDataAfterInstance();
			UpdateGrowthData();
			if (CurrentBaseT<TroopPropertyGrowthOverride>.current != null)
			{
				UpdateGrowthData(CurrentBaseT<TroopPropertyGrowthOverride>.current);
			}
		}

		protected string DataFileNameFormater(HeroKeys.HeroType troop_type)
		{
			return DataFileNameFormater(HeroKeys.GetKeyByType(troop_type));
		}

		protected string DataFileNameFormater(string troop_key)
		{
			return "Troop_PropertyGrowthData" + "_" + troop_key;
		}

		protected void CacheGrowthData(List<TroopPropertyGrowthDataItem> growth_data_list)
		{
			foreach (TroopPropertyGrowthDataItem growth_data_item in growth_data_list)
			{
				// Entries whose key resolves to null or empty are skipped. A null
				// TroopPropertyGrowthData is still stored under its key.
				if (growth_data_item.TroopKey == null || growth_data_item.TroopKey == string.Empty)
				{
					continue;
				}
				// Later items overwrite earlier ones and existing entries, so the last list
				// applied wins for each key.
				if (dict_growth_data.TryGetValue(growth_data_item.TroopKey, out var _))
				{
					dict_growth_data[growth_data_item.TroopKey] = growth_data_item.TroopPropertyGrowthData;
				}
				else
				{
					dict_growth_data.Add(growth_data_item.TroopKey, growth_data_item.TroopPropertyGrowthData);
				}
			}
		}

		public void UpdateGrowthData()
		{
			rec_override = null;
			if (default_data_list == null || default_data_list.Count == 0)
			{
				List<TroopPropertyGrowthDataItem> list = new List<TroopPropertyGrowthDataItem>();
				HeroKeys.HeroType[] values = (HeroKeys.HeroType[])LORVIRA.EnumUtil.GetValues<HeroKeys.HeroType>();
				for (int i = 0; i < values.Length; i++)
				{
					HeroKeys.HeroType heroType = values[i];
					if (heroType != HeroKeys.HeroType.Undefine)
					{
						// Example: Bow gives
						// "Game/MercenaryMode/TroopGrowthData/Troop_PropertyGrowthData_Body_Bow".
						string assetPath = TroopPropertyGrowthDataPath + DataFileNameFormater(heroType);
						TroopPropertyGrowthDataItem troopPropertyGrowthDataItem = new TroopPropertyGrowthDataItem();
						troopPropertyGrowthDataItem.TroopType = heroType;
						troopPropertyGrowthDataItem.TroopPropertyGrowthData = Resources.Load<TroopPropertyGrowthData>(assetPath);
						if (troopPropertyGrowthDataItem.TroopPropertyGrowthData != null)
						{
							list.Add(troopPropertyGrowthDataItem);
						}
						else
						{
							Debug.LogError("Load TroopPropertyGrowthData failed, Full path: " + assetPath);
						}
					}
				}
				default_data_list = new List<TroopPropertyGrowthDataItem>();
				default_data_list.AddRange(list);
			}
			// Writing the defaults back replaces overridden entries for every loaded type. Keys
			// that only an override supplied stay in the dictionary.
			CacheGrowthData(default_data_list);
		}

		public void UpdateGrowthData(TroopPropertyGrowthOverride override_data)
		{
			// Applying the same override twice does nothing.
			if (rec_override == override_data)
			{
				return;
			}
			// The override is recorded before its list is checked, so an empty override still
			// counts as current even though it changes nothing.
			rec_override = override_data;
			List<TroopPropertyGrowthDataItem> growth_data_list = new List<TroopPropertyGrowthDataItem>();
			if (override_data.GrowthDataList != null && override_data.GrowthDataList.Count > 0)
			{
				growth_data_list.AddRange(override_data.GrowthDataList);
				CacheGrowthData(growth_data_list);
			}
			else
			{
				Debug.LogError("Troop Property Growth Data Override failed, Invalid Override Data Source!");
			}
		}

		public void ResetGrowthData()
		{
			UpdateGrowthData();
		}

		public TroopPropertyGrowthData GetTroopGrowthDataByTroopKey(string troop_key)
		{
			// Returns null for an unknown key. The key must be non-null, because
			// Dictionary.TryGetValue throws on a null key.
			if (dict_growth_data.TryGetValue(troop_key, out var value))
			{
				return value;
			}
			return null;
		}

		public UnitPropertyGrowthData GetUnitGrowthDataByID(string special_unit_ID)
		{
			// The first 10 characters, the length of "PreDefine_", are dropped without being
			// checked, so the ID must carry that prefix. Example: "PreDefine_Guard" loads
			// "Game/MercenaryMode/SpecialUnitGrowthData/Troop_UnitPropertyGrowthData_Guard". An ID
			// shorter than 10 characters makes Substring throw.
			int length = "PreDefine_".Length;
			string fileName = "Troop_UnitPropertyGrowthData_" + special_unit_ID.Substring(length);
			string assetPath = SpecialUnitGrowthDataPath + fileName;
			UnitPropertyGrowthData result = Resources.Load<UnitPropertyGrowthData>(assetPath);
			if (result == null || (object)result == null)
			{
				Debug.LogError("Load UnitPropertyGrowthData failed, Full path: " + assetPath);
				return null;
			}
			return result;
		}
	}
}
