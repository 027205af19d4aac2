/*
 * Exposes the local Photon player's nickname as a string output that is read from
 * PhotonNetwork.LocalPlayer whenever the port is evaluated. Triggering the unit does nothing.
 */
using Photon.Pun;
using Unity.VisualScripting;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("网络")]
    [UnitTitle("本机 玩家昵称")]
    [UnitSubtitle("本机 玩家昵称")]
    public class BoltGetLocalName : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// NickName
        /// </summary>
        [DoNotSerialize]
        [PortLabel("本机 玩家昵称")]
        public ValueOutput NickName;

        protected override void CustomDefinition()
        {
            NickName = ValueOutput<string>(
                nameof(NickName),
                flow => PhotonNetwork.LocalPlayer.NickName
            );
        }

        protected override void DoAction(Flow flow)
        {
        }
    }
}
