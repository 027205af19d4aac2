/*
 * An event unit that starts its graph when the same GameObject's BoltFunctionTriggerBase calls a
 * stored handler registered with the true flag. StartListening builds that handler, stores it in
 * the per-graph Data, and registers it. StopListening unregisters the same stored delegate. Run
 * then executes the trigger port either directly or as a coroutine.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("Events/逻辑组件")]
    [UnitTitle("On Resume")]
    public class BoltResumeByFunc : EventUnit<EmptyEventArgs>
    {
        #region Type

        /// <summary>
        /// Holds the handler delegate, so StopListening can unregister the exact instance that was
        /// registered.
        /// </summary>
        public new class Data : EventUnit<EmptyEventArgs>.Data
        {
            public System.Action Handler;
            public GraphReference Reference;
        }
        #endregion


        /// <summary>
        /// Returning false keeps the base class from subscribing to the event bus, so firing
        /// depends only on the trigger component.
        /// </summary>
        protected override bool register => false;

        public override void StartListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            // The early return keeps repeated StartListening calls from registering the handler a
            // second time.
            if (data.isListening) return;
            var selfGo = stack.self;
            var graph = stack.ToReference();

            // The handler captures the GameObject and a graph reference, and starts a new flow
            // only while the object is active in the hierarchy.
            data.Handler = () =>
            {
                 if (selfGo?.activeInHierarchy == true)
                  {
                      var graphStack = Flow.New(graph);
                      Run(graphStack);
                  }
            };
            data.Reference = graph;

            var triggerScript = selfGo.GetComponent<BoltFunctionTriggerBase>();
            if (triggerScript != null)
            {
                // The true flag separates this registration from the On Trigger unit, which passes
                // false to the same component.
                triggerScript.Register(data.Handler, true);
            }

            data.isListening = true;
        }

        public override void StopListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            var selfGo = stack.self;
            if (!data.isListening) return;
            // isListening is set to false before unregistering, so a repeated call returns early.
            base.StopListening(stack);
            data.isListening = false;

            var triggerScript = selfGo.GetComponent<BoltFunctionTriggerBase>();
            if (triggerScript != null) triggerScript.UnRegister(data.Handler, true);
        }

        public override IGraphElementData CreateData()
        {
            return new Data();
        }

        protected override void Definition()
        {
            base.Definition();
        }

        private void Run(Flow flow)
        {
            if (flow.enableDebug)
            {
                var debugData = flow.stack.GetElementDebugData<IUnitDebugData>(this);
                debugData.lastInvokeFrame = EditorTimeBinding.frame;
                debugData.lastInvokeTime = EditorTimeBinding.time;
            }

            // In coroutine mode the run is tracked in the element data's activeCoroutines, so it
            // belongs to this graph instance.
            if (coroutine)
            {
                flow.StartCoroutine(trigger, flow.stack.GetElementData<Data>(this).activeCoroutines);
            }
            else
            {
                flow.Run(trigger);
            }
        }
    }
}
