/*
 * Exposes, as a visual-scripting value output, the list of active chess pieces for one team.
 * Nothing runs on control flow; the list is fetched from the map manager each time a connected
 * node reads the output.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：当前行动方的棋子
    /// </summary>
    [UnitTitle("(Get) 获取当前棋子")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("获取指定阵营全部棋子")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetCurrentChesspiece : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("棋子阵营")]
        public ValueInput ChessTeam { get; private set; }

        [DoNotSerialize]
        [PortLabel("棋子(Chesspiece)")]
        public ValueOutput Chesspiece { get; private set; }

        protected override void CustomDefinition()
        {
            // The team number defaults to 0 when the port is left unconnected.
            ChessTeam = ValueInput("ChessTeam", 0);
            Chesspiece = ValueOutput("Chesspiece", (flow) => GetChesspiece(flow));
        }

        protected override void DoAction(Flow flow)
        {

        }

        protected List<MapChesspiece> GetChesspiece(Flow flow)
        {
            int iChessTeam = flow.GetValue<int>(ChessTeam);

            return MapNodeMgr.GetActiveChesspiece(iChessTeam);
        }
    }
}
