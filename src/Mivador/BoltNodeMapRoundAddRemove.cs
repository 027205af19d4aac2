/*
 * Adds or removes a team's round on the map manager when triggered. The choice between the two is
 * fixed in the unit header rather than given by an input port.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：添加、删除回合
    /// </summary>
    [UnitTitle("(Command) 添加/删除回合")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("添加/删除指定阵营的回合")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNodeMapRoundAddRemove : BoltCustomSimpleUnit
    {
        public enum EnumAction
        {
            Add,
            Remove
        }

        /// <summary>
        /// This is chosen in the inspector, not per flow, and exactly one of the two branches below
        /// runs for each value.
        /// </summary>
        [UnitHeaderInspectable("操作类型")]
        [Inspectable]
        public EnumAction ActionType { get; set; }

        [DoNotSerialize]
        [PortLabel("阵营ID")]
        public ValueInput TeamID { get; private set; }

        protected override void CustomDefinition()
        {
            // Team 0 is used when the port is unconnected.
            TeamID = ValueInput<int>("TeamID", 0);
        }

        protected override void DoAction(Flow flow)
        {
            int iTeamID = flow.GetValue<int>(TeamID);

            if (ActionType == EnumAction.Add)
            {
                Share<MapNodeMgr>.shared.RegisterTeam(iTeamID, true);
            }

            if (ActionType == EnumAction.Remove)
            {
                Share<MapNodeMgr>.shared.RemoveTeam(iTeamID);
            }
        }
    }
}
