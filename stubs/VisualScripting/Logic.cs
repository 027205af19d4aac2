// Stand-in for Unity Visual Scripting: the logic and math units the editor AI's graphs use, a branch (If),
// comparisons of two values (Not Equal, Less Or Equal, Greater Or Equal), Vector3 Distance and Subtract.
using UnityEngine;

namespace Unity.VisualScripting
{
    /// <summary>Leaves by ifTrue when its condition holds, else by ifFalse.</summary>
    public sealed class If : Unit, IBranchUnit
    {
        [DoNotSerialize] public ControlInput enter { get; private set; }
        [DoNotSerialize] public ValueInput condition { get; private set; }
        [DoNotSerialize] public ControlOutput ifTrue { get; private set; }
        [DoNotSerialize] public ControlOutput ifFalse { get; private set; }

        protected override void Definition()
        {
            enter = ControlInput(nameof(enter), flow => flow.GetValue<bool>(condition) ? ifTrue : ifFalse);
            condition = ValueInput<bool>(nameof(condition));
            ifTrue = ControlOutput(nameof(ifTrue));
            ifFalse = ControlOutput(nameof(ifFalse));
        }
    }

    /// <summary>Compares a with b, as numbers or (numeric off) as objects, a destroyed Unity object being null.</summary>
    public abstract class BinaryComparisonUnit : Unit
    {
        public bool numeric { get; set; } = true;

        [DoNotSerialize] public ValueInput a { get; private set; }
        [DoNotSerialize] public ValueInput b { get; private set; }
        [DoNotSerialize] public ValueOutput comparison { get; private set; }

        protected override void Definition()
        {
            if (numeric)
            {
                a = ValueInput<float>(nameof(a));
                b = ValueInput<float>(nameof(b), 0f);
                comparison = ValueOutput(nameof(comparison), flow => NumericComparison(flow.GetValue<float>(a), flow.GetValue<float>(b)));
            }
            else
            {
                a = ValueInput<object>(nameof(a), null);
                b = ValueInput<object>(nameof(b), null);
                comparison = ValueOutput(nameof(comparison), flow => GenericComparison(Real(flow.GetValue(a)), Real(flow.GetValue(b))));
            }
        }

        private static object Real(object value) => value is Object o && o == null ? null : value;

        protected abstract bool NumericComparison(float a, float b);

        /// <summary>
        /// In this stub, LessOrEqual and GreaterOrEqual do not override this method, so with
        /// numeric off they throw NotSupportedException. Visual Scripting's own comparison units
        /// compare non-numeric inputs through its operator utilities instead.
        /// </summary>
        protected virtual bool GenericComparison(object a, object b) => throw new System.NotSupportedException(GetType().Name + " compares numbers only here.");
    }

    public sealed class NotEqual : BinaryComparisonUnit
    {
        protected override bool NumericComparison(float a, float b) => !Mathf.Approximately(a, b);

        protected override bool GenericComparison(object a, object b) => !Equals(a, b);
    }

    public sealed class LessOrEqual : BinaryComparisonUnit
    {
        protected override bool NumericComparison(float a, float b) => a < b || Mathf.Approximately(a, b);
    }

    public sealed class GreaterOrEqual : BinaryComparisonUnit
    {
        protected override bool NumericComparison(float a, float b) => a > b || Mathf.Approximately(a, b);
    }

    /// <summary>The distance between two points.</summary>
    public sealed class Vector3Distance : Unit
    {
        [DoNotSerialize] public ValueInput a { get; private set; }
        [DoNotSerialize] public ValueInput b { get; private set; }
        [DoNotSerialize] public ValueOutput distance { get; private set; }

        protected override void Definition()
        {
            a = ValueInput<Vector3>(nameof(a));
            b = ValueInput<Vector3>(nameof(b));
            distance = ValueOutput(nameof(distance), flow => Vector3.Distance(flow.GetValue<Vector3>(a), flow.GetValue<Vector3>(b)));
        }
    }

    /// <summary>minuend less subtrahend.</summary>
    public sealed class ScalarSubtract : Unit
    {
        [DoNotSerialize] public ValueInput minuend { get; private set; }
        [DoNotSerialize] public ValueInput subtrahend { get; private set; }
        [DoNotSerialize] public ValueOutput difference { get; private set; }

        protected override void Definition()
        {
            minuend = ValueInput<float>(nameof(minuend), 0f);
            subtrahend = ValueInput<float>(nameof(subtrahend), 0f);
            difference = ValueOutput(nameof(difference), flow => flow.GetValue<float>(minuend) - flow.GetValue<float>(subtrahend));
        }
    }
}
