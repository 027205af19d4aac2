/*
 * Looks up a map event item by its string key and passes it to the graph as a value output. The
 * lookup happens each time the output is read, and triggering the unit does no work.
 */
using Mivador.Campaign;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：获取事件Item
    /// </summary>
    [UnitTitle("根据Key获取事件Item")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("输入Key，获取对应的事件Item")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetEventByKey : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("事件EventKey")]
        public ValueInput EventKey { get; private set; }

        [DoNotSerialize]
        [PortLabel("事件Item")]
        public ValueOutput EventItem { get; private set; }

        protected override void CustomDefinition()
        {
            // An unconnected key port yields an empty string, which is passed to the lookup
            // unchanged.
            EventKey = ValueInput<string>("EventKey", "");

            EventItem = ValueOutput<MapNodeEventItemCollection>("EventItem", (flow) => GetEvent(flow));
        }

        protected override void DoAction(Flow flow)
        {

        }

        /// <summary>
        /// 根据Key获取事件Item
        /// </summary>
        /// <param name="flow"></param>
        /// <returns></returns>
        protected MapNodeEventItemCollection GetEvent(Flow flow)
        {
            return MapNodeMgr.EventByKey(flow.GetValue<string>(EventKey));
        }

    }
}
