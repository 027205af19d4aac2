/*
 * Reports whether the local Photon player is an observer, by asking SWSNetworkManager each time
 * the bool output is read. Triggering the unit has no effect.
 */
using Photon.Pun;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("网络")]
    [UnitTitle("是否为观战者(单机，或者仅一人参与的多人游戏， 均返回 false )")]
    [UnitSubtitle("是否为观战者")]
    public class BoltIsObserver : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// 是否为观战者
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否为观战者")]
        public ValueOutput IsObserver;

        protected override void CustomDefinition()
        {
            // The local player object is fetched from PhotonNetwork when the port is evaluated,
            // not when the unit is defined.
            IsObserver = ValueOutput<bool>(
                nameof(IsObserver),
                flow => Singleton<SWSNetworkManager>.shared.IsObserver(PhotonNetwork.LocalPlayer)
            );
        }

        protected override void DoAction(Flow flow)
        {
        }
    }
}
