/*
 * Action node that sends a message through the shared MessageCenter with an id and two optional
 * object arguments, then leaves through Exit.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    [UnitCategory("Events/自定义")]
    [UnitTitle("发送自定义消息")]
    [TypeIcon(typeof(IUnit))]
    public class BoltMessageSender : BoltCustomSimpleUnitWithControlPort {
        [DoNotSerialize]
        [PortLabel("消息ID(string)")]
        public ValueInput MsgID {  get; private set; }

        [DoNotSerialize]
        [PortLabel("参数1 (object)")]
        public ValueInput Parameter1 { get; private set; }
        [DoNotSerialize]
        [PortLabel("参数2 (object)")]
        public ValueInput Parameter2 { get; private set; }

        protected override void CustomDefinition() {
            MsgID = ValueInput(nameof(MsgID), "");

            Parameter1 = ValueInput<object>(nameof(Parameter1), null);
            Parameter2 = ValueInput<object>(nameof(Parameter2), null);
        }

        protected override void DoAction(Flow flow) {
            var msgID = flow.GetValue<string>(MsgID);
            // A null or empty id sends nothing, but the flow still continues through Exit.
            if (string.IsNullOrEmpty(msgID)) {
                return;
            }
            // Parameter ports that BoltUtil.HasNoValue reports as having no value are sent as null
            // instead of being read.
            var p1 = BoltUtil.HasNoValue(flow, Parameter1) ? null : flow.GetValue<object>(Parameter1);
            var p2 = BoltUtil.HasNoValue(flow, Parameter2) ? null : flow.GetValue<object>(Parameter2);
            Share<MessageCenter>.shared.SendMessage(msgID, p1, p2);
        }
    }
}
