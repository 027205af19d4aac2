/*
 * Pass-through visual scripting node that shows a text comment in its header. When the header
 * toggle is on, it also forwards whatever reaches its value input to its value output. DoAction
 * does nothing; the output is computed only when a downstream node reads it.
 */
using Mivador;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 当需要显示注释描述节点行为 或者 直通的时候， 使用这个节点里
    /// 需要注意的是Event通过注释传值， 确保有但仅有一个 "Input Port"和一个"Output Port"
    /// </summary>
    [UnitCategory("Comment")]
    [UnitTitle("注释")]
    [TypeIcon(typeof(IUnit))]
    public class BoltComment : BoltCustomSimpleUnit
    {
        #region var

        [SerializeField]
        [UnitHeaderInspectable]
        [Inspectable]
        [InspectorTextArea]
        public string Comment { get; set; }

        [UnitHeaderInspectable("has value port ?")]
        [Inspectable]
        public bool HasValuePort { get; set; } = true;

        [DoNotSerialize]
        [PortLabelHidden]
        public ValueInput VInput { get; private set; }

        [DoNotSerialize]
        [PortLabelHidden]
        public ValueOutput VOutput { get; private set; }

        #endregion

        protected override void CustomDefinition()
        {
            // VInput and VOutput are created only while HasValuePort is true; otherwise both stay
            // null and the node has control ports only.
            if (HasValuePort)
            {
                VInput = ValueInput<object>(nameof(VInput), null);
                VOutput = ValueOutput<object>(nameof(VOutput), flow =>
                {
                    // An unconnected input whose default is null counts as having no value, so the
                    // output yields null without reading the port.
                    if (!BoltUtil.HasNoValue(flow, VInput))
                    {
                        return flow.GetValue<object>(VInput);
                    }

                    return null;
                });
            }
        }

        protected override void DoAction(Flow flow)
        {
            //Nothing to do
        }
    }
}
