/*
 * An event unit that starts its graph when the same GameObject's BoltFunctionTriggerBase calls a
 * handler registered with the false flag. The handler is created in StartListening and kept in
 * per-graph Data, so StopListening can unregister that same delegate. When the handler fires, Run
 * records debug timing and executes the trigger port directly or as a coroutine.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("Events/逻辑组件")]
    [UnitTitle("On Trigger")]
    public class BoltTriggerByFunc : EventUnit<EmptyEventArgs>
    {
        #region Type

        /// <summary>
        /// Storing the handler here is what lets unregistering match the delegate instance that was
        /// registered.
        /// </summary>
        public new class Data : EventUnit<EmptyEventArgs>.Data
        {
            public System.Action Handler;
            public GraphReference Reference;
        }
        #endregion


        /// <summary>
        /// False turns off event-bus registration in the base class, so this unit reacts only to
        /// calls from the trigger component.
        /// </summary>
        protected override bool register => false;

        public override void StartListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            // Skipping registration when already listening prevents the handler from being added
            // twice to the component.
            if (data.isListening) return;
            var selfGo = stack.self;
            var graph = stack.ToReference();

            // If the GameObject is inactive or destroyed when the handler fires, no flow starts.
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
                // The false flag puts this handler on the component's non-resume side. On Resume
                // registers the same way with true.
                triggerScript.Register(data.Handler, false);
            }

            data.isListening = true;
        }

        public override void StopListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            var selfGo = stack.self;
            if (!data.isListening) return;
            // The flag is cleared before unregistering, so a second StopListening call does
            // nothing.
            base.StopListening(stack);
            data.isListening = false;

            var triggerScript = selfGo.GetComponent<BoltFunctionTriggerBase>();
            if (triggerScript != null) triggerScript.UnRegister(data.Handler, false);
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

            // Coroutine runs are added to this graph instance's activeCoroutines, so the base unit
            // can track them.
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
