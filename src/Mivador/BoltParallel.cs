/*
 * Control node with a configurable number of outputs, named O1 to On. When entered, it starts each
 * output on its own new flow for the same graph stack. Outputs launch in list order. In a
 * coroutine flow each one starts as a separate coroutine; otherwise each runs to completion before
 * the next begins.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    [UnitTitle("Parallel")]
    [TypeIcon(typeof(Sequence))]
    public class BoltParallel : BoltCustomUnitBase {
        [Inspectable, SerializeField, UnitHeaderInspectable("Branches")]
        [InspectorLabel("Branches")]
        public int OutputCount { get; set; }

        [DoNotSerialize, PortLabelHidden]
        public ControlInput Enter { get; private set; }

        [DoNotSerialize]
        public ReadOnlyCollection<ControlOutput> multiOutputs { get; private set; }

        protected override void Definition() {
            Enter = ControlInput(nameof(Enter), DoAction);

            var outputs = new List<ControlOutput>();
            // An OutputCount of zero or less creates no outputs, so entering the node does
            // nothing.
            for (var i = 0; i < OutputCount; i++) {
                var exit = ControlOutput("O" + (i + 1));
                outputs.Add(exit);
                Succession(Enter, exit);
            }
            multiOutputs = outputs.AsReadOnly();
        }

        private ControlOutput DoAction(Flow flow) {
            if (flow.isCoroutine) {
                foreach (var e in multiOutputs) {
                    Flow.New(flow.stack.AsReference()).StartCoroutine(e);
                }
            } else {
                foreach (var e in multiOutputs) {
                    Flow.New(flow.stack.AsReference()).Run(e);
                }
            }
            
            // Returning null ends the entering flow here, because every branch has already been
            // started on its own flow.
            return null;
        }
    }
}
