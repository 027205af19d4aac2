/*
 * Condition that holds once at least CheckingEvacuated troops of a group, or of a team's groups,
 * are in TroopMgr.AllTroopsEvacuated; it never holds while a spawn is pending. From Start until
 * OnDestroy, each instance also lists itself in one of two static dictionaries keyed by
 * CheckTroopGroupID and chosen by CheckingType. GameWinLost_AllTroopDie reads those dictionaries
 * to stop reporting all-dead once the same threshold is reached.
 */
using System.Collections.Generic;
using Mivador.Condition;
using UnityEngine;
using Variables = Mivador.Condition.Variables;

using Mivador.Unit;

namespace Mivador
{
    public class GameWinLost_TroopEvacuateCount : GameWinLost_Base
    {
        /// <summary>
        /// Static, so shared by all instances and kept across scenes. Created on the first Start or
        /// OnDestroy; keys are never removed, and lists only shrink, so they may be left empty.
        /// </summary>
        static public Dictionary<int, List<GameWinLost_TroopEvacuateCount>> DictAllEvacuateGroupConditions = null;
        static public Dictionary<int, List<GameWinLost_TroopEvacuateCount>> DictAllEvacuateTeamConditions = null;

        public enum EnumCheckingType
        {
            Group = 0,
            Team = 1,
        }

        [Header("检测剩余存活的队伍/阵营编号")]
        public int CheckTroopGroupID;

        [Header("检测模式：队伍(Group)/阵营(Team)")]
        public EnumCheckingType CheckingType;

        [Header("满足条件的最少队伍数量")]
        public int CheckingEvacuated;

        public override bool IsTrue(Variables v)
        {
            if (TroopSpawn.CurrentSpawnCount > 0)
            {
                return false;
            }

            // Only Team mode reads this set; Group mode, or a null set, compares GroupID directly
            // with CheckTroopGroupID.
            var checkingGroups = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(CheckTroopGroupID));

            if (CheckingType == EnumCheckingType.Team)
            {
                checkingGroups = TroopTeamMgr.GetAllGroupsInTeam(CheckTroopGroupID);
            }

            int evacuateCount = 0;

            foreach (var troopElem in Singleton<TroopMgr>.shared.AllTroopsEvacuated)
            {
                if(CheckingType == EnumCheckingType.Group
                    || checkingGroups == null
                    )
                {
                    if(troopElem.GroupID == CheckTroopGroupID)
                    {
                        evacuateCount ++;
                    }
                }
                else
                {
                    if(checkingGroups.Contains(troopElem.GroupID))
                    {
                        evacuateCount++;
                    }
                }
            }

            // For example, 2 evacuated with a threshold of 2 gives true; a threshold of 0 or less
            // is true as soon as no spawn is pending.
            return evacuateCount >= CheckingEvacuated;
        }

        /// <summary>
        /// Adds this instance to the dictionary before base.Start registers it with GameServiceMgr.
        /// OnDestroy removes it using the values current at that time, so CheckingType and
        /// CheckTroopGroupID should stay fixed after Start.
        /// </summary>
        new protected void Start()
        {
            if (DictAllEvacuateGroupConditions == null)
            {
                DictAllEvacuateGroupConditions = new Dictionary<int, List<GameWinLost_TroopEvacuateCount>>();
            }

            if (DictAllEvacuateTeamConditions == null)
            {
                DictAllEvacuateTeamConditions = new Dictionary<int, List<GameWinLost_TroopEvacuateCount>>();
            }

            var dictConditions = DictAllEvacuateGroupConditions;

            if (CheckingType == EnumCheckingType.Team)
            {
                dictConditions = DictAllEvacuateTeamConditions;
            }

            if (!dictConditions.ContainsKey(CheckTroopGroupID))
            {
                dictConditions.Add(CheckTroopGroupID, new List<GameWinLost_TroopEvacuateCount>());
            }

            dictConditions[CheckTroopGroupID].Add(this);

            base.Start();
        }

        new protected void OnDestroy()
        {
            if (DictAllEvacuateGroupConditions == null)
            {
                DictAllEvacuateGroupConditions = new Dictionary<int, List<GameWinLost_TroopEvacuateCount>>();
            }

            if (DictAllEvacuateTeamConditions == null)
            {
                DictAllEvacuateTeamConditions = new Dictionary<int, List<GameWinLost_TroopEvacuateCount>>();
            }

            var dictConditions = DictAllEvacuateGroupConditions;

            if (CheckingType == EnumCheckingType.Team)
            {
                dictConditions = DictAllEvacuateTeamConditions;
            }

            // Creating a missing list keeps the Remove below from failing on an absent key.
            if (!dictConditions.ContainsKey(CheckTroopGroupID))
            {
                dictConditions.Add(CheckTroopGroupID, new List<GameWinLost_TroopEvacuateCount>());
            }

            dictConditions[CheckTroopGroupID].Remove(this);

            base.OnDestroy();
        }

        /// <summary>
        /// Items of another type are ignored, and the parse calls throw on malformed text. Values
        /// loaded after Start do not move the instance to another dictionary key.
        /// </summary>
        public void LoadFromItem(ItemWinLostCondition item)
        {
            if (item.ConditionType != ItemWinLostCondition.EnumConditionType.TROOP_EVACUATE)
            {
                return;
            }

            this.IsWin = item.IsWin;
            this.ConditionTroopTeam = item.ConditionTroopTeam;

            if (item.DictParams.Dict.TryGetValue("CHECK_TROOP_GROUP_ID", out string param))
            {
                CheckTroopGroupID = int.Parse(param);
            }

            if (item.DictParams.Dict.TryGetValue("CHECKING_TYPE", out param))
            {
                CheckingType = (GameWinLost_TroopEvacuateCount.EnumCheckingType)System.Enum.Parse(typeof(GameWinLost_TroopEvacuateCount.EnumCheckingType), param);
            }

            if (item.DictParams.Dict.TryGetValue("CHECKING_EVACUATED", out param))
            {
                CheckingEvacuated = int.Parse(param);
            }
        }
    }
}
