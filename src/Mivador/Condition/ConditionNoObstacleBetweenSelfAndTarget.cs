/*
 * Returns true exactly when the Variables hold non-null GameObjects under both "TriggeringUnit"
 * and "TargetUnit"; nothing else is checked.
 */
using UnityEngine;
namespace Mivador.Condition {
public class ConditionNoObstacleBetweenSelfAndTarget : MonoBehaviour, ICondition {
	public bool IsTrue(Variables v) {
		GameObject self = null;
		v.GetObjectValue<GameObject>("TriggeringUnit", out self);
		GameObject target = null;
		v.GetObjectValue<GameObject>("TargetUnit", out target);
		if (self == null || target == null) return false;

		return true;
	}
}
}
