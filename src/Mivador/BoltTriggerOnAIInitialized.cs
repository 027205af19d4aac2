/*
 * An event unit that runs its graph when the MapEditAIUnit on the same GameObject calls a handler
 * registered with the false flag, as the unit's title says, once AI initialization has finished.
 * StartListening creates the handler, keeps it in per-graph Data and registers it. StopListening
 * unregisters the same delegate. Run records debug timing and executes the trigger port either
 * directly or as a coroutine.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("Events/AI")]
    [UnitTitle("AI Unit 初始化完毕")]
    public class BoltTriggerOnAIInitialized : EventUnit<EmptyEventArgs>
    {
        #region Type

        /// <summary>
        /// The stored handler is needed to unregister the exact delegate instance later.
        /// </summary>
        public new class Data : EventUnit<EmptyEventArgs>.Data
        {
            public System.Action Handler;
            public GraphReference Reference;
        }
        #endregion


        /// <summary>
        /// With register false, the base class does not hook into the event bus, so the
        /// MapEditAIUnit is the only source of events.
        /// </summary>
        protected override bool register => false;

        public override void StartListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            // The guard keeps repeated StartListening calls from registering another handler.
            if (data.isListening) return;
            var selfGo = stack.self;
            var graph = stack.ToReference();

            // The flow starts only while the captured GameObject is active in the hierarchy.
            data.Handler = () =>
            {
                 if (selfGo?.activeInHierarchy == true)
                  {
                      var graphStack = Flow.New(graph);
                      Run(graphStack);
                  }
            };
            data.Reference = graph;

            var unit = selfGo.GetComponent<MapEditAIUnit>();
            // If the object has no MapEditAIUnit, nothing is registered, yet the unit is still
            // marked as listening.
            if (unit != null)
            {
                unit.Register(data.Handler, false);
            }

            data.isListening = true;
        }

        public override void StopListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            var selfGo = stack.self;
            if (!data.isListening) return;
            base.StopListening(stack);
            // The listening flag is cleared before unregistering, so calling StopListening again
            // does nothing.
            data.isListening = false;

            var unit = selfGo.GetComponent<MapEditAIUnit>();
            if (unit != null) unit.UnRegister(data.Handler, false);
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
