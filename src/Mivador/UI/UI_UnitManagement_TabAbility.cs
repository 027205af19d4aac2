/*
 * Edits a unit's ability list. A pool of items lists the abilities the unit type offers after type
 * and restore filtering, and a row of slots shows the abilities currently chosen. Init copies the
 * unit's saved abilities into ListCurrentAbilities as a working set. Clicks on pool items or slots
 * call TryAddAbility, which changes counts, adds or removes entries and rebinds the slots.
 * ConfirmEditAbility copies the working set back into Data and notifies TabDetail, while
 * CancelEditAbility only notifies and leaves Data as it was. With AutoSave on, each change is
 * written back at once through ConfirmEditAbility(false).
 */
using Mivador;
using Mivador.Unit;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UI;
namespace Mivador.UI {
	public class UI_UnitManagement_TabAbility : MonoBehaviour
	{
		public bool AutoSave;
		public bool UpdateCount;

		// Set Dynamically on Runtime
		[Space(10)]
		public Image ImgIcon;

		public IAbilityEdit TabDetail;
		public TroopAbilityTipsInstance TipsInstance;

		public Button BtnConfirm;
		public Button BtnCancel;

		// 能力欄
		[Space(10)]
		public List<UI_UnitManagement_AbilityItem> AbilitySlots;
		public GameObject PrefabAbilitySlotItem;
		public GameObject GOAbilitySlotContainer;

		/// <summary>
		/// Number of slots in use. UpdateAbilitySlot indexes AbilitySlots up to this value, so it
		/// must not exceed AbilitySlots.Count.
		/// </summary>
		int _activeSlotCount = 5;

		// AbilityPool
		[Space(10)]
		public GameObject PrefabAbilityItem;
		public GameObject GOAbilityContainer;
		public List<UI_UnitManagement_AbilityItem> ListAbilityItem;
		public Dictionary<string, UI_UnitManagement_AbilityItem> DictAbilityItem;

		// 资料
		[Space(10)]
		public CustomUnitData Data;
		public List<AbilitySaveData> ListCurrentAbilities;
		[HideInInspector]
		public List<string> ListCurrentAvailableAbilities;

		bool IncludeCanRestore = true;
		bool IncludeCannotRestore = true;
		HashSet<TroopAbilityBase.TroopAbilityTypeEnum> abilityTypeFilter;

		void Awake()
		{
			if (BtnConfirm != null)
			{
				BtnConfirm.onClick.RemoveAllListeners();
				BtnConfirm.onClick.AddListener(ConfirmEditAbility);
			}

			if (BtnCancel != null)
			{
				BtnCancel.onClick.RemoveAllListeners();
				BtnCancel.onClick.AddListener(CancelEditAbility);
			}
		}


		private List<AbilitySaveData> GetFilteredList()
		{
			// Applies the type filter first, then drops entries by the restore flags; both use the
			// settings from Init.
			var filteredList = AbilitySaveData.GetFilteredList(ListCurrentAbilities, abilityTypeFilter);
			FilterByResotre(filteredList, IncludeCanRestore, IncludeCannotRestore);
			return filteredList;
		}

		public void FilterByResotre(List<AbilitySaveData> la, bool includeCanRestore, bool includeCannotRestore)
		{
			// Names that AbilityMgr cannot resolve are always removed. Example: with
			// includeCanRestore true and includeCannotRestore false, only abilities with
			// DataCanRestore are kept.
			la.RemoveAll(i =>
			{
				TroopAbilityBase ta = CurrentBaseT<AbilityMgr>.current.AbilityByName(i.AbilityName);
				if (ta != null)
				{
					if (ta.DataCanRestore)
						return !includeCanRestore;
					else
						return !includeCannotRestore;
				}
				return true;
			});
		}



		public void Init(CustomUnitData data,
			int slotCount,
			Sprite sprTitleIcon,
			bool includeCanResotre,
			bool includeCannotRestore,
			params TroopAbilityBase.TroopAbilityTypeEnum[] abilityTypes)
		{
			this.Data = data;
			// A null data is stored, but nothing else changes, so the previous filters and lists
			// stay in place.
			if (data == null)
				return;

			abilityTypeFilter = new HashSet<TroopAbilityBase.TroopAbilityTypeEnum>(abilityTypes);
			IncludeCannotRestore = includeCannotRestore;
			IncludeCanRestore = includeCanResotre;

			if (ImgIcon != null && sprTitleIcon != null)
			{
				ImgIcon.sprite = sprTitleIcon;
			}

			ListCurrentAbilities.Clear();
			foreach (var ability in data.ListUnitAbilities)
			{
				// Edits work on clones, so Data is unchanged until ConfirmEditAbility.
				ListCurrentAbilities.Add(ability.Clone());
			}

			// Entries with no name are discarded so they cannot take a slot.
			ListCurrentAbilities.RemoveAll(i => string.IsNullOrEmpty(i.AbilityName));

			InitAbilityList(data.UnitKey, slotCount); //initial unitIcon and abilityBtnIcon
		}
		public void InitAbilityList(string unitType, int slotCount)
		{
			var abilityList = GetAvaliableAbilityList(unitType);

			//add for swap adjustment; the final result is Staff->Sword->Bow->Spear
			abilityList.Reverse();

			ListCurrentAvailableAbilities = new List<string>();

			DictAbilityItem = new Dictionary<string, UI_UnitManagement_AbilityItem>();
			for (int i = 0; i < abilityList.Count; i++)
			{
				string key = abilityList[i];
				var abilityBase = CurrentBaseT<AbilityMgr>.current.AbilityByName(key);
				// Applies the same type and restore rules as FilterByResotre, here to the pool.
				bool hasAbilityKey = abilityTypeFilter.Contains(abilityBase.AbilityType);
				if (hasAbilityKey)
				{
					if (abilityBase.DataCanRestore)
						hasAbilityKey = IncludeCanRestore;
					else
						hasAbilityKey = IncludeCannotRestore;
				}

				if (hasAbilityKey)
				{
					ListCurrentAvailableAbilities.Add(key);
				}
				else
				{
					// Removing and stepping i back keeps abilityList in step with
					// ListCurrentAvailableAbilities, so index i below matches the item at position
					// i.
					abilityList.RemoveAt(i--);
				}
			}

			// The pool only grows; surplus items left from a previous larger list are hidden
			// below, not destroyed.
			while (ListCurrentAvailableAbilities.Count > ListAbilityItem.Count)
			{
				GameObject goAbility = GameObject.Instantiate(PrefabAbilityItem, GOAbilityContainer.transform);
				UI_UnitManagement_AbilityItem ability = goAbility.GetComponentInChildren<UI_UnitManagement_AbilityItem>(true);
				// Pool items call with fromSlot false, and their own OnBtnClick shows the returned
				// count.
				ability.FuncOnSelect = (i, j) => { return TryAddAbility(i, j, false); };
				ability.TipsInstance = TipsInstance;

				ListAbilityItem.Add(ability);
			}

			//First Time Initialize
			for (int i = 0; i < ListAbilityItem.Count; i++)
			{
				var item = ListAbilityItem[i];

				bool active = i < abilityList.Count;
				item.GORoot.SetActive(active);

				if (active)
				{
					var abilitySaveData = ListCurrentAbilities.Find(asd => asd.AbilityName == abilityList[i]);
					item.Selected = abilitySaveData != null;
					item.Ability = abilityList[i];
					if (UpdateCount)
						item.UpdateCount(abilitySaveData != null ? abilitySaveData.Count : 0);

					// Dictionary.Add throws on a duplicate key, so the ability names here must be
					// unique.
					DictAbilityItem.Add(abilityList[i], item);
				}
			}

			UpdateSlotCount(slotCount);
			UpdateAbilitySlot();
		}

		public void UpdateSlotCount(int slotCount) {
			// Slots likewise only grow, and those beyond slotCount are hidden.
			while (AbilitySlots.Count < slotCount)
			{
				GameObject goAbility = GameObject.Instantiate(PrefabAbilitySlotItem, GOAbilitySlotContainer.transform);
				UI_UnitManagement_AbilityItem ability = goAbility.GetComponentInChildren<UI_UnitManagement_AbilityItem>(true);
				AbilitySlots.Add(ability);
			}

			_activeSlotCount = slotCount;
			for (int i = 0; i < AbilitySlots.Count; i++)
			{
				AbilitySlots[i].GORoot.SetActive(i < slotCount);
			}
		}

		/// <summary>
		/// 用ListCurrentAbilities初始化AbilitySlot
		/// </summary>
		public void UpdateAbilitySlot()
		{
			var filteredList = GetFilteredList();

			// Sorts by descending sort index: names with indices 5 and 2 land in slots 0 and 1.
			filteredList.Sort((a, b) =>
			{
				int ia = CurrentBaseT<AbilityMgr>.current.AbilitySortIndexByName(a.AbilityName);
				int ib = CurrentBaseT<AbilityMgr>.current.AbilitySortIndexByName(b.AbilityName);
				if (ia != ib)
				{
					if (ia > ib)
						return -1;
					else
						return 1;
				}
				return 0;
			});

			for (int i = 0; i < _activeSlotCount; i++)
			{
				UI_UnitManagement_AbilityItem item = AbilitySlots[i];

				bool active = i < filteredList.Count;

				AbilitySaveData abilitySaveData = null;
				if (active)
				{
					abilitySaveData = filteredList[i];
				}

				// Slots past the end of the filtered list are bound to null and show the empty
				// placeholder with count 0.
				item.Ability = (abilitySaveData != null) ? (abilitySaveData.AbilityName) : null;
				int currentCount = abilitySaveData != null ? abilitySaveData.Count : 0;
				item.UpdateCount(currentCount);
				// Slots never show a selection marker, and clicking one sends fromSlot true.
				item.Selected = false;
				item.FuncOnSelect = (i, j) => { return TryAddAbility(i, j, true); };
				item.TipsInstance = TipsInstance;
			}
		}

		public void ConfirmEditAbility()
		{
			ConfirmEditAbility(true);
		}

		public void ConfirmEditAbility(bool finish)
		{
			// Builds a fresh list of clones, so later edits to the working set do not reach Data.
			Data.ListUnitAbilities = new List<AbilitySaveData>();
			foreach (AbilitySaveData i in ListCurrentAbilities)
			{
				Data.ListUnitAbilities.Add(i.Clone());
			}

			if (finish)
				TabDetail.OnFinishAbilityEdit();
			else
				TabDetail.OnUpdateAbilityEdit();
		}

		public void CancelEditAbility()
		{
			TabDetail.OnFinishAbilityEdit();
		}

		List<string> GetAvaliableAbilityList(string unitType)
		{
			// Returns null, not an empty list, when either manager is unavailable.
			if (null == CurrentBaseT<AbilityMgr>.current)
				return null;

			if (!Singleton<HeroAbilityMgr>.shared.Init)
				return null;

			List<string> ret = new List<string>();
			// Each entry contributes its AbilityName in the order HeroAbility returns them;
			// InitAbilityList then reverses this order.
			foreach (var a in Singleton<HeroAbilityMgr>.shared.HeroAbility(unitType)) {
				ret.Add(a.AbilityName);
			}

			return ret;
		}

		public int TryAddAbility(string ability, int btnID, bool fromSlot)
		{
			var abilityListData = ListCurrentAbilities.Find(i => i.AbilityName == ability);
			if (abilityListData != null)
			{
				// Stays -1 when UpdateCount is off, so any click on an ability already present
				// removes it and returns -1.
				int count = -1;
				var oldCount = abilityListData.Count;
				if (UpdateCount)
				{
					count = 0;
					switch (btnID)
					{
						case 0://左鍵
							count = abilityListData.Count;
							var troopAbility = CurrentBaseT<AbilityMgr>.current.AbilityByName(abilityListData.AbilityName);
							// Left click example: count 2 with MaxCount 3 gives 3. At 3 the count
							// stays 3, so oldCount equals count and AutoSave skips the write.
							count = Mathf.Min(count + 1, troopAbility.MaxCount);
							abilityListData.Count = count;
							break;
						case 1://右鍵
							// Right click: a count of 1 drops to 0 and the entry is removed; the
							// stored Count is decremented before clamping. Any other button index
							// leaves count at 0 and also removes the entry.
							abilityListData.Count--;
							count = Mathf.Max(abilityListData.Count, 0);
							break;
					}
				}

				if(count <= 0)
				{
					// remove
					ListCurrentAbilities.Remove(abilityListData);
				}

				UI_UnitManagement_AbilityItem UIAbilityItem;
				// A slot click has to update the matching pool item as well, since only the
				// clicked slot receives the returned count.
				if (fromSlot && DictAbilityItem.TryGetValue(ability, out UIAbilityItem))
				{
					UIAbilityItem.UpdateCount(count);
					UIAbilityItem.Selected = count > 0;
                }

				// Rebinding the slots after a change can set the clicked slot's _discardCount, so
				// its return value is then ignored.
				UpdateAbilitySlot();
				if (AutoSave && oldCount != count) {
					ConfirmEditAbility(false);
				}

				return count;
			}
			else
			{
				// A new ability is added only while the filtered slot list has room. This compares
				// against the slots in use, _activeSlotCount.
				if (GetFilteredList().Count < _activeSlotCount)
				{
					// With counts on, only a left click adds an ability; with counts off, any
					// button adds one.
					if ((btnID == 0) || (!UpdateCount))
					{
						var troopAbility = CurrentBaseT<AbilityMgr>.current.AbilityByName(ability);
						if (troopAbility != null)
						{
							abilityListData = new AbilityData()
							{
								AbilityPrefab = troopAbility
							}.GetSaveData();

							// New entries start at count 1 only when counts are tracked.
							if (UpdateCount)
								abilityListData.Count = 1;

							ListCurrentAbilities.Add(abilityListData);

							UpdateAbilitySlot();
							if (AutoSave) {
								ConfirmEditAbility(false);
							}

							// Returns 1 so the pool item shows as selected. A result of 0 means
							// nothing was added, including when the slots are full or the name is
							// unknown.
							return 1;
						}
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// 移除已存在的能力;
		/// </summary>
		/// <param name="ability">異能prafab名稱</param>
		/// <returns>總是傳回false</returns>
		public bool RemoveExistAbility(string ability)
		{
			if (string.IsNullOrEmpty(ability))
				return false;

			var asd = ListCurrentAbilities.Find(i => i.AbilityName == ability);
			if (asd != null)
			{
				ListCurrentAbilities.Remove(asd);
				UI_UnitManagement_AbilityItem UIAbilityItem;
				if (DictAbilityItem.TryGetValue(ability, out UIAbilityItem))
				{
					UIAbilityItem.Selected = false;
				}
			}

			// The slots are rebound even when nothing was removed.
			UpdateAbilitySlot();

			return false;
		}
	}
}
