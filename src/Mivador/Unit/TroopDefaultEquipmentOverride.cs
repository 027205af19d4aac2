/*
 * Scene component holding per-troop-type default equipment overrides set up in the inspector.
 * TroopEquipmentDataByName turns a troop key into a HeroType and returns a fresh copy of the first
 * matching entry's slot list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
	public class TroopDefaultEquipmentOverride : CurrentBaseT<TroopDefaultEquipmentOverride>
	{
		[Serializable]
		public struct EquipmentOverrideData
		{
			public HeroKeys.HeroType TroopType;

			public List<LORVIRA.Equipment.EquipmentHeroSlotData> EqupmentSlotDataList;
		}

		[SerializeField]
		protected List<EquipmentOverrideData> EquipmentOverrideDataList = new List<EquipmentOverrideData>();

		public List<LORVIRA.Equipment.EquipmentHeroSlotData> TroopEquipmentDataByName(string troop_key)
		{
			HeroKeys.HeroType typeByKey = HeroKeys.GetTypeByKey(troop_key);
			List<LORVIRA.Equipment.EquipmentHeroSlotData> list = null;
			// Only the first entry with a matching type counts; later duplicates are ignored. When
			// nothing matches, the method returns null rather than an empty list.
			foreach (EquipmentOverrideData equipmentOverrideData in EquipmentOverrideDataList)
			{
				if (equipmentOverrideData.TroopType == typeByKey)
				{
					// A new list is built, so callers can add or remove slots without changing the
					// serialized entry.
					list = new List<LORVIRA.Equipment.EquipmentHeroSlotData>();
					list.AddRange(equipmentOverrideData.EqupmentSlotDataList);
					break;
				}
			}
			return list;
		}
	}
}
