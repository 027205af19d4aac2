/*
 * Outputs the group IDs on the same team as the local player's group. It filters them the same way
 * as the unit that takes an explicit group ID, but reads the starting ID from
 * SWSNetworkManager.LocalPlayerGroupID. The output builds a fresh List<int> each time it is read,
 * and triggering the unit does nothing.
 */
using System.Collections.Generic;
using Unity.VisualScripting;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("网络")]
    [UnitTitle("本机盟友GroupID")]
    [UnitSubtitle("本机盟友 GroupID")]
    public class BoltGetLocalAlliesGroupID : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// 返回数组是否包含本机 ID
        /// </summary>
        [DoNotSerialize]
        [PortLabel("返回数组是否包含本机 ID")]
        public ValueInput IncludeLocalGroupID;

        /// <summary>
        /// 移除离开游戏的玩家GroupID
        /// </summary>
        [DoNotSerialize]
        [PortLabel("移除离开游戏的玩家GroupID")]
        public ValueInput RemovePlayersWhoLeftRoom;

        /// <summary>
        /// GroupID
        /// </summary>
        [DoNotSerialize]
        [PortLabel("本机盟友 GroupID 数组(List<int>)")]
        public ValueOutput GroupID;

        protected override void CustomDefinition()
        {
            IncludeLocalGroupID = ValueInput<bool>(nameof(IncludeLocalGroupID), false);
            RemovePlayersWhoLeftRoom = ValueInput<bool>(nameof(RemovePlayersWhoLeftRoom), true);
            GroupID = ValueOutput<List<int>>(
                nameof(GroupID),
                flow =>
                {
                    var RemovePlayersWhoLeftRoomValue = flow.GetValue<bool>(RemovePlayersWhoLeftRoom);
                    var CanIncludeLocalID = flow.GetValue<bool>(IncludeLocalGroupID);
                    var list = new List<int>();
                    // The local group ID is read again on every evaluation, so the result follows
                    // any change to the local player's group.
                    var localID = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
                    var allGroupID = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(localID));
                    // If no groups are found, the output is an empty list rather than null.
                    foreach (var groupID in allGroupID.EmptyIfNull())
                    {
                        // The local group is left out unless IncludeLocalGroupID is true, which is
                        // false by default.
                        if (groupID == localID && CanIncludeLocalID == false)
                            continue;
                        if (groupID < 0)
                            continue;
                        // The NetworkPlayerSet membership check applies only in a multiplayer
                        // session with map info and a team manager present, and only to IDs below
                        // MaxPlayerCount. Every other ID passes, and so does every ID when
                        // filtering is off.
                        if ((RemovePlayersWhoLeftRoomValue == false
                            || !Singleton<SWSNetworkManager>.shared.IsMultiPlayers
                            || Singleton<SWSNetworkManager>.shared.CurMapInfo == null
                            || groupID < 0
                            || groupID >= Singleton<SWSNetworkManager>.shared.CurMapInfo.MaxPlayerCount
                            || TroopTeamMgr.current == null
                            || TroopTeamMgr.current.NetworkPlayerSet.Contains(groupID)))
                        {
                            list.Add(
                                groupID
                            );
                        }
                    }

                    // Each read returns a new list, so a graph that changes the list does not
                    // affect later reads.
                    return list;
                }
            );
        }

        protected override void DoAction(Flow flow)
        {
        }
    }
}
