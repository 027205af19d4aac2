/*
 * Supplies a visual-scripting graph with the group IDs on the same team as a given group ID,
 * returned as a new List<int>. Nothing runs when the unit is triggered. The list is built each
 * time the GroupID output is read. That read finds the input group's team through TroopTeamMgr,
 * takes every group in that team, and keeps or drops each one based on the two flags and the state
 * of the network session.
 */
using System.Collections.Generic;
using Photon.Pun;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("网络")]
    [UnitTitle("获取指定GroupID 所有的盟友GroupID")]
    [UnitSubtitle("获取指定GroupID 所有的盟友GroupID")]
    public class BoltGetAlliesGroupID : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// GroupID
        /// </summary>
        [DoNotSerialize]
        [PortLabel("GroupID")]
        public ValueInput SelfGroupID;

        /// <summary>
        /// 返回数组是否包含该 ID
        /// </summary>
        [DoNotSerialize]
        [PortLabel("返回数组是否包含该 ID")]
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
        [PortLabel("盟友 GroupID 数组(List<int>)")]
        public ValueOutput GroupID;

        protected override void CustomDefinition()
        {
            // When the port is unconnected the group ID is 0.
            SelfGroupID = ValueInput<int>(nameof(SelfGroupID), 0);
            IncludeLocalGroupID = ValueInput<bool>(nameof(IncludeLocalGroupID), false);
            // Filtering out players who left the room is on by default.
            RemovePlayersWhoLeftRoom = ValueInput<bool>(nameof(RemovePlayersWhoLeftRoom), true);
            GroupID = ValueOutput<List<int>>(
                nameof(GroupID),
                flow =>
                {
                    var RemovePlayersWhoLeftRoomValue = flow.GetValue<bool>(RemovePlayersWhoLeftRoom);
                    var sid = flow.GetValue<int>(SelfGroupID);
                    var CanIncludeLocalID = flow.GetValue<bool>(IncludeLocalGroupID);
                    var list = new List<int>();
                    // A null group collection becomes an empty sequence through EmptyIfNull, so
                    // the output is then an empty list.
                    var allGroupID = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(sid));
                    foreach (var groupID in allGroupID.EmptyIfNull())
                    {
                        // The input group itself is skipped unless the caller asks to include it.
                        if (groupID == sid && CanIncludeLocalID == false)
                            continue;
                        if (groupID < 0)
                            continue;
                        // A group is kept if any of these hold: filtering is off, the game is not
                        // multiplayer, there is no map info, the ID is at or above MaxPlayerCount,
                        // or there is no team manager. Otherwise it must be in NetworkPlayerSet.
                        // For example, with MaxPlayerCount 4, ID 2 missing from the set is
                        // dropped, and ID 5 is kept because it is outside the player range.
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

                    return list;
                }
            );
        }

        /// <summary>
        /// Left empty because the unit only produces a value.
        /// </summary>
        protected override void DoAction(Flow flow)
        {
        }
    }
}
