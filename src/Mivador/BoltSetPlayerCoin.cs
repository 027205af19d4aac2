/*
 * Visual Scripting unit that sets a group's coin total to a given value, rather than adding to it.
 * A negative group is mapped to the local player's group before
 * InGamePlayerResourcesMgr.SetPlayerResource is called.
 */
using Newtonsoft.Json;

using UnityEngine;

using Unity.VisualScripting;

namespace Mivador
{
	[UnitCategory("游戏")]
    [UnitTitle("设置玩家金币")]
    [UnitSubtitle("将GroupID的玩家的金币设置为指定值")]
    [TypeIcon(typeof(IUnit))]

    public class BoltSetPlayerCoin : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("GroupID (-1为当前玩家Group) (int)")]
        public ValueInput GroupID { get; private set; }

        [DoNotSerialize]
        [PortLabel("数值(int)")]
        public ValueInput TargetValue { get; private set; }


        protected override void CustomDefinition()
        {
            // The default group is 0, so the local player's group is used only when a negative
            // value is supplied.
            GroupID = base.ValueInput<int>("GroupID", 0);
            TargetValue = base.ValueInput<int>("TargetValue", 0);
        }

        protected override void DoAction(Flow flow)
        {
            int group_id = flow.GetValue<int>(GroupID);
            int M_val = flow.GetValue<int>(TargetValue);
            // Example: -1 becomes LocalPlayerGroupID, while 3 stays 3.
            if (group_id < 0)
            {
                group_id = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
            }

            // The argument order differs from PlayerGainResource: the resource type and value come
            // first, and the group comes last.
            InGamePlayerResourcesMgr.SetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, M_val, group_id);
        }
    }
}
