/*
 * Adds an event key to a map node so the event can be triggered when the node is entered, then
 * refreshes the node's marker. All work happens on control flow, and the unit has no outputs.
 */
using Mivador.Campaign;
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：为节点添加事件
    /// </summary>
    [UnitTitle("（Command）为节点添加新的事件Key")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("为节点添加新的可在进入节点时触发的事件")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNodeAddEvent : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("节点")]
        public ValueInput TargetNode { get; private set; }

        [DoNotSerialize]
        [PortLabel("事件Key")]
        public ValueInput EventKey { get; private set; }

        [DoNotSerialize]
        [PortLabel("事件类型")]
        public ValueInput EventType { get; private set; }

        protected override void CustomDefinition()
        {
            TargetNode = ValueInput<MapNode>("TargetNode");
            EventKey = ValueInput<string>("EventKey", "");
            // The event type defaults to Optional when the port is unconnected.
            EventType = ValueInput<EnumNodeEventType>("EventType", EnumNodeEventType.Optional);
        }

        protected override void DoAction(Flow flow)
        {
            string strEventKey = flow.GetValue<string>(EventKey);

            // An empty key or a null node ends the action before anything changes, so the marker
            // is left as it was.
            if (string.IsNullOrEmpty(strEventKey))
            {
                return;
            }

            MapNode node = flow.GetValue<MapNode>(TargetNode);

            if (node == null)
            {
                return;
            }
            EnumNodeEventType iEnumNodeEventType = flow.GetValue<EnumNodeEventType>(EventType);

            // The event is stored on the progress of the node's item, not on the node object
            // itself.
            node._Item.Progress.AddNodeEvent(iEnumNodeEventType, strEventKey);

            node.UpdateMarker();
        }
    }
}
