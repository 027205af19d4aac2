/*
 * Passive shield strike-back ability whose per-level data (chance, effect prefab, damage
 * multiplier) is read only from the first entry of ListData. Init picks the entry for the current
 * level and builds the title. OnTroopUnitsReady stores that entry in units' itemInfo.DictCustom
 * under "Ability_ShieldStrikeBack". The description methods show the chance as a whole percent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{

	[Serializable]
	public class Ability_ShieldStrikeBackData
	{
		[Header("发动盾击概率")]
		public float S_StrikeBackChance;
		[Header("发动盾击时，特效预制体")]
		public GameObject PrefabVisualEffect;
		[Header("发动盾击时，对敌人造成的伤害 倍数")]
		public float DamageTimes = 1f;
	}
	[Serializable]
	public class Ability_ShieldStrikeBackLevelData
	{
		public string Key;
		public List<Ability_ShieldStrikeBackData> ListLevelData = new List<Ability_ShieldStrikeBackData> ();
	}

	/// <summary>
	/// 盾击 
	/// </summary>
    public class Ability_ShieldStrikeBack : TroopAbilityPassiveBase
    {
		public List<Ability_ShieldStrikeBackLevelData> ListData = new List<Ability_ShieldStrikeBackLevelData> ();
		[Header("是否仅对队长有效")]
		public bool CaptainOnly = false;

		protected Ability_ShieldStrikeBackData _levelData;

		protected override object[] GetDescriptionParams() {
			// Example: AbilityLevel 3 with two entries clamps to index 1; a chance of 0.25 yields
			// 25.
			return new object[] { ListData[0].ListLevelData[Mathf.Clamp(AbilityLevel - 1, 0, ListData[0].ListLevelData.Count - 1)].S_StrikeBackChance * 100 };
		}



		public override void Init() {
            base.Init();
		    // Levels start at 1: level 1 reads entry 0, and a level below 1 is clamped to entry 0.
		    // A level past the last entry leaves _levelData
		    // unset, so Description and GetDescriptionParams depend on a valid level.
		    int level = Mathf.Max(0, AbilityLevel - 1);

		    if (level >= 0 && level < ListData[0].ListLevelData.Count) {
		        _levelData = ListData[0].ListLevelData[level];
			
                // The title shows the 1-based level.
                Title = LocalizedDataTitle() + PasssiveAbilityLevelTitle(level + 1);
            }
        }

		public override bool IsUpgradable {
			get {
				return true;
			}
		}


        public override string DescriptionByLevelStartFrom1(int level) {
            string result = "";
			try {
				var desc = LocalizedDataDescription();
				level = Mathf.Clamp(level - 1, 0, ListData[0].ListLevelData.Count - 1);
				// The cast truncates: 0.333 gives "33", colored red. Any exception leaves the
				// result empty.
				result = desc.Replace("{0}", FormatColor(((int)(ListData[0].ListLevelData[level].S_StrikeBackChance * 100)).ToString(), "#FF0000"));
			} catch {
			}
			return result;
        }

		public override string Description
        {
            get
            {
                // Uses the entry chosen in Init, without color.
                return this.LocalizedDataDescription().Replace("{0}", ((int)(_levelData.S_StrikeBackChance * 100)).ToString());
            }
            set
            {
                this.DataDescription = value;
            }
        }

        public override void OnTroopUnitsReady(Troop t) {
			if (t == null) {
				return;
			}

			base.OnTroopUnitsReady(t);
			var   key       = "Ability_ShieldStrikeBack";
			if (CaptainOnly) {
				// With CaptainOnly, only the first unit gets the entry, replacing any existing
				// value. Otherwise each unit lacking a property named by the key gets it.
				t.Units[0].itemInfo.DictCustom[key] = _levelData;
			} else {
				foreach (var subUnit in t.Units) {
					if (!subUnit.ContainProperty(key)) {
						subUnit.itemInfo.DictCustom[key] = _levelData;
					}
				}
			}
		}
    }
}
