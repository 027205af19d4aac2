/*
 * Holds one player's end-of-match statistics and turns them into scores. Callers fill the raw
 * tallies: kills, hero-kill group IDs, key points, deaths, ability ID lists and coins. They must
 * then call UpdateCombatCalData and UpdateManagementCalData, because CombatWarboss, CombatBrave
 * and ManagementScore are stored fields and are not recomputed on their own. DeepClone copies
 * another instance into this one and gives it its own lists. ToString builds a multi-line dump for
 * logging.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using Cinemachine;
using Mivador.Unit;

namespace Mivador.UI
{
    [System.Serializable]
    public class MatchResultData
    {
        /// <summary>
        /// The values are distinct powers of two, so bitwise combinations of titles would never
        /// collide.
        /// </summary>
        public enum CombatTitle
        {
            NONE = 0,
            WAR_GOD = 1,
            UNRIVALLED = 2,
            BRAVE = 4,
            UNSTOPPABLE = 8,
            DEVASTOR = 16,
            CENTURION = 32,
            DAUTLESS = 64
        }
        public enum ManagementTitle
        {
            NONE = 0,
            PYROMANIA = 1,
            REGENERATOR = 2,
            BUILDER_GOD = 4,
            TRAPPER = 8,
            BLOCKER = 16,
            MACHINE_CRAFTER = 32,
            BILLIONAIRE = 64
        }

        public string PlayerName = string.Empty;
        public int GroupID;
        public int TeamID;
        public bool IsTeamWin;

        public bool IsLocalPlayer;
        public int FootmanKillCount;
        public int CavalryKillCount;
        /// <summary>
        /// Holds one entry per hero kill, so HeroKillCount is its length and a repeated group ID
        /// counts twice.
        /// </summary>
        public List<int> HeroKillGroupIDList = new List<int>();
        /// <summary>
        /// Its length feeds both combat scores: 15 points per entry in CombatWarboss and 1 per
        /// entry in CombatBrave.
        /// </summary>
        public List<string> KeyPointDataIDList = new List<string>();
        public int DeadCount;
        /// <summary>
        /// DeepClone merges keys into this dictionary rather than replacing it.
        /// </summary>
        public Dictionary<CombatTitle, int> CombatTitleDict = new Dictionary<CombatTitle, int>();

        public List<string> ItemAbilityIDList = new List<string>();
        public List<string> ConstructionAbilityIDList = new List<string>();
        public List<string> SiegeMachineAbilityIDList = new List<string>();
        public int CoinCount;
        public Dictionary<ManagementTitle, int> ManagementTitleDict = new Dictionary<ManagementTitle, int>();


        /// <summary>
        /// These counts are recomputed on every read, unlike the score fields below.
        /// </summary>
        public int UnitKillCount => FootmanKillCount + CavalryKillCount;
        public int HeroKillCount => HeroKillGroupIDList.Count;
        public int ConstructionCount => ConstructionAbilityIDList.Count;
        public int SiegeCount => SiegeMachineAbilityIDList.Count;

        /// <summary>
        /// Stays stale until UpdateCombatCalData runs again after the tallies change.
        /// </summary>
        public int CombatWarboss;
        public int CombatBrave;
        public int ManagementScore;
        public bool IsMVP_CombatWarboss;
        public bool IsMVP_CombatBrave;
        /// <summary>
        /// This class never sets the MVP flags, the current titles, OverAllScore or
        /// IsHighestOverAllScore; it only copies them in DeepClone.
        /// </summary>
        public bool IsMVP_ManagementScore = false;
        public CombatTitle CurrentCombatTitle;
        public ManagementTitle CurrentManagementTitle;
        public float OverAllScore;
        public bool IsHighestOverAllScore = false;

        /// <summary>
        /// Overwrites every field of this instance from input_data and returns this, so calls can
        /// be chained. The lists are rebuilt as new lists holding the same elements, so adding to
        /// the source lists later does not reach this copy. The title dictionaries are merged key
        /// by key instead of being rebuilt. A null input_data or a null list in it throws.
        /// </summary>
        public MatchResultData DeepClone(MatchResultData input_data)
        {
            this.PlayerName = input_data.PlayerName;
            this.GroupID = input_data.GroupID;
            this.TeamID = input_data.TeamID;
            this.IsTeamWin = input_data.IsTeamWin;
            this.IsLocalPlayer = input_data.IsLocalPlayer;
            this.FootmanKillCount = input_data.FootmanKillCount;
            this.CavalryKillCount = input_data.CavalryKillCount;
            this.HeroKillGroupIDList = new List<int>(input_data.HeroKillGroupIDList);
            this.KeyPointDataIDList = new List<string>(input_data.KeyPointDataIDList);
            this.DeadCount = input_data.DeadCount;
            // This writes into the existing dictionary, so a key that is already here but missing
            // from input_data keeps its old count.
            foreach (var key in input_data.CombatTitleDict.Keys)
            {
                this.CombatTitleDict[key] = input_data.CombatTitleDict[key];
            }
            this.ItemAbilityIDList = new List<string>(input_data.ItemAbilityIDList);
            this.ConstructionAbilityIDList = new List<string>(input_data.ConstructionAbilityIDList);
            this.SiegeMachineAbilityIDList = new List<string>(input_data.SiegeMachineAbilityIDList);
            this.CoinCount = input_data.CoinCount;
            foreach (var key in input_data.ManagementTitleDict.Keys)
            {
                this.ManagementTitleDict[key] = input_data.ManagementTitleDict[key];
            }
            this.CombatWarboss = input_data.CombatWarboss;
            this.CombatBrave = input_data.CombatBrave;
            this.ManagementScore = input_data.ManagementScore;
            this.IsMVP_CombatWarboss = input_data.IsMVP_CombatWarboss;
            this.IsMVP_CombatBrave = input_data.IsMVP_CombatBrave;
            this.CurrentCombatTitle = input_data.CurrentCombatTitle;
            this.CurrentManagementTitle = input_data.CurrentManagementTitle;
            this.OverAllScore = input_data.OverAllScore;
            this.IsHighestOverAllScore = input_data.IsHighestOverAllScore;
            this.IsMVP_ManagementScore = input_data.IsMVP_ManagementScore;
            return this;
        }

        /// <summary>
        /// The lists are joined with "," through StringFormattableUtil. IsTeamWin, the title fields
        /// and OverAllScore are not part of the output.
        /// </summary>
        public override string ToString()
        {
            return $"{string.Empty}PlayerName: {PlayerName}\n" +
                $"GroupID: {GroupID}\n" +
                $"TeamID: {TeamID}\n" +
                $"IsLocalPlayer: {IsLocalPlayer}\n" +
                $"FootmanKillCount: {FootmanKillCount}\n" +
                $"CavalryKillCount: {CavalryKillCount}\n" +
                $"HeroKillGroupIDList: {StringFormattableUtil.ListToString(HeroKillGroupIDList, ",", true)}\n" +
                $"KeyPointIconIDList: {StringFormattableUtil.ListToString(KeyPointDataIDList, ",", true)}\n" +
                $"DeadCount: {DeadCount}\n" +
                $"ItemAbilityIDList: {StringFormattableUtil.ListToString(ItemAbilityIDList, ",", true)}\n" +
                $"ConstructionAbilityIDList: {StringFormattableUtil.ListToString(ConstructionAbilityIDList, ",", true)}\n" +
                $"SiegeMachineAbilityIDList: {StringFormattableUtil.ListToString(SiegeMachineAbilityIDList, ",", true)}\n" +
                $"CoinCount: {CoinCount}\n" +
                $"CombatWarboss: {CombatWarboss}\n" +
                $"CombatBrave: {CombatBrave}\n" +
                $"ManagementScore: {ManagementScore}\n" +
                $"IsMVP_CombatWarboss: {IsMVP_CombatWarboss}\n" +
                $"IsMVP_CombatBrave: {IsMVP_CombatBrave}\n" +
                $"IsMVP_ManagementScore: {IsMVP_ManagementScore}\n";
        }

        public void UpdateCombatCalData()
        {
            // For example, 3 footmen, 2 cavalry, 1 hero and 2 key points give 3 + 10 + 10 + 30 =
            // 53.
            this.CombatWarboss = this.FootmanKillCount + (this.CavalryKillCount * 5) + (this.HeroKillGroupIDList.Count * 10) + (this.KeyPointDataIDList.Count * 15);
            // For example, 4 deaths and 2 key points give 8 + 2 = 10.
            this.CombatBrave = this.DeadCount * 2 + this.KeyPointDataIDList.Count;
        }

        public void UpdateManagementCalData()
        {
            // For example, 2 items, 1 construction, 1 siege machine and 40 coins give 10 + 10 + 15
            // + 40 = 75.
            this.ManagementScore = (this.ItemAbilityIDList.Count * 5) + (this.ConstructionAbilityIDList.Count * 10) + (this.SiegeMachineAbilityIDList.Count * 15) + this.CoinCount;
        }
        /// <summary>
        /// Returns the recorded price, or 0 when the ID is absent, because TryGetValue sets the out
        /// value to its default on a miss. A null dictionary or a null ID throws.
        /// </summary>
        public static int GetAbilityCoinValue(string ability_id, Dictionary<string, int> DictAbilityPriceRecord)
        {
            int value = 0;
            DictAbilityPriceRecord.TryGetValue(ability_id, out value);
            return value;
        }
    }
}
