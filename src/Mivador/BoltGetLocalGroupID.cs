/*
 * Exposes the local player's group ID from SWSNetworkManager as an int output, read again on every
 * evaluation, with no action taken when the unit is triggered.
 */
using Photon.Pun;
using Unity.VisualScripting;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("网络")]
    [UnitTitle("本机 GroupID")]
    [UnitSubtitle("本机 GroupID")]
    public class BoltGetLocalGroupID : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// GroupID
        /// </summary>
        [DoNotSerialize]
        [PortLabel("本机 GroupID")]
        public ValueOutput GroupID;

        protected override void CustomDefinition()
        {
            // No value is cached, so a change to the local group is seen on the next read.
            GroupID = ValueOutput<int>(
                nameof(GroupID),
                flow => Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID
            );
        }

        protected override void DoAction(Flow flow)
        {
        }
    }
}
