/*
 * Computes a route between two map nodes for a team and outputs it as a node list. The full path
 * is always searched across blocks first. When the across-block flag is off, that path is split by
 * block and only the leg in the first block is returned. All work happens when the output is read.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：寻路
    /// </summary>
    [UnitTitle("(Get) 获取路径")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("获取起点到终点之间的最短路径")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetNodeRoute : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("所属阵营")]
        public ValueInput TeamID { get; private set; }

        [DoNotSerialize]
        [PortLabel("起点")]
        public ValueInput NodeStart { get; private set; }

        [DoNotSerialize]
        [PortLabel("终点")]
        public ValueInput NodeDest { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否跨区块")]
        public ValueInput IsAcrossBlock { get; private set; }

        [DoNotSerialize]
        [PortLabel("路径")]
        public ValueOutput Route { get; private set; }

        protected override void CustomDefinition()
        {
            // The team defaults to -1 and the across-block flag defaults to false, so an
            // unconfigured unit returns only the first block's leg.
            TeamID = ValueInput<int>("TeamID", -1);
            NodeStart = ValueInput<MapNode>("NodeStart");
            NodeDest = ValueInput<MapNode>("NodeDest");
            IsAcrossBlock = ValueInput<bool>("IsAcrossBlock", false);
            Route = ValueOutput<List<MapNode>>("Route", (flow) => GetRoute(flow));
        }

        protected override void DoAction(Flow flow)
        {

        }

        protected List<MapNode> GetRoute(Flow flow)
        {
            int iTeamID = flow.GetValue<int>(TeamID);
            MapNode nodeStart = flow.GetValue<MapNode>(NodeStart);
            MapNode nodeDest = flow.GetValue<MapNode>(NodeDest);
            bool isAcrossBlock = flow.GetValue<bool>(IsAcrossBlock);

            List<MapNode> pathAcrossBlock = MapNodeMgr.FindPathAcrossBlock(iTeamID, nodeStart, nodeDest, true);

            if(isAcrossBlock)
            {
                return pathAcrossBlock;
            }

            List<List<MapNode>> pathInBlock = MapNodeMgr.DividePathByBlock(pathAcrossBlock);

            // When the division yields no segments, the undivided path is returned instead of an
            // empty list.
            if (pathInBlock.Count > 0)
            {
                return pathInBlock[0];
            }

            return pathAcrossBlock;
        }


    }
}
