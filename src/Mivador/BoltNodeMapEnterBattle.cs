/*
 * Loads a battle for a list of chess pieces when triggered on control flow. The battle, node and
 * piece list all default to null. The battle event and the node must both be supplied, or the
 * command returns without loading.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：进入战斗
    /// </summary>
    [UnitTitle("【已弃用】(Command) 进入战斗")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("【请使用 触发事件 Unit】指定进入战斗状态的棋子与地图并加载战斗场景")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNodeMapEnterBattle : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("战斗事件")]
        public ValueInput Battle { get; private set; }

        [DoNotSerialize]
        [PortLabel("战斗节点")]
        public ValueInput Node { get; private set; }

        [DoNotSerialize]
        [PortLabel("参战棋子")]
        public ValueInput ChessList { get; private set; }

        protected override void CustomDefinition()
        {
            Battle = ValueInput("Battle", (MapNodeBattle)null);
            Node = ValueInput("Node", (MapNode)null);
            ChessList = ValueInput("ChessList", (List<MapChesspiece>)null);
        }

        protected override void DoAction(Flow flow)
        {
            MapNodeBattle battle = flow.GetValue<MapNodeBattle>(Battle);
            MapNode node = flow.GetValue<MapNode>(Node);
            List<MapChesspiece> listChesspiece = flow.GetValue<List<MapChesspiece>>(ChessList);

            if (battle == null)
            {
                return;
            }
            if (node == null)
            {
                return;
            }
            
            // The piece list is passed on as read, with no null or empty check, so the battle
            // loader receives whatever the graph supplied.
            battle.Battle.LoadBattle(listChesspiece);
        }

    }
}
