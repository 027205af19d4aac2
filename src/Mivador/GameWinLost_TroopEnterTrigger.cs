/*
 * Condition driven by area-trigger messages. It keeps a list of troops that entered the trigger
 * whose group id equals TargetTriggerID, adding a troop on enter and removing it on exit. IsTrue
 * holds when at least MinumTroopCount troops are inside. When that count is 0 or less, it holds
 * when every troop of the checked group or team is inside. It registers with the message center in
 * Awake and with GameServiceMgr through the base Start.
 */
using System.Collections.Generic;
using Mivador.Condition;
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    public class GameWinLost_TroopEnterTrigger : GameWinLost_Base
    {
        public enum EnumCheckingType
        {
            Group = 0,
            Team = 1,
        }

        [Header("检测触发器的建筑组ID")]
        public string TargetTriggerID;
        [Header("检测进入触发器的队伍/阵营编号")]
        public int CheckTroopGroupTeamID;
        [Header("检测模式：队伍(Group)/阵营(Team)")]
		public EnumCheckingType CheckingType;
        [Header("触发条件的最少部队数，<=0为全部进入")]
        public int MinumTroopCount;

        new protected void Awake()
        {
            // The handlers add to this list without a null check, so it is created before
            // registration lets any trigger message arrive.
            ListEnteredTroop = new List<Mivador.Unit.Troop>();
            Share<MessageCenter>.shared.Register(this, true);
        }

        new protected void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
            base.OnDestroy();
        }

        public override bool IsTrue(Variables v)
        {
            if (ListEnteredTroop == null)
            {
                return false;
            }

            // With nobody inside the condition is false, even in all-must-enter mode.
            if (ListEnteredTroop.Count < 1)
            {
                return false;
            }

            if(MinumTroopCount > 0)
            { // true if count satisfies the minimum
                if (ListEnteredTroop.Count >= MinumTroopCount)
                {
                    return true;
                }

                return false;
            }

            // Starts true and turns false at the first matching troop not in the list. In Group
            // mode with troops A and B and only A inside, the result is false. If AllTroops is
            // null or empty, it stays true.
            bool hasTeamMember = true;
            var allTroops = Singleton<TroopMgr>.shared.AllTroops;
            var setGroup = TroopTeamMgr.GetAllGroupsInTeam(CheckTroopGroupTeamID);

            if(allTroops != null && allTroops.Count > 0)
            { // check GroupID
                foreach(var troop in allTroops)
                {
                    if (CheckingType == EnumCheckingType.Group && troop.GroupID != CheckTroopGroupTeamID)
                    {
                        continue;
                    }

                    // In team mode a missing team mapping compares the id as a group.
                    if(CheckingType == EnumCheckingType.Team && (setGroup == null ? troop.GroupID != CheckTroopGroupTeamID : !setGroup.Contains(troop.GroupID)))
                    {
                        continue;
                    }

                    if(ListEnteredTroop.Contains(troop))
                    {
                    }
                    else
                    {
                        hasTeamMember = false;
                        break;
                    }
                }
            }

            return hasTeamMember;
        }

        private List<Troop> ListEnteredTroop;

        [OnMessage("WM.AreaTrigger.Enter")]
        public void OnAnyTroopEnterTrigger(object w, object l)
        {
            var info = l as ItemTriggerInfo;

            if (info == null) { return; }
            if (info.GroupID != TargetTriggerID) { return; }
            // Each enter adds one entry and each exit removes one, so repeated enters without
            // exits count a troop more than once toward MinumTroopCount.
            ListEnteredTroop.Add(w as Troop);
        }

        [OnMessage("WM.AreaTrigger.Exit")]
        public void OnAnyTroopExitTrigger(object w, object l)
        {
            var info = l as ItemTriggerInfo;

            if (info == null) { return; }
            if (info.GroupID != TargetTriggerID) { return; }
            ListEnteredTroop.Remove(w as Troop);
        }

        [OnMessage("WM.AreaTrigger.WholeTroop.Enter")]
        public void OnWholeTroopEnter(object w, object l)
        {

        }

        [OnMessage("WM.AreaTrigger.WholeTroop.Exit")]
        public void OnWholeTroopExit(object w, object l)
        { 

        }
    }
}
