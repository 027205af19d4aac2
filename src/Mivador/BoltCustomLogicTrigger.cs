/*
 * Visual Scripting unit that fires a custom logic trigger. When the flow runs, it resolves a
 * MapEditLogicTrigger_Custom from the Trigger input and calls its Trigger method.
 */
using UnityEngine;

using Unity.VisualScripting;
using JetBrains.Annotations;

namespace Mivador
{
    [UnitCategory("逻辑组件/Events")]
    [UnitTitle("激活自定义触发器")]
    [TypeIcon(typeof(IUnit))]
    
    public class BoltCustomLogicTrigger : BoltCustomSimpleUnit
    {

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("触发脚本 (BoltFunctionTrigger)")]
        public ValueInput Trigger { get; private set; }



        protected override void CustomDefinition()
        {
            Trigger = base.ValueInput<MapEditLogicTrigger_Custom>("Trigger", null);
        }

        protected override void DoAction(Flow flow)
        {
            MapEditLogicTrigger_Custom M_Trigger = BoltUtil.GetComponent<MapEditLogicTrigger_Custom>(flow, Trigger);
            // If no component resolves, the action ends without doing anything.
            if (M_Trigger != null)
            {
                M_Trigger.Trigger();
            }
           
        }
    }
}
