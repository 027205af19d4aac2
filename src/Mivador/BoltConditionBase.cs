/*
 * Base for boolean condition nodes: subclasses implement CheckIsTrue, and Definition exposes it as
 * an IsTrue output that is evaluated again each time a connected node reads it.
 */
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador {
    [TypeIcon(typeof(bool))]
    public abstract class BoltConditionBase : BoltCustomUnitBase {
        protected abstract bool CheckIsTrue(Flow flow);

        [DoNotSerialize]
        [PortLabel("IsTrue")]
        public ValueOutput IsTrue { get; private set; }

        protected override void Definition() {
            IsTrue = ValueOutput<bool>("IsTrue", (flow) => CheckIsTrue(flow));
        }
    }
}
