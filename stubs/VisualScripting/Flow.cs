// Stand-in for Unity Visual Scripting: a flow, one run of control through a graph.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.VisualScripting
{
    /// <summary>
    /// Runs control from a port: each input's action gives the output to follow next. Values are
    /// pulled on demand from connected outputs. In coroutine mode the run goes on across frames on
    /// the graph's machine; a coroutine action may yield an output, which runs that branch before
    /// the action resumes, and whatever else it yields goes to the engine's coroutine scheduler.
    /// </summary>
    public sealed class Flow : IDisposable
    {
        private readonly Dictionary<ValueOutput, object> _locals = new Dictionary<ValueOutput, object>();
        private ICollection<Flow> _registry;
        private Coroutine _coroutine;

        private Flow(GraphReference reference)
        {
            stack = new GraphStack(reference);
        }

        public static Flow New(GraphReference reference) => new Flow(reference);

        public GraphStack stack { get; }
        public bool isCoroutine { get; private set; }

        /// <summary>Debug timestamps are for the editor, which does not run here.</summary>
        public bool enableDebug => false;

        #region Control

        public void Run(ControlInput port)
        {
            try { Follow(port); }
            finally { Dispose(); }
        }

        public void Run(ControlOutput port)
        {
            try { Follow(port?.connection); }
            finally { Dispose(); }
        }

        internal void Follow(ControlInput input)
        {
            while (input != null)
                input = input.action(this)?.connection;
        }

        public void StartCoroutine(ControlInput port, ICollection<Flow> registry = null) => Begin(Enter(port), registry);

        public void StartCoroutine(ControlOutput port, ICollection<Flow> registry = null) => Begin(Enter(port?.connection), registry);

        private void Begin(IEnumerator routine, ICollection<Flow> registry)
        {
            isCoroutine = true;
            _registry = registry;
            registry?.Add(this);
            _coroutine = stack.machine.StartCoroutine(Guard(routine));
        }

        /// <summary>Stops a coroutine run started by this flow.</summary>
        internal void StopCoroutine()
        {
            if (_coroutine != null && stack.machine != null) stack.machine.StopCoroutine(_coroutine);
            Dispose();
        }

        private IEnumerator Guard(IEnumerator routine)
        {
            try
            {
                while (routine.MoveNext()) yield return routine.Current;
            }
            finally
            {
                Dispose();
            }
        }

        private IEnumerator Enter(ControlInput input)
        {
            if (input == null) yield break;
            if (input.coroutineAction == null)
            {
                var next = Enter(input.action(this)?.connection);
                while (next.MoveNext()) yield return next.Current;
                yield break;
            }
            var instructions = input.coroutineAction(this);
            while (instructions.MoveNext())
            {
                if (instructions.Current is ControlOutput output)
                {
                    var branch = Enter(output.connection);
                    while (branch.MoveNext()) yield return branch.Current;
                }
                else yield return instructions.Current;
            }
        }

        #endregion

        #region Values

        public void SetValue(ValueOutput output, object value) => _locals[output] = value;

        public object GetValue(ValueInput input) => GetValue(input, input.type);

        public T GetValue<T>(ValueInput input) => (T)GetValue(input, typeof(T));

        public bool TryGetDefaultValue(ValueInput input, out object defaultValue)
        {
            defaultValue = null;
            if (!input.hasDefaultValue) return false;
            defaultValue = input.defaultValue;
            if (input.nullMeansSelf && defaultValue == null) defaultValue = stack.self;
            return true;
        }

        private object GetValue(ValueInput input, Type type)
        {
            object value;
            var source = input.connection;
            if (source == null)
            {
                if (!TryGetDefaultValue(input, out value))
                    throw new InvalidOperationException($"{input} is not connected and has no default value.");
            }
            else if (!_locals.TryGetValue(source, out value))
            {
                if (source.getValue == null)
                    throw new InvalidOperationException($"{source} has no value yet in this flow.");
                value = source.getValue(this);
            }
            return Convert(value, type);
        }

        /// <summary>Hands a value to a port of another type: a component for an object, numbers between number types.</summary>
        private static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
            {
                if (value is GameObject go) return go.GetComponent(type);
                if (value is Component c) return c.GetComponent(type);
            }
            if (type == typeof(GameObject) && value is Component component) return component.gameObject;
            if (type.IsPrimitive && value.GetType().IsPrimitive) return System.Convert.ChangeType(value, type);
            return value;
        }

        #endregion

        public void Dispose()
        {
            _locals.Clear();
            _registry?.Remove(this);
            _registry = null;
        }
    }
}
