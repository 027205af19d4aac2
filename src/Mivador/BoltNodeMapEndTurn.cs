/*
 * Ends the current round through the map manager, but only when the given team number matches the
 * team that is acting now. If it does not match, or no team is acting, the command does nothing.
 */
using Mivador.Campaign;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：结束回合
    /// </summary>
    [UnitTitle("(Command) 结束回合")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNodeMapEndTurn : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("阵营编号")]
        public ValueInput TeamID { get; private set; }

        protected override void CustomDefinition()
        {
            TeamID = ValueInput<int>("TeamID", 0);
        }

        protected override void DoAction(Flow flow)
        {
            int iTeamID = flow.GetValue<int>(TeamID);

            MapNodeMgr.ActionTeam currentTeam = Share<MapNodeMgr>.shared.CurrentTeam;
            if (currentTeam == null)
            {
                return;
            }

            // Example: TeamID 0 while team 1 is acting leaves the round unchanged.
            if (currentTeam.TeamID == iTeamID)
            {
                Share<MapNodeMgr>.shared.EndRound();
            }
        }
    }

}
