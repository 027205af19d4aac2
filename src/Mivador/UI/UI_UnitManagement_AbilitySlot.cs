/*
 * Fills a fixed row of ability slot widgets from a unit's saved abilities. UpdateAbilityList
 * filters the abilities by type and by whether the ability manager marks them restorable, then
 * sorts them. It then walks every slot in order, binding the i-th filtered ability to the i-th
 * slot or clearing the slot. A separate new-item object stays visible while free slots remain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Mivador.Unit;

namespace Mivador.UI
{
	public partial class UI_UnitManagement_AbilitySlot : MonoBehaviour
	{
		#region Section: Function

		public List<TroopAbilityBase.TroopAbilityTypeEnum> AbilityTypeFilter;
		public bool ToggleActive = false;
		public bool IncludeCanRestore = true;
		public bool IncludeCannotRestore = false;
		public bool AlwaysShowCount = false;

		public GameObject GONewItem;

		public List<UI_UnitManagement_AbilityItem> ListSlots;

		public void UpdateAbilityList(CustomUnitData data)
		{
			List<AbilitySaveData> filteredAbility = null;

			if(data != null)
			{
				filteredAbility = AbilitySaveData.GetFilteredList(data.ListUnitAbilities, AbilityTypeFilter.ToArray());

				// Drops entries the manager cannot resolve by name, and drops restorable or
				// non-restorable ones unless the matching Include flag is set.
				filteredAbility.RemoveAll
				(
					i => 
					{
						var ability = AbilityMgr.current.AbilityByName(i.AbilityName);
						if(ability != null)
						{
							if(ability.DataCanRestore)		return !IncludeCanRestore;
							else							return !IncludeCannotRestore;
						}
						else
							return true;
					}
				);

				// Sorts by descending sort index: with indices 3 and 7, the ability with 7 lands
				// in the earlier slot.
				filteredAbility.Sort
				(
					(AbilitySaveData a, AbilitySaveData b) =>
					{
						var idxA = AbilityMgr.current.AbilitySortIndexByName(a.AbilityName);
						var idxB = AbilityMgr.current.AbilitySortIndexByName(b.AbilityName);
						if(idxA != idxB)
						{
							if(idxA > idxB)		return -1;
							else				return 1;
						}
						else
							return 0;
					}
				);
			}

			// Slots past the filtered count get no ability and a count of zero, as do all slots
			// when data is null.
			for(int i = 0; i < ListSlots.Count; ++ i)
			{
				var hasAbility = false;
				if(filteredAbility != null)		hasAbility = i < filteredAbility.Count;
				var abilityData = (AbilitySaveData)null;
				if(hasAbility)		abilityData = filteredAbility[i];

				// Empty slots are hidden only when ToggleActive is set; otherwise they stay
				// visible but empty.
				if(ToggleActive)		ListSlots[i].GORoot.SetActive(hasAbility);

				ListSlots[i].AlwaysShowCount = AlwaysShowCount;
				ListSlots[i].Ability = (abilityData != null) ? abilityData.AbilityName : null;
				ListSlots[i].UpdateCount((abilityData != null) ? abilityData.Count : 0);
				ListSlots[i].ToggleButton(false);
			}

			if(GONewItem != null)
			{
				// Shown when data is null or at least one slot is left empty, for example 2
				// abilities for 4 slots.
				GONewItem.SetActive(filteredAbility == null || filteredAbility.Count < ListSlots.Count);
			}
		}

		#endregion
	}
}
