// Stand-in for Unity Visual Scripting: object variables (a GameObject's named values, which a copy made by
// Instantiate has too, as Unity serializes them with the object) and the units that set and get them.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Unity.VisualScripting
{
    /// <summary>The variables of the GameObject it is on.</summary>
    public sealed class Variables : MonoBehaviour
    {
        public VariableDeclarations declarations = new VariableDeclarations();

        public static VariableDeclarations Object(GameObject go)
        {
            var variables = go.GetComponent<Variables>();
            if (variables == null) variables = go.AddComponent<Variables>();
            return variables.declarations;
        }
    }

    /// <summary>Named values, each kept as its type and JSON text, as Unity's serializer keeps them.</summary>
    [Serializable]
    public sealed class VariableDeclarations
    {
        [SerializeField] private List<string> _names = new List<string>();
        [SerializeField] private List<string> _types = new List<string>();
        [SerializeField] private List<string> _json = new List<string>();

        public void Set(string variable, object value)
        {
            var i = _names.IndexOf(variable);
            if (i < 0)
            {
                _names.Add(variable);
                _types.Add(null);
                _json.Add(null);
                i = _names.Count - 1;
            }
            _types[i] = value?.GetType().AssemblyQualifiedName;
            _json[i] = JsonConvert.SerializeObject(value);
        }

        public object Get(string variable)
        {
            var i = _names.IndexOf(variable);
            if (i < 0) throw new InvalidOperationException($"Variable not found: '{variable}'.");
            return _types[i] == null ? null : JsonConvert.DeserializeObject(_json[i], Type.GetType(_types[i]));
        }
    }

    /// <summary>Sets an object variable of a GameObject (left unset, the graph's own) and leaves by assigned.</summary>
    public sealed class SetVariable : Unit
    {
        [DoNotSerialize] public ControlInput assign { get; private set; }
        [DoNotSerialize] public ControlOutput assigned { get; private set; }
        [DoNotSerialize] public ValueInput name { get; private set; }
        [DoNotSerialize] public ValueInput @object { get; private set; }
        [DoNotSerialize] public ValueInput input { get; private set; }

        protected override void Definition()
        {
            assign = ControlInput(nameof(assign), flow =>
            {
                Variables.Object(flow.GetValue<GameObject>(@object)).Set(flow.GetValue<string>(name), flow.GetValue<object>(input));
                return assigned;
            });
            assigned = ControlOutput(nameof(assigned));
            name = ValueInput(nameof(name), string.Empty);
            @object = ValueInput<GameObject>(nameof(@object), null).NullMeansSelf();
            input = ValueInput<object>(nameof(input));
        }
    }

    /// <summary>Gives an object variable of a GameObject (left unset, the graph's own).</summary>
    public sealed class GetVariable : Unit
    {
        [DoNotSerialize] public ValueInput name { get; private set; }
        [DoNotSerialize] public ValueInput @object { get; private set; }
        [DoNotSerialize] public ValueOutput value { get; private set; }

        protected override void Definition()
        {
            name = ValueInput(nameof(name), string.Empty);
            @object = ValueInput<GameObject>(nameof(@object), null).NullMeansSelf();
            value = ValueOutput(nameof(value), flow => Variables.Object(flow.GetValue<GameObject>(@object)).Get(flow.GetValue<string>(name)));
        }
    }
}
