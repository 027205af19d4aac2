/*
 * Event node that runs its graph when a message with its MsgID is sent through the shared
 * MessageCenter. StartListening registers a handler for the configured MsgID. It stores the id,
 * handler and reference in per-stack Data so that StopListening can unregister exactly what was
 * added. The handler saves the two message arguments, which WParam and LParam return, and then
 * runs the trigger port. Comments and the two parameter comments are editor text that the node's
 * logic never reads.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    [UnitCategory("Events/自定义")]
    [UnitTitle("MessageRecv")]
    public partial class BoltMessageRecv : EventUnit<BoltMessageRecv.DumpArgs> {
        [InspectorTextArea, Inspectable, Serialize]
        public string Comments { get; set; } = "Input Comments Here";

        [Inspectable, UnitHeaderInspectable, Serialize]
        public string MsgID { get; set; } = "Input MsgID Here";

        public ValueOutput WParam;
        public ValueOutput LParam;
        [InspectorTextArea, Inspectable, Serialize]
        public string WParamComment { get; set; } = "What does WParam mean?";
        [InspectorTextArea, Inspectable, Serialize]
        public string LParamComment { get; set; } = "What does LParam mean?";   

        protected object _w;
        protected object _l;

        public override void StartListening(GraphStack stack) {
            var data = stack.GetElementData<Data>(this);
            if (data.isListening) {
                return;
            }

            var selfGo = stack.self;
            var reference = stack.ToReference();
            Action<object, object> handler = (w, l) => {
                // Messages that arrive while the owning GameObject is inactive in the hierarchy,
                // or while the stack has no GameObject, are ignored.
                if (!(selfGo?.activeInHierarchy ?? false)) {
                    return;
                }
                var flow = Flow.New(reference);
                // The arguments are kept on the unit itself rather than in per-stack Data, and
                // WParam and LParam read them back when the triggered flow asks for them.
                _w = w;
                _l = l;
                Run(flow);
            };

            // MsgID is copied into Data so that unregistering uses the id that was registered,
            // even if the property changes later.
            data.MsgID = MsgID;
            data.Hanlder = handler;
            data.Reference = reference;
            Share<MessageCenter>.shared.Register(MsgID, handler);
            data.isListening = true;
        }

        public override void StopListening(GraphStack stack) {
            Data data = stack.GetElementData<Data>(this);
            if (!data.isListening) {
                return;
            }
            base.StopListening(stack);
            Share<MessageCenter>.shared.UnRegister(data.MsgID, data.Hanlder);
            data.isListening = false;
        }

        public override IGraphElementData CreateData() {
            return new Data();
        }

        protected override bool register => false;

        public class DumpArgs { }

        public new class Data : EventUnit<DumpArgs>.Data {
            public string MsgID;
            public Action<object, object> Hanlder;
            public GraphReference Reference;
        }

        protected override void Definition() {
            base.Definition();

            WParam = ValueOutput<object>("WParam", (flow) => _w);
            LParam = ValueOutput<object>("LParam", (flow) => _l);
        }

        private void Run(Flow flow) {
            if (flow.enableDebug) {
                var debugData = flow.stack.GetElementDebugData<IUnitDebugData>(this);
                debugData.lastInvokeFrame = EditorTimeBinding.frame;
                debugData.lastInvokeTime = EditorTimeBinding.time;
            }

            // Coroutine runs are tracked in this stack's activeCoroutines; otherwise the trigger
            // runs synchronously on the new flow.
            if(base.coroutine) {
                flow.StartCoroutine(base.trigger, flow.stack.GetElementData<Data>(this).activeCoroutines);
            } 
            else {
                flow.Run(base.trigger);
            }
        }
    }
}
