/*
 * Visual-scripting node that passes an event item collection and an event key to
 * MapNodeMgr.shared.UpdateEventItem when it runs.
 */
using Mivador.Campaign;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("节点地图")]
    [UnitTitle("根据Key更新事件Item")]
    [UnitSubtitle("输入Key与事件Item，更新地图事件中的Item")]
    [TypeIcon(typeof(IUnit))]
    public class BoltUpdateEventUtem : BoltCustomSimpleUnit
    {
        #region ValueInput
        /// <summary>
        /// 事件Key
        /// </summary>
        [DoNotSerialize]
        [PortLabel("事件EventKey")]
        public ValueInput EventKey
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 事件Item
        /// </summary>
        [DoNotSerialize]
        [PortLabel("事件Item")]
        public ValueInput ItemInput
        {
            get;
            private set;
        } = null;
        #endregion

        #region 初始化方法
        protected override void CustomDefinition()
        {
            EventKey = ValueInput("EventKey", "");
            ItemInput = ValueInput<MapNodeEventItemCollection>("ItemInput", null);
        }

        protected override void DoAction(Flow flow)
        {
            // An unconnected item port skips the update entirely. An unconnected key, by contrast,
            // falls back to an empty string and the update still runs.
            if (BoltUtil.HasNoValue(flow, ItemInput)) { return; }

            MapNodeEventItemCollection item = flow.GetValue<MapNodeEventItemCollection>(ItemInput);
            string key = flow.GetValue<string>(EventKey);
            MapNodeMgr.shared.UpdateEventItem(item, key);
        }


        #endregion



    }
}
