/*
 * Base for simple action nodes whose Enter and Exit ports exist only while HasControlPort is set.
 * Entering runs DoAction, then follows the output ChooseOuput returns, which is Exit by default.
 * Subclasses add their own ports in CustomDefinition.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    public abstract class BoltCustomSimpleUnit : BoltCustomUnitBase {
        [UnitHeaderInspectable("has control port ?"), Inspectable]
        public bool HasControlPort { get; set; } = true;

        [DoNotSerialize]
        [PortLabelHidden]
        public ControlInput Enter { get; private set; }

        [DoNotSerialize]
        [PortLabelHidden]
        public ControlOutput Exit { get; private set; }

        protected override void Definition() {
            // With HasControlPort off, Enter and Exit stay null and no succession is declared, so
            // the node has only the ports CustomDefinition adds.
            if (HasControlPort) {
                Enter = ControlInput(nameof(Enter), _DoAction);
                Exit = ControlOutput(nameof(Exit));

                Succession(Enter, Exit);
            }

            CustomDefinition();
        }

        protected virtual ControlOutput _DoAction(Flow flow) {
            DoAction(flow);
            return ChooseOuput(flow);
        }

        protected virtual ControlOutput ChooseOuput(Flow flow) {
            return Exit;
        }

        protected abstract void CustomDefinition();
        protected abstract void DoAction(Flow flow);
    }
}
