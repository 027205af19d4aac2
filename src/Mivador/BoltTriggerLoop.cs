/*
 * When triggered, looks up a BoltLoopTrigger through the Trigger port and calls InvokeLoop on it.
 * If none is found, nothing happens and nothing is logged.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("逻辑组件/Events")]
    [UnitTitle("TriggerLoop")]
    public class BoltTriggerLoop : BoltCustomSimpleUnit
    {
        /// <summary>
        /// 触发脚本
        /// </summary>
        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("触发脚本 (BoltFunctionTrigger)")]
        public ValueInput Trigger { get; private set; }

        protected override void CustomDefinition()
        {
            // The port is typed BoltFunctionTrigger and has no default. Because of NullMeansSelf,
            // leaving it unconnected is meant to use the graph's own object.
            Trigger = ValueInput<BoltFunctionTrigger>(nameof(Trigger), null);
        }

        protected override void DoAction(Flow flow)
        {
            // The lookup asks for BoltLoopTrigger, so InvokeLoop is called only when that
            // component is resolved.
            var unit = BoltUtil.GetComponent<BoltLoopTrigger>(flow, Trigger, false, false);
            if (unit != null)
            {
                unit.InvokeLoop();
            }
        }
    }
}
