/*
 * Network node that sends the flow through ExitMultiplayer when the SWSNetworkManager singleton
 * reports IsMultiPlayers, and through Exit otherwise.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("网络")]
    [UnitTitle("是否多人游戏")]
    [UnitSubtitle("是否多人游戏")]
    [TypeIcon(typeof(IUnit))]
    public class BoltMultiplayerBranch : BoltCustomUnitBase
    {
        [DoNotSerialize]
        [PortLabelHidden]
        public ControlInput Enter { get; private set; }
        [DoNotSerialize]
        [PortLabel("单人游戏")]
        public ControlOutput Exit { get; private set; }
        [DoNotSerialize]
        [PortLabel("多人游戏")]
        public ControlOutput ExitMultiplayer { get; private set; }

        protected override void Definition()
        {
            Enter = ControlInput("Enter", _DoAction);
            Exit = ControlOutput("Exit");
            ExitMultiplayer = ControlOutput("ExitMultiplayer");

            // Both successions are declared so that the graph knows Enter can continue through
            // either output.
            Succession(Enter, Exit);
            Succession(Enter, ExitMultiplayer);
        }

        private ControlOutput _DoAction(Flow flow)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                return Exit;
            }
            return ExitMultiplayer;
        }
    }
}
