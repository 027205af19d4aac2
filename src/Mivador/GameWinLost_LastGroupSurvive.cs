/*
 * Condition that holds when troops of its own team remain and no other troops remain; it never
 * holds while a spawn is pending.
 */
using UnityEngine;
using Mivador.Condition;
using Mivador.Unit;

namespace Mivador
{
    public class GameWinLost_LastGroupSurvive : GameWinLost_Base
    {
        public override bool IsTrue(Condition.Variables v)
        {
            if (TroopSpawn.CurrentSpawnCount > 0)
            {
                return false;
            }

            bool hasGroup = false;
            bool hasOtherGroup = false;
            // ConditionTroopTeam is looked up as a team; a null set means the value is compared
            // directly with each troop's GroupID.
            var setGroup = TroopTeamMgr.GetAllGroupsInTeam(ConditionTroopTeam);

            foreach (var group in Singleton<TroopMgr>.shared.AllTroops)
            {
                if (setGroup == null)
                {
                    if (group.GroupID == ConditionTroopTeam)
                    {
                        hasGroup = true;
                    }
                    else
                    {
                        hasOtherGroup = true;
                    }
                }
                else
                {
                    if (setGroup.Contains(group.GroupID))
                    {
                        hasGroup = true;
                    }
                    else
                    {
                        hasOtherGroup = true;
                    }
                }
            }

            // With no troops at all the result is false, since hasGroup stays false.
            return hasGroup && !hasOtherGroup;
        }

        /// <summary>
        /// Copies only IsWin and the team, and only for LAST_GROUP_SURVIVE items.
        /// </summary>
        public void LoadFromItem(ItemWinLostCondition item)
        {
            if (item.ConditionType != ItemWinLostCondition.EnumConditionType.LAST_GROUP_SURVIVE)
            {
                return;
            }

            this.IsWin = item.IsWin;
            this.ConditionTroopTeam = item.ConditionTroopTeam;
        }
    }
}
