/*
 * Node that splits a chess encounter info object into its list of chesspieces and its encounter
 * node. Both outputs are computed by delegates each time they are read, which is why DoAction does
 * nothing.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 用于获取事件详细信息
    /// </summary>
    [UnitCategory("节点地图")]
    [UnitTitle("(Expose) 获取棋子相遇事件信息")]
    [TypeIcon(typeof(IUnit))]
    public class BoltExposeChessEncounterInfo : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("事件")]
        public ValueInput EncounterInfo { get; private set; }
        [DoNotSerialize]
        [PortLabel("棋子列表")]
        public ValueOutput ChessList { get; private set; }
        [DoNotSerialize]
        [PortLabel("事件节点")]
        public ValueOutput EncounterNode { get; private set; }

        protected override void CustomDefinition()
        {
            EncounterInfo = ValueInput<Mivador.Campaign.MapNodeChessEncounterInfo>("EncounterInfo");

            ChessList = ValueOutput<List<Mivador.Campaign.MapChesspiece>>("ChessList", flow =>
            {
                return GetChessList(flow);
            });

            EncounterNode = ValueOutput<Mivador.Campaign.MapNode>("EncounterNode", flow =>
            {
                return GetNode(flow);
            });

        }

        protected override void DoAction(Flow flow)
        {

        }

        protected List<Mivador.Campaign.MapChesspiece> GetChessList(Flow flow)
        {
            // The as cast turns a null input, or one of another type, into null. That case yields
            // a new empty list rather than null.
            Mivador.Campaign.MapNodeChessEncounterInfo info = flow.GetValue(EncounterInfo) as Mivador.Campaign.MapNodeChessEncounterInfo;
            if (info == null)
            {
                return new List<Mivador.Campaign.MapChesspiece>();
            }
            // Returns the info's EncounterChessList as it is.
            return info.EncounterChessList;
        }

        protected Mivador.Campaign.MapNode GetNode(Flow flow)
        {
            // The same null or mistyped case yields a null node here.
            Mivador.Campaign.MapNodeChessEncounterInfo info = flow.GetValue(EncounterInfo) as Mivador.Campaign.MapNodeChessEncounterInfo;
            if (info == null)
            {
                return null;
            }
            return info.EncounterNode;
        }
    }
}
