/*
 * Node that sends a message ID with two optional parameters through
 * NetworkSceneAssistCurrent.PunSendMessage.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("网络")]
    [UnitTitle("发送网络消息")]
    [UnitSubtitle("所有客户端均会收到该消息")]

    public class BoltNetworkMessageSender : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("消息ID(string)")]
        public ValueInput MsgID { get; private set; }
        [DoNotSerialize]
        [PortLabel("基础类型参数WParam (object)")]
        public ValueInput Parameter1 { get; private set; }
        [DoNotSerialize]
        [PortLabel("基础类型参数LParam (object)")]
        public ValueInput Parameter2 { get; private set; }

        protected override void CustomDefinition()
        {
            MsgID = ValueInput("MsgID", "");
            Parameter1 = ValueInput<object>("Parameter1", null);
            Parameter2 = ValueInput<object>("Parameter2", null);

        }
        protected override void DoAction(Flow flow)
        {
            string strMessageID = flow.GetValue<string>(MsgID);
            // A null or empty message ID sends nothing.
            if (!string.IsNullOrEmpty(strMessageID))
            {
                // When BoltUtil.HasNoValue returns true for a parameter port, that parameter is
                // sent as null instead of being read.
                var objWParam = BoltUtil.HasNoValue(flow, Parameter1) ? null : flow.GetValue<object>(Parameter1);
                var objLParam = BoltUtil.HasNoValue(flow, Parameter2) ? null : flow.GetValue<object>(Parameter2);
                NetworkSceneAssistCurrent.PunSendMessage(strMessageID, objWParam, objLParam);
            }

        }
    }
}
