/*
 * Visual Scripting unit that adds coins to a group's in-game resources. It reads the group and
 * amount, maps a negative group to the local player's group, and calls
 * InGamePlayerResourcesMgr.PlayerGainResource.
 */
using Newtonsoft.Json;

using UnityEngine;

using Unity.VisualScripting;

namespace Mivador
{
	[UnitCategory("游戏")]
    [UnitTitle("奖励玩家金币")]
    [UnitSubtitle("奖励指定GroupID的玩家指定量的金币")]
    [TypeIcon(typeof(IUnit))]

    public class BoltGivePlayerCoin : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("GroupID (-1为当前玩家Group) (int)")]
        public ValueInput GroupID { get; private set; }

        [DoNotSerialize]
        [PortLabel("数值(int)")]
        public ValueInput TargetValue { get; private set; }


        protected override void CustomDefinition()
        {
            // The default group is 0. Only an explicitly negative input selects the local player's
            // group.
            GroupID = base.ValueInput<int>("GroupID", 0);
            TargetValue = base.ValueInput<int>("TargetValue", 0);
        }

        protected override void DoAction(Flow flow)
        {
            int group_id = flow.GetValue<int>(GroupID);
            int M_val = flow.GetValue<int>(TargetValue);
            // Example: -1 becomes LocalPlayerGroupID, while 0 stays 0.
            if (group_id < 0)
            {
                group_id = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
            }

            // The amount is passed through unchecked, so its effect for negative values depends on
            // PlayerGainResource.
            InGamePlayerResourcesMgr.PlayerGainResource(group_id, InGamePlayerResourcesMgr.EnumResourceType.Coin, M_val);
        }
    }
}
