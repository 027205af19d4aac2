/*
 * Node that sets a shared network value by key through
 * NetworkSceneAssistCurrent.Pun_SetNetworkValue.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("网络")]
    [UnitTitle("设置网络共享变量")]
    [UnitSubtitle("设置网络共享变量")]
    [TypeIcon(typeof(IUnit))]
    public class BoltSetNetworkValue : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("Key")]
        public ValueInput Key;
        [DoNotSerialize]
        [PortLabel("Value")]
        public ValueInput Value;


        protected override void CustomDefinition()
        {
            Key = ValueInput<string>("Key", "");
            Value = ValueInput<object>("Value", null);
        }

        protected override void DoAction(Flow flow)
        {
            // Any exception from reading the ports or setting the value is caught and dropped, so
            // none ever leaves DoAction.
            try
            {
                string strKey = flow.GetValue<string>(Key);
                object tmpValue = flow.GetValue<object>(Value);
                NetworkSceneAssistCurrent.Pun_SetNetworkValue(strKey, tmpValue);
            }
            catch
            {

            }
        }
    }
}
