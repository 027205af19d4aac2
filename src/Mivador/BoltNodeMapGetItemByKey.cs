/*
 * Looks up either a map node or a chess piece by a single key and exposes both results as separate
 * outputs. Each output reads the key and runs its own lookup only when it is pulled, so a graph
 * that uses one output performs only one lookup.
 */
using Mivador.Campaign;
using System.Runtime.CompilerServices;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：根据键值获取节点或棋子
    /// </summary>
    [UnitTitle("(Get) 根据键值获取节点或棋子")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("输入一个键值，获取节点或者棋子")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNodeMapGetItemByKey : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("键值")]
        public ValueInput Key { get; private set; }

        [DoNotSerialize]
        [PortLabel("节点(如果找到)")]
        public ValueOutput NodeOutput { get; private set; }

        [DoNotSerialize]
        [PortLabel("棋子(如果找到)")]
        public ValueOutput ChessOutput { get; private set; }

        protected override void CustomDefinition()
        {
            // Both outputs share this one key port, which defaults to an empty string.
            Key = ValueInput<string>("Key", "");

            NodeOutput = ValueOutput<MapNode>("NodeOutput",(flow) => GetNode(flow));

            ChessOutput = ValueOutput<MapChesspiece>("ChessOutput", (flow) => GetChess(flow));
        }

        protected override void DoAction(Flow flow)
        {

        }

        protected MapNode GetNode(Flow flow)
        {
            string key = flow.GetValue<string>(Key);

            return MapNodeMgr.NodeByKey(key);
        }

        protected MapChesspiece GetChess(Flow flow)
        {
            string key = flow.GetValue<string>(Key);

            return MapNodeMgr.ChesspieceByKey(key);
        }


    }
}
