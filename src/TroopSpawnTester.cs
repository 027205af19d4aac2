/*
 * Fills GameData with troop data before battle, first from the current save slot and then, if that
 * yields nothing, from the inspector list. Awake runs both loads in that order, so test data only
 * stands in for an empty result. On enable the component announces itself, and it answers
 * WM_UI_REQUEST_TROOP_SPAWNER with the same message.
 */
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using Mivador.UI;
using UnityEngine;

public class TroopSpawnTester : MonoBehaviour
{
	public GameLevelBonusConfig LevelBonusConfig = new GameLevelBonusConfig();

	[SerializeField]
	private bool LoadTroopDataOnAwake = true;

	[SerializeField]
	private bool LoadTestTroopData = true;

	[Header("Load Troop Settings")]
	[SerializeField]
	private bool CheckTroopStatus = true;

	public List<TroopData> ListTroopData = new List<TroopData>();

	private void Awake()
	{
		// An existing config is kept; the inspector config only fills in a missing one.
		if (Singleton<GameData>.shared.LevelBonusConfig == null)
		{
			Singleton<GameData>.shared.LevelBonusConfig = LevelBonusConfig;
		}
		if (LoadTroopDataOnAwake)
		{
			LoadTroopDataFromSlot();
		}
		if (LoadTestTroopData)
		{
			LoadTroopDataFromTestData();
		}
		Share<MessageCenter>.shared.Register(this);
	}

	private void OnEnable()
	{
		if (Share<MessageCenter>.shared != null)
		{
			Share<MessageCenter>.shared.SendMessage("WM_UI_SWITCH_TROOP_SPAWNER", this);
		}
	}

	private void OnDisable()
	{
		Share<MessageCenter>.shared.UnRegister(this);
	}

	[OnMessage("WM_UI_REQUEST_TROOP_SPAWNER")]
	protected void OnRequestTroopSpawner(object w = null, object l = null)
	{
		Share<MessageCenter>.shared.SendMessage("WM_UI_SWITCH_TROOP_SPAWNER", this);
	}

	public void LoadTroopDataFromSlot()
	{
		GameSaveSlot currentGameSaveSlot = GameSaveMgr.shared.CurrentGameSaveSlot;
		if (currentGameSaveSlot == null)
		{
			return;
		}
		GameData.shared.MaxUnitCount = currentGameSaveSlot.MaxUnitCount;
		GameData.shared.RemainingUnitCount = currentGameSaveSlot.UnitCount;
		float scale = 1f;
		int totalUnitCountRequired = 0;
		currentGameSaveSlot.ListHeroes.ForEach(delegate(HeroSaveData e)
		{
			totalUnitCountRequired += ((!e.IsReadyForBattle) ? 0 : e.MaxUnitCountExceptHero);
		});
		// When ready heroes need more units than remain, every count is scaled down. Example:
		// needs of 10 and 20 with 15 remaining give a scale of 0.5.
		if (totalUnitCountRequired > GameData.shared.RemainingUnitCount)
		{
			scale = GameData.shared.RemainingUnitCount * 1f / totalUnitCountRequired;
		}
		float remainder = 0f;
		GameData.shared.ListTroopData.Clear();
		foreach (HeroSaveData hero in currentGameSaveSlot.ListHeroes)
		{
			if (CheckTroopStatus && !hero.IsReadyForBattle)
			{
				continue;
			}
			TroopData troopData = TroopDataMgr.current.TroopDataByName(hero.UnitType);
			if (troopData == null)
			{
				continue;
			}
			GameData.shared.ListTroopData.Add(troopData);
			troopData.CustomizedPortrait = hero.CustomizedPortrait;
			troopData.TheHeroSaveData = hero;
			int unitCount = Mathf.RoundToInt(scale * hero.MaxUnitCountExceptHero);
			// Rounding error is carried across heroes. Example: two heroes of 5 at scale 0.5: 2.5
			// rounds to 2, leaving 0.5; the next also rounds to 2, and the carried 1.0 makes it 3.
			remainder += scale * hero.MaxUnitCountExceptHero - unitCount;
			if (Mathf.Abs(remainder) >= 1f)
			{
				unitCount += (int)remainder;
				remainder -= (int)remainder;
			}
			// InitUnitCount is one more than the units granted, capped by what remains, while the
			// remaining pool is reduced by the uncapped count.
			troopData.InitUnitCount = Mathf.Min(unitCount, GameData.shared.RemainingUnitCount) + 1;
			GameData.shared.RemainingUnitCount -= unitCount;
			troopData.ListAbility.Clear();
			foreach (AbilitySaveData item in hero.ListHeroAbility)
			{
				TroopAbilityBase abilityPrefab = AbilityMgr.current.AbilityByName(item.AbilityName);
				if (!(abilityPrefab != null))
				{
					continue;
				}
				// Each saved ability gets its own inactive instance of the prefab, configured from
				// the save data and referenced by the troop's ability entry.
				GameObject abilityObject = Object.Instantiate(abilityPrefab.gameObject);
				abilityObject.SetActive(false);
				TroopAbilityBase ability = abilityObject.GetComponent<TroopAbilityBase>();
				if (ability != null)
				{
					ability.AbilityLevel = item.Level;
					ability.ShareCount = item.ShareCount;
					ability.DataMaxCount = item.Count;
					TroopData.TroopAbilityData troopAbilityData = new TroopData.TroopAbilityData();
					troopAbilityData.Prefab = abilityObject;
					troopAbilityData.Level = item.Level;
					ability.TheAbilitySaveData = item;
					ability.TheHeroSaveData = hero;
					troopData.ListAbility.Add(troopAbilityData);
				}
			}
		}
	}

	public void LoadTroopDataFromTestData()
	{
		// Runs only when nothing is loaded yet, and adds Clone() results rather than the inspector
		// entries themselves.
		if (GameData.shared.ListTroopData.Count == 0)
		{
			GameData.shared.ListTroopData.Clear();
			foreach (TroopData troopData in ListTroopData)
			{
				GameData.shared.ListTroopData.Add(troopData.Clone());
			}
		}
	}
}
