/*
 * Visual-scripting unit with two output ports that read campaign map state: the current round
 * number and the TeamID of the team now acting. Each port calls its getter only when a connected
 * node reads it, so values are fetched fresh on every read. DoAction is empty, so a flow passing
 * through the unit changes nothing.
 */
#region

using Mivador.Campaign;

using Unity.VisualScripting;

#endregion

namespace Mivador
{
    [UnitCategory( "节点地图" )]
    [TypeIcon( typeof( IUnit ) )]
    [UnitSubtitle( "获取地图状态相关数值" )]
    [UnitTitle( "(Get) 获取地图状态" )]
    public class BoltNodeMapStatus : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel( "回合计数" )]
        public ValueOutput RoundCount { get; private set; }

        [DoNotSerialize]
        [PortLabel( "当前行动阵营" )]
        public ValueOutput CurrentActionTeam { get; private set; }

        protected override void CustomDefinition()
        {
            RoundCount = ValueOutput( "RoundCount" , ( flow ) => GetRoundCount() );
            CurrentActionTeam = ValueOutput( "CurrentActionTeam" , ( flow ) => GetActionTeam() );
        }

        protected override void DoAction( Flow flow )
        {
        }

        protected int GetRoundCount()
        {
            return MapNodeMgr.GetCurrentRound();
        }

        protected int GetActionTeam()
        {
            return MapNodeMgr.shared.CurrentTeam.TeamID;
        }
    }
}
