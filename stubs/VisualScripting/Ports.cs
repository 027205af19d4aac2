// Stand-in for Unity Visual Scripting: the ports of a unit and their connections.
using System;
using System.Collections;
using UnityEngine;

namespace Unity.VisualScripting
{
    public abstract class UnitPort
    {
        protected UnitPort(Unit unit, string key)
        {
            this.unit = unit;
            this.key = key;
        }

        public Unit unit { get; }
        public string key { get; }

        public override string ToString() => unit + "." + key;
    }

    /// <summary>Where control enters a unit: its action returns the output to follow (or null to stop).</summary>
    public sealed class ControlInput : UnitPort
    {
        internal ControlInput(Unit unit, string key, Func<Flow, ControlOutput> action, Func<Flow, IEnumerator> coroutineAction) : base(unit, key)
        {
            this.action = action;
            this.coroutineAction = coroutineAction;
        }

        internal Func<Flow, ControlOutput> action { get; }
        internal Func<Flow, IEnumerator> coroutineAction { get; }
    }

    /// <summary>Where control leaves a unit; it leads to at most one input.</summary>
    public sealed class ControlOutput : UnitPort
    {
        internal ControlOutput(Unit unit, string key) : base(unit, key) { }

        public ControlInput connection { get; private set; }

        public void ConnectToValid(ControlInput destination) => connection = destination;
    }

    /// <summary>A value a unit reads: from the output connected to it, else its default value.</summary>
    public sealed class ValueInput : UnitPort
    {
        internal ValueInput(Unit unit, string key, Type type) : base(unit, key) { this.type = type; }

        public Type type { get; }

        /// <summary>The output this input reads from, or null.</summary>
        public ValueOutput connection { get; internal set; }

        internal bool hasDefaultValue { get; private set; }
        internal object defaultValue { get; private set; }
        internal bool nullMeansSelf { get; private set; }

        internal void SetDefaultValue(object value)
        {
            defaultValue = value;
            hasDefaultValue = true;
        }

        /// <summary>Left at a null default, the input reads the graph's own object (or its component).</summary>
        public ValueInput NullMeansSelf()
        {
            if (typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
                nullMeansSelf = true;
            return this;
        }
    }

    /// <summary>A value a unit gives: computed on each read, or set by the unit's action with Flow.SetValue.</summary>
    public sealed class ValueOutput : UnitPort
    {
        internal ValueOutput(Unit unit, string key, Func<Flow, object> getValue) : base(unit, key)
        {
            this.getValue = getValue;
        }

        internal Func<Flow, object> getValue { get; }

        public void ConnectToValid(ValueInput destination) => destination.connection = this;
    }
}
