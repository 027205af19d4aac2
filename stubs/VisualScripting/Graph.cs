// Stand-in for Unity Visual Scripting: a graph of units (ScriptGraphAsset) run on a GameObject by a
// ScriptMachine, its per-instance data (GraphReference/GraphStack) and the editor's debug records.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.VisualScripting
{
    public interface IGraphElementData { }

    /// <summary>A graph element that keeps its own data for each graph instance.</summary>
    public interface IGraphElementWithData
    {
        IGraphElementData CreateData();
    }

    public interface IUnitDebugData
    {
        int lastInvokeFrame { get; set; }
        float lastInvokeTime { get; set; }
    }

    public static class EditorTimeBinding
    {
        public static int frame => Time.frameCount;
        public static float time => Time.time;
    }

    /// <summary>One instance of a graph: the machine that runs it, and the data its elements keep there.</summary>
    public sealed class GraphReference
    {
        private readonly Dictionary<object, IGraphElementData> _data = new Dictionary<object, IGraphElementData>();
        private readonly Dictionary<object, IUnitDebugData> _debugData = new Dictionary<object, IUnitDebugData>();

        internal GraphReference(ScriptMachine machine) { this.machine = machine; }

        public ScriptMachine machine { get; }
        public GameObject self => machine != null ? machine.gameObject : null;

        internal T GetElementData<T>(IGraphElementWithData element) where T : IGraphElementData
        {
            if (!_data.TryGetValue(element, out var data)) _data[element] = data = element.CreateData();
            return (T)data;
        }

        internal T GetElementDebugData<T>(IUnit element) where T : IUnitDebugData
        {
            if (!_debugData.TryGetValue(element, out var data)) _debugData[element] = data = new UnitDebugData();
            return (T)data;
        }

        private sealed class UnitDebugData : IUnitDebugData
        {
            public int lastInvokeFrame { get; set; }
            public float lastInvokeTime { get; set; }
        }
    }

    /// <summary>Where a flow or listener stands: the graph instance it works in.</summary>
    public sealed class GraphStack
    {
        private readonly GraphReference _reference;

        internal GraphStack(GraphReference reference) { _reference = reference; }

        public GameObject self => _reference.self;
        public ScriptMachine machine => _reference.machine;

        public GraphReference AsReference() => _reference;
        public GraphReference ToReference() => _reference;

        public T GetElementData<T>(IGraphElementWithData element) where T : IGraphElementData => _reference.GetElementData<T>(element);
        public T GetElementDebugData<T>(IUnit element) where T : IUnitDebugData => _reference.GetElementDebugData<T>(element);
    }

    /// <summary>
    /// Holds a graph of units on a GameObject. AddUnit defines a unit's ports; connect them with
    /// ControlOutput/ValueOutput.ConnectToValid, and start a flow with Flow.New(machine.reference).
    /// While enabled, its event units listen, and each frame it raises the "Update" event.
    /// </summary>
    public sealed class ScriptMachine : MonoBehaviour
    {
        // The graph, an asset the machine refers to: a copy of the machine made by Instantiate runs the same units.
        private ScriptGraphAsset _graph;
        private GraphReference _reference;
        [System.NonSerialized] private bool _listening;

        private List<Unit> _units => (_graph != null ? _graph : _graph = ScriptableObject.CreateInstance<ScriptGraphAsset>()).units;

        public GraphReference reference => _reference != null && _reference.machine == this ? _reference : (_reference = new GraphReference(this));

        public T AddUnit<T>(T unit) where T : Unit
        {
            unit.Define();
            _units.Add(unit);
            if (_listening && unit is IEventUnit e) e.StartListening(new GraphStack(reference));
            return unit;
        }

        private void OnEnable()
        {
            _listening = true;
            foreach (var unit in _units.ToArray())
                if (unit is IEventUnit e) e.StartListening(new GraphStack(reference));
        }

        private void OnDisable()
        {
            foreach (var unit in _units.ToArray())
                if (unit is IEventUnit e) e.StopListening(new GraphStack(reference));
            _listening = false;
        }

        private void Update()
        {
            EventBus.Trigger(new EventHook("Update", this), new EmptyEventArgs());
        }
    }

    /// <summary>The units of a graph, kept apart from the machines that run it.</summary>
    internal sealed class ScriptGraphAsset : ScriptableObject
    {
        internal readonly List<Unit> units = new List<Unit>();
    }
}
