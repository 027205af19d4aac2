/*
 * Event node that fires on the Update hook once accumulated frame time reaches the Interval input.
 * StartListening creates one InternalTimer per graph stack and captures it in the handler it
 * registers on the event bus, so each instance keeps its own count. Each frame TriggerInterval
 * adds scaled or unscaled delta time, resets the count to zero once it reaches the interval, and
 * then triggers the graph.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador {
    [UnitCategory("Events/自定义")]
    [UnitTitle("自定义定时器")]
    [UnitSubtitle(" ")]
    [TypeIcon(typeof(Timer))]
    public class BoltCustomTimer : MachineEventUnit<EmptyEventArgs> {
        [Inspectable] [UnitHeaderInspectable("真实时间")] [Serialize]
        public bool RealTime { get; set; } = false;

        [Inspectable] [UnitHeaderInspectable("立刻触发")] [Serialize]
        public bool TriggerAtOnce { get; set; } = false;

        [DoNotSerialize]
        [PortLabel("定时器间隔( <= 0 ，表示每一帧均触发 )")]
        public ValueInput Interval;

        public class InternalTimer {
            public float Timer;
        }

        public override void StartListening(GraphStack stack) {
            var data = stack.GetElementData<Data>(this);
            if (data.isListening) {
                return;
            }

            var t = new InternalTimer();
            // Starting at infinity makes the first Update fire at once, because infinity is never
            // below any interval.
            t.Timer = TriggerAtOnce? Mathf.Infinity : 0;
            if (register) {
                var reference = stack.ToReference();
                var hook = GetHook(reference);
                Action<EmptyEventArgs> handler = (args) => { TriggerInterval(reference, args, t); };
                EventBus.Register<EmptyEventArgs>(hook, handler);
                data.hook = hook;
                data.handler = handler;
            }

            data.isListening = true;
        }

        protected override string hookName => "Update";

        protected override void Definition() {
            base.Definition();

            Interval = ValueInput<float>("Interval", 0);
        }

        protected void TriggerInterval(
            GraphReference reference, 
            EmptyEventArgs args,
            InternalTimer t) {
            //Calculate new timer
            using (var flow = Flow.New(reference)) {
                var interval = flow.GetValue<float>(Interval);
                t.Timer += RealTime? Time.unscaledDeltaTime : Time.deltaTime;
                // An interval of 0 or less fires every frame, because the count is never below it.
                // With an interval of 0.5 at 60 fps, the node fires about every 30 frames.
                if (t.Timer < interval) {
                    return;
                }

                t.Timer = 0;
            }

            Trigger(reference, args);
        }
    }
}
