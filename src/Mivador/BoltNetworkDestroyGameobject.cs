/*
 * Node that destroys a GameObject by calling the SWSNetworkManager singleton's Destroy. A null
 * input is skipped without error.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("网络")]
    [UnitTitle("销毁 GameObject (兼容单机模式)")]
    [UnitSubtitle("销毁 GameObject (兼容单机模式)")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNetworkDestroyGameobject : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("需要销毁的 GameObject")]
        public ValueInput Go { get; private set; }

        protected override void CustomDefinition()
        {
            Go = ValueInput<GameObject>("Go");
        }

        protected override void DoAction(Flow flow)
        {
            GameObject gameObject = flow.GetValue<GameObject>(Go);
            if (null != gameObject)
            {
                Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
            }
        }
    }
}
