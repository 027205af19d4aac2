// Stand-in for Unity Visual Scripting: event units, the event bus and custom events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Unity.VisualScripting
{
    public struct EmptyEventArgs { }

    /// <summary>Names an event and what raised it (a machine or a GameObject).</summary>
    public readonly struct EventHook : IEquatable<EventHook>
    {
        public EventHook(string name, object target = null)
        {
            this.name = name;
            this.target = target;
        }

        public string name { get; }
        public object target { get; }

        public bool Equals(EventHook other) => name == other.name && Equals(target, other.target);
        public override bool Equals(object obj) => obj is EventHook other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(name, target);
    }

    /// <summary>Hands an event to every handler registered on its hook, in the order they registered.</summary>
    public static class EventBus
    {
        private static readonly Dictionary<EventHook, List<Delegate>> _handlers = new Dictionary<EventHook, List<Delegate>>();

        public static void Register<TArgs>(EventHook hook, Action<TArgs> handler)
        {
            if (!_handlers.TryGetValue(hook, out var list)) _handlers[hook] = list = new List<Delegate>();
            list.Add(handler);
        }

        public static void Unregister(EventHook hook, Delegate handler)
        {
            if (handler != null && _handlers.TryGetValue(hook, out var list) && list.Remove(handler) && list.Count == 0)
                _handlers.Remove(hook);
        }

        public static void Trigger<TArgs>(EventHook hook, TArgs args)
        {
            if (!_handlers.TryGetValue(hook, out var list)) return;
            foreach (var handler in list.ToArray())
                if (handler is Action<TArgs> action) action(args);
        }
    }

    internal interface IEventUnit
    {
        void StartListening(GraphStack stack);
        void StopListening(GraphStack stack);
    }

    /// <summary>
    /// A unit that starts flows from its trigger output when its event comes. While listening, and
    /// where register is true, it takes the event from the bus on GetHook's hook.
    /// </summary>
    public abstract class EventUnit<TArgs> : Unit, IEventUnit, IGraphElementWithData
    {
        public class Data : IGraphElementData
        {
            public EventHook hook;
            public Delegate handler;
            public bool isListening;
            public HashSet<Flow> activeCoroutines = new HashSet<Flow>();
        }

        /// <summary>Runs the triggered flows as coroutines.</summary>
        [Serialize, Inspectable, UnitHeaderInspectable("Coroutine")]
        public bool coroutine { get; set; }

        [DoNotSerialize]
        public ControlOutput trigger { get; private set; }

        protected abstract bool register { get; }

        public virtual IGraphElementData CreateData() => new Data();

        public virtual EventHook GetHook(GraphReference reference)
        {
            throw new InvalidOperationException($"{this} registers on the event bus but names no hook.");
        }

        protected override void Definition()
        {
            trigger = ControlOutput(nameof(trigger));
        }

        public virtual void StartListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            if (data.isListening) return;
            if (register)
            {
                var reference = stack.ToReference();
                var hook = GetHook(reference);
                Action<TArgs> handler = args => Trigger(reference, args);
                EventBus.Register(hook, handler);
                data.hook = hook;
                data.handler = handler;
            }
            data.isListening = true;
        }

        public virtual void StopListening(GraphStack stack)
        {
            var data = stack.GetElementData<Data>(this);
            if (!data.isListening) return;
            foreach (var flow in data.activeCoroutines.ToArray()) flow.StopCoroutine();
            data.activeCoroutines.Clear();
            if (register)
            {
                EventBus.Unregister(data.hook, data.handler);
                data.handler = null;
            }
            data.isListening = false;
        }

        public void Trigger(GraphReference reference, TArgs args)
        {
            var flow = Flow.New(reference);
            if (!ShouldTrigger(flow, args))
            {
                flow.Dispose();
                return;
            }
            if (coroutine) flow.StartCoroutine(trigger, flow.stack.GetElementData<Data>(this).activeCoroutines);
            else flow.Run(trigger);
        }

        protected virtual bool ShouldTrigger(Flow flow, TArgs args) => true;
    }

    /// <summary>An event raised by the graph's own machine, such as "Update" each frame.</summary>
    public abstract class MachineEventUnit<TArgs> : EventUnit<TArgs>
    {
        protected override bool register => true;

        protected abstract string hookName { get; }

        public override EventHook GetHook(GraphReference reference) => new EventHook(hookName, reference.machine);
    }

    /// <summary>The event's name; the values sent with it are read by no graph here, so they are not carried.</summary>
    public readonly struct CustomEventArgs
    {
        public CustomEventArgs(string name)
        {
            this.name = name;
        }

        public string name { get; }
    }

    /// <summary>Fires when CustomEvent.Trigger names this event (case aside) on the graph's GameObject.</summary>
    public sealed class CustomEvent : EventUnit<CustomEventArgs>
    {
        [DoNotSerialize]
        public ValueInput name { get; private set; }

        protected override bool register => true;

        public override EventHook GetHook(GraphReference reference) => new EventHook(nameof(CustomEvent), reference.self);

        protected override void Definition()
        {
            base.Definition();
            name = ValueInput(nameof(name), string.Empty);
        }

        protected override bool ShouldTrigger(Flow flow, CustomEventArgs args)
        {
            return string.Equals(args.name?.Trim(), flow.GetValue<string>(name)?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static void Trigger(GameObject target, string name, params object[] args)
        {
            EventBus.Trigger(new EventHook(nameof(CustomEvent), target), new CustomEventArgs(name));
        }
    }
}
