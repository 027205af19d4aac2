/*
 * When triggered, resolves a BoltFunctionTrigger through the Trigger port and calls InvokeNext on
 * it. When no component resolves, it does nothing and does not log.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("逻辑组件/Events")]
    [UnitTitle("TriggerNext")]
    public class BoltTriggerNext : BoltCustomSimpleUnit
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
            // With NullMeansSelf on the port, an unconnected Trigger is meant to refer to the
            // graph's own object.
            Trigger = ValueInput<BoltFunctionTrigger>(nameof(Trigger), null);
        }

        protected override void DoAction(Flow flow)
        {
            // A null result ends the action silently, so the graph keeps running even when no
            // trigger is present.
            var unit = BoltUtil.GetComponent<BoltFunctionTrigger>(flow, Trigger, false, false);
            if (unit != null)
            {
                unit.InvokeNext();
            }
        }
    }
}
