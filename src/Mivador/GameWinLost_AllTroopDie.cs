/*
 * Win/lose condition that holds when no troop of a chosen group, or of the groups in a chosen
 * team, is left in TroopMgr.AllTroops, with troops of chosen unit types optionally ignored. It
 * reports false while any troop spawn is pending. It also reports false once enough troops of the
 * same id have evacuated, using the highest threshold among the evacuate-count conditions
 * registered for that id. Its settings can be loaded from an ItemWinLostCondition.
 */
using LORVIRA;
using UnityEngine;
using Variables = Mivador.Condition.Variables;

using Mivador.Unit;

namespace Mivador
{
    public class GameWinLost_AllTroopDie : GameWinLost_Base
    {
        public enum EnumCheckingType
        {
            Group = 0,
            Team = 1,
        }

        [Header("检测剩余存活的队伍/阵营编号")] public int CheckTroopGroupID;

        [Header("检测模式：队伍(Group)/阵营(Team)")] public EnumCheckingType CheckingType;

        [Header("是否忽略指定类型的单位")] public bool EnableTypeCheck = false;

        [Header("忽略类型列表")] public TroopUnit.TroopUnitTypeEnum IgnoreTroopType;

        [SerializeField] private int StopCheckingIfEvacuated = -1;

        public override bool IsTrue(Variables v)
        {
            if (TroopSpawn.CurrentSpawnCount > 0)
            {
                return false;
            }

            // Only Team mode reads this set in the loops below; Group mode, or a null set,
            // compares each GroupID directly with CheckTroopGroupID.
            var checkingGroups = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(CheckTroopGroupID));

            if (CheckingType == EnumCheckingType.Team)
            {
                checkingGroups = TroopTeamMgr.GetAllGroupsInTeam(CheckTroopGroupID);
            }

            bool exist = false;
            var dictEvacuateConditions = GameWinLost_TroopEvacuateCount.DictAllEvacuateGroupConditions;

            if (CheckingType == EnumCheckingType.Team)
            {
                dictEvacuateConditions = GameWinLost_TroopEvacuateCount.DictAllEvacuateTeamConditions;
            }

            if (dictEvacuateConditions != null)
            {
                // Once the static dictionaries exist, the threshold is recomputed on every call,
                // overwriting the serialized value: it becomes the largest CheckingEvacuated
                // registered under this id, or -1 if there is none. For example, thresholds 2 and
                // 3 give 3.
                StopCheckingIfEvacuated = -1;

                if (dictEvacuateConditions.TryGetValue(CheckTroopGroupID, out var listCondition))
                {
                    foreach (var condition in listCondition)
                    {
                        StopCheckingIfEvacuated = Mathf.Max(condition.CheckingEvacuated, StopCheckingIfEvacuated);
                    }
                }
            }

            // -1 disables this check. When the evacuated count reaches the threshold, the
            // condition reports false; with 3 evacuated and a threshold of 3 it is false even if
            // no troop remains.
            if (StopCheckingIfEvacuated >= 0)
            {
                int evacuateCount = 0;

                foreach (var troopElem in Singleton<TroopMgr>.shared.AllTroopsEvacuated)
                {
                    if (CheckingType == EnumCheckingType.Group
                        || checkingGroups == null
                        )
                    {
                        if (troopElem.GroupID == CheckTroopGroupID)
                        {
                            evacuateCount++;
                        }
                    }
                    else
                    {
                        if (checkingGroups.Contains(troopElem.GroupID))
                        {
                            evacuateCount++;
                        }
                    }
                }

                if (evacuateCount >= StopCheckingIfEvacuated)
                {
                    return false;
                }
            }

            foreach (Mivador.Unit.Troop item in Singleton<Mivador.Unit.TroopMgr>.shared.AllTroops)
            {
                // A troop is skipped when it has a possessed unit and the unit held by
                // PossessController.current carries an ignored type flag, or when its first unit
                // carries one; types are compared as bit flags.
                if (EnableTypeCheck
                    && (((item.HasPossessUnit && (PossessController.current.PossessUnit.TroopUnitType & IgnoreTroopType) != 0)
                        || (item.Units.Count > 0 && (item.Units[0].TroopUnitType & IgnoreTroopType) != 0))
                        ))
                { // skip this unit
                    continue;
                }

                if (CheckingType == EnumCheckingType.Group || checkingGroups == null)
                {
                    if (item.GroupID != CheckTroopGroupID)
                    {
                        continue;
                    }

                    exist = true;
                    break;
                }

                if (checkingGroups.Contains(item.GroupID))
                {
                    exist = true;
                    break;
                }
            }

            // True only if no matching troop was found, so an empty AllTroops gives true.
            return !exist;
        }

        /// <summary>
        /// Items of another condition type are ignored, and absent keys keep their current values.
        /// int.Parse, bool.Parse and Enum.Parse throw on malformed text.
        /// </summary>
        public void LoadFromItem(ItemWinLostCondition item)
        {
            if (item.ConditionType != ItemWinLostCondition.EnumConditionType.ALL_TROOP_DIE)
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
                CheckingType = (GameWinLost_AllTroopDie.EnumCheckingType)System.Enum.Parse(typeof(GameWinLost_AllTroopDie.EnumCheckingType), param);
            }

            if (item.DictParams.Dict.TryGetValue("ENABLE_TYPE_CHECK", out param))
            {
                EnableTypeCheck = bool.Parse(param);
            }

            if (item.DictParams.Dict.TryGetValue("IGNORE_TROOP_TYPE", out param))
            {
                IgnoreTroopType = (Mivador.Unit.TroopUnit.TroopUnitTypeEnum)System.Enum.Parse(typeof(Mivador.Unit.TroopUnit.TroopUnitTypeEnum), param);
            }
        }
    }
}
