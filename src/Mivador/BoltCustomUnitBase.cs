/*
 * Shared base for the custom nodes. It provides an EndAction helper that leaves through an output
 * in either flow mode, and a lookup of the GameObject that owns the graph stack.
 */
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador {
    public abstract class BoltCustomUnitBase : Unity.VisualScripting.Unit {
        protected virtual ControlOutput EndAction(Flow flow, ControlOutput exit) {
            if (flow.isCoroutine) {
                Flow.New(flow.stack.AsReference()).StartCoroutine(exit);
                return null;
            }
            return exit;
        }

        protected GameObject gameObject(Flow flow) {
            return flow?.stack?.self;
        }
    }
}
