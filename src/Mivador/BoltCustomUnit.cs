/*
 * Base for action nodes with an optional Enter port that accepts coroutines. Plain flows call
 * DoAction and leave through Exit, while coroutine flows yield each step of CoDoAction and then
 * yield Exit. When HasControlPort is false, neither port exists and only the ports from
 * CustomDefinition are defined.
 */
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    public abstract class BoltCustomUnit : BoltCustomUnitBase {
        [UnitHeaderInspectable("has control port ?"), Inspectable]
        public bool HasControlPort { get; set; } = true;

        [DoNotSerialize]
        [PortLabelHidden]
        public ControlInput Enter { get; private set; }

        [DoNotSerialize]
        [PortLabelHidden]
        public ControlOutput Exit { get; private set; }

        protected override void Definition() {
            if (HasControlPort) {
                Enter = ControlInputCoroutine(nameof(Enter), _DoAction, _CoDoAction);
                Exit = ControlOutput(nameof(Exit));

                Succession(Enter, Exit);
            }

            CustomDefinition();
        }

        protected abstract void CustomDefinition();

        private IEnumerator _CoDoAction(Flow flow) {
            var node = this.CoDoAction(flow);
            // A null enumerator ends the coroutine without yielding Exit, so nothing connected to
            // Exit runs.
            if (node is null)
                yield break;
            // The subclass's steps are forwarded one by one, so Exit is reached only after its
            // enumerator finishes.
            while (node.MoveNext())
                yield return node.Current;
            yield return Exit;
        }

        private ControlOutput _DoAction(Flow flow) {
            this.DoAction(flow);
            return Exit;
        }

        protected abstract IEnumerator CoDoAction(Flow flow);
        protected abstract void DoAction(Flow flow);
    }
}
