// Stand-in for Unity Visual Scripting: units (graph nodes) and the helpers their Definition() uses.
using System;
using System.Collections;

namespace Unity.VisualScripting
{
    public interface IUnit { }

    public interface IBranchUnit : IUnit { }

    /// <summary>
    /// A node of a graph. Definition() declares its ports; Define() runs it. An input reads the
    /// graph's own object only where Definition() asks for it with ValueInput.NullMeansSelf(); the
    /// [NullMeansSelf] attribute on a port property is not read at run time.
    /// </summary>
    public abstract class Unit : IUnit
    {
        public void Define()
        {
            Definition();
        }

        protected abstract void Definition();

        protected ControlInput ControlInput(string key, Func<Flow, ControlOutput> action)
        {
            return new ControlInput(this, key, action, null);
        }

        protected ControlInput ControlInputCoroutine(string key, Func<Flow, ControlOutput> action, Func<Flow, IEnumerator> coroutineAction)
        {
            return new ControlInput(this, key, action, coroutineAction);
        }

        protected ControlOutput ControlOutput(string key)
        {
            return new ControlOutput(this, key);
        }

        protected ValueInput ValueInput<T>(string key)
        {
            return new ValueInput(this, key, typeof(T));
        }

        protected ValueInput ValueInput<T>(string key, T @default)
        {
            var port = new ValueInput(this, key, typeof(T));
            port.SetDefaultValue(@default);
            return port;
        }

        protected ValueOutput ValueOutput(Type type, string key)
        {
            return new ValueOutput(this, key, null);
        }

        protected ValueOutput ValueOutput<T>(string key)
        {
            return new ValueOutput(this, key, null);
        }

        protected ValueOutput ValueOutput<T>(string key, Func<Flow, T> getValue)
        {
            return new ValueOutput(this, key, flow => getValue(flow));
        }

        /// <summary>Declares that entering the input may leave by the output; only the editor draws it.</summary>
        protected void Succession(ControlInput source, ControlOutput destination) { }

        public override string ToString() => GetType().Name;
    }

    // The types below are named only as node icons in [TypeIcon(typeof(...))].
    public sealed class Timer { }

    public sealed class Sequence { }

    public sealed class And { }

    public sealed class Or { }
}
