/*
 * Base for nodes whose Enter port always accepts both plain and coroutine flows. A plain flow
 * calls DoAction and a coroutine flow yields CoDoAction. In both cases ChooseOuput names the
 * output to follow, which is Exit by default.
 */
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    public abstract class BoltCustomUnitWithControlPort : BoltCustomUnitBase {
        [DoNotSerialize]
        [PortLabelHidden]
        public ControlInput Enter { get; private set; }

        [DoNotSerialize]
        [PortLabelHidden]
        public ControlOutput Exit { get; private set; }

        protected override void Definition() {
            Enter = ControlInputCoroutine(nameof(Enter), _DoAction, _CoDoAction);
            Exit = ControlOutput(nameof(Exit));
            Succession(Enter, Exit);

            CustomDefinition();
        }

        /// <summary>
        /// Subclasses can override this to branch to another output; the base version always
        /// returns Exit.
        /// </summary>
        protected virtual ControlOutput ChooseOuput(Flow flow) {
            return Exit;
        }

        protected abstract void CustomDefinition();

        protected virtual IEnumerator _CoDoAction(Flow flow) {
            yield return CoDoAction(flow);
            // The last item yielded is the ControlOutput through which the coroutine flow
            // continues.
            yield return ChooseOuput(flow);
        }

        protected virtual ControlOutput _DoAction(Flow flow) {
            // In plain mode DoAction runs, then ChooseOuput picks the output.
            DoAction(flow);
            return ChooseOuput(flow);            // 不考虑协程...
        }

        protected abstract IEnumerator CoDoAction(Flow flow);
        protected abstract void DoAction(Flow flow);
    }
}
