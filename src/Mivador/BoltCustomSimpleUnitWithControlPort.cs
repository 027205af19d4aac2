/*
 * Base for action nodes with fixed Enter and Exit ports. Entering calls DoAction and then follows
 * whichever output ChooseOuput returns, which is Exit by default. CustomDefinition lets subclasses
 * add their value ports after the control ports exist.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    public abstract class BoltCustomSimpleUnitWithControlPort : BoltCustomUnitBase {
        [DoNotSerialize]
        [PortLabelHidden]
        public ControlInput Enter { get; private set; }

        [DoNotSerialize]
        [PortLabelHidden]
        public ControlOutput Exit { get; private set; }

        protected override void Definition() {
            Enter = ControlInput(nameof(Enter), _DoAction);
            Exit = ControlOutput(nameof(Exit));

            Succession(Enter, Exit);

            CustomDefinition();
        }

        protected virtual ControlOutput _DoAction(Flow flow) {
            DoAction(flow);
            return ChooseOuput(flow);
        }

        /// <summary>
        /// An override may return another output the subclass declared in order to branch; Exit is
        /// the only output declared here.
        /// </summary>
        protected virtual ControlOutput ChooseOuput(Flow flow) {
            return Exit;
        }

        protected abstract void CustomDefinition();
        protected abstract void DoAction(Flow flow);
    }
}
