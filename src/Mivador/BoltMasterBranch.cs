/*
 * Network node that sends the flow through ExitMaster when the SWSNetworkManager singleton reports
 * IsMaster, and through Exit otherwise.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("网络")]
    [UnitTitle("是否主机")]
    [UnitSubtitle("是否主机")]
    [TypeIcon(typeof(IUnit))]
    public class BoltMasterBranch : BoltCustomUnitBase
    {
        [DoNotSerialize]
        [PortLabelHidden]
        public ControlInput Enter { get; private set; }
        [DoNotSerialize]
        [PortLabel("主机")]
        public ControlOutput ExitMaster { get; private set; }
        [DoNotSerialize]
        [PortLabel("从机")]
        public ControlOutput Exit { get; private set; }

        protected override void Definition()
        {
            Enter = ControlInput("Enter", _DoAction);
            ExitMaster = ControlOutput("ExitMaster");
            Exit = ControlOutput("Exit");

            // Both successions are declared so that the graph knows Enter can continue through
            // either output.
            Succession(Enter, Exit);
            Succession(Enter, ExitMaster);
        }

        private ControlOutput _DoAction(Flow flow)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsMaster)
            {
                return Exit;
            }
            return ExitMaster;
        }
    }
}
