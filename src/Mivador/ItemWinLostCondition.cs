/*
 * Describes one win or loss condition for a troop team as a condition type, a team, a win flag and
 * string parameters. The constructor fills default parameter keys for the chosen type through
 * CheckKeys. Duplicate rebuilds the condition and copies its parameters.
 */
using System;
using Mivador.Unit;

namespace Mivador
{
	[Serializable]
	public class ItemWinLostCondition
	{
		[Serializable]
		public enum EnumConditionType
		{
			ALL_TROOP_DIE = 0,
			LAST_GROUP_SURVIVE = 1,
			TROOP_EVACUATE = 2,
		}
		
		public ItemWinLostCondition.EnumConditionType ConditionType;
		public int ConditionTroopTeam;
		public bool IsWin = true;
		public SerializationDictionary<string, string> DictParams;

		public ItemWinLostCondition(EnumConditionType conditionType, int conditionTeam, bool isWin)
		{
			this.ConditionTroopTeam = conditionTeam;
			this.ConditionType = conditionType;
			this.IsWin = isWin;
			DictParams = new SerializationDictionary<string, string>();
			CheckKeys();
		}

		public ItemWinLostCondition Duplicate()
		{
			ItemWinLostCondition item = new ItemWinLostCondition(ConditionType, ConditionTroopTeam, IsWin);
			// The constructor has already filled default keys through CheckKeys, so the dictionary
			// is replaced first; otherwise Add would collide with those keys while the old values
			// are copied.
			item.DictParams = new SerializationDictionary<string, string>();
			foreach (var keyValuePair in DictParams.Dict)
			{
				item.DictParams.Dict.Add(keyValuePair.Key, keyValuePair.Value);
			}
			return item;
		}
		
		/// <summary>
		/// Adds only missing keys, so values already set stay as they are; values are stored as
		/// strings, e.g. 0 becomes "0" and false becomes "False". LAST_GROUP_SURVIVE gets no
		/// parameters.
		/// </summary>
		public void CheckKeys()
		{
			switch (ConditionType)
			{
				case EnumConditionType.ALL_TROOP_DIE:
					if (!DictParams.Dict.ContainsKey("CHECK_TROOP_GROUP_ID"))
					{
						DictParams.Dict.Add("CHECK_TROOP_GROUP_ID", 0.ToString());
					}
					if (!DictParams.Dict.ContainsKey("CHECKING_TYPE"))
					{
						DictParams.Dict.Add("CHECKING_TYPE", GameWinLost_AllTroopDie.EnumCheckingType.Group.ToString());
					}
					if (!DictParams.Dict.ContainsKey("ENABLE_TYPE_CHECK"))
					{
						DictParams.Dict.Add("ENABLE_TYPE_CHECK", false.ToString());
					}
					if (!DictParams.Dict.ContainsKey("IGNORE_TROOP_TYPE"))
					{
						DictParams.Dict.Add("IGNORE_TROOP_TYPE", TroopUnit.TroopUnitTypeEnum.NONE.ToString());
					}
					break;

				// Uses the same group ID and checking type defaults as ALL_TROOP_DIE, then adds
				// CHECKING_EVACUATED set to "1".
				case EnumConditionType.TROOP_EVACUATE:
					if (!DictParams.Dict.ContainsKey("CHECK_TROOP_GROUP_ID"))
					{
						DictParams.Dict.Add("CHECK_TROOP_GROUP_ID", 0.ToString());
					}
					if (!DictParams.Dict.ContainsKey("CHECKING_TYPE"))
					{
						DictParams.Dict.Add("CHECKING_TYPE", GameWinLost_AllTroopDie.EnumCheckingType.Group.ToString());
					}
					if (!DictParams.Dict.ContainsKey("CHECKING_EVACUATED"))
					{
						DictParams.Dict.Add("CHECKING_EVACUATED", 1.ToString());
					}
					break;

				case EnumConditionType.LAST_GROUP_SURVIVE:
					break;
			}
		}
	}
}
