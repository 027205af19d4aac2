/*
 * Conditions evaluate against Variables; the key constants name the triggering and target units.
 */
namespace Mivador.Condition {
    public interface ICondition {
        bool IsTrue(Variables v);
    }

    public static class VariablesKey {
        public const string TriggeringUnit = "TriggeringUnit";
        public const string TargetUnit = "TargetUnit";
    }
}
