/*
 * Base for nodes with a single typed Output, which the subclass's GetOutput computes each time the
 * port is read.
 */
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador {
    public abstract class BoltGetValueBase<T> : BoltCustomUnitBase {
        protected abstract T GetOutput(Flow flow);

        public ValueOutput Output { get; private set; }

        protected override void Definition() {
            Output = ValueOutput<T>("Output", (flow) => GetOutput(flow));
        }
    }
}
