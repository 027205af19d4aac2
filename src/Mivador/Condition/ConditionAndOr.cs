/*
 * Combines the ICondition components found on a GameObject's direct children. ConditionAndOr
 * requires all of them (AND) or any of them (OR), and ConditionNot negates the first one it finds.
 * Variables is a name-to-object map from which conditions read their inputs.
 */
using UnityEngine;

namespace Mivador.Condition {
public class ConditionAndOr : MonoBehaviour, ICondition {
	public enum ConditionAndOrEnum {AND = 0, OR}
	public ConditionAndOrEnum ConditionType = ConditionAndOrEnum.AND;

	public bool IsTrue(Variables v) {
		if (ConditionType == ConditionAndOrEnum.AND) return _and(v);
		return _or(v);
	}

	/// <summary>
	/// Children without an ICondition are skipped, so with no condition children AND yields true
	/// and OR yields false. Evaluation stops at the first child that decides the result.
	/// </summary>
	private bool _and(Variables v) {
		foreach (Transform child in transform) {
			var condition_component = child.GetComponent<ICondition>();
			if (condition_component != null && !condition_component.IsTrue(v)) {
				return false;
			}
		}
		return true;
	}

	private bool _or(Variables v) {
		foreach (Transform child in transform) {
			var condition_component = child.GetComponent<ICondition>();
			if (condition_component != null && condition_component.IsTrue(v)) {
				return true;
			}
		}
		return false;
	}
}

public class ConditionNot : MonoBehaviour, ICondition {
	/// <summary>
	/// Only the first child carrying an ICondition is negated and later ones are ignored; with no
	/// such child the result is true.
	/// </summary>
	public bool IsTrue(Variables v) {
		foreach (Transform child in transform) {
			var condition_component = child.GetComponent<ICondition>();
			if (condition_component != null) {
				return !condition_component.IsTrue(v);
			}
		}
		return true;
	}
}

public class Variables {
	public T GetValue<T>(string name) {
		return default(T);
	}

	public bool GetObjectValue<T>(string name, out T value) where T : class {
		// Returns true whenever the key exists, even if the stored object is not a T, in which
		// case value is null.
		if (_dict.ContainsKey(name))	{value = _dict[name] as T; return true;}
		value = null; return false;
	}

	public bool GetStructValue<T>(string name, out T value) where T : struct {
		// The (T) unboxing throws InvalidCastException when the stored value is not exactly a
		// boxed T.
		if (_dict.ContainsKey(name))	{value = (T)_dict[name]; return true;}
		value = default(T); return false;
	}

	public void SetValue(string name, object value) {
		_dict[name] = value;
	}

	public void Clear() {
		_dict.Clear();
	}

	private System.Collections.Generic.Dictionary<string, object> _dict = new System.Collections.Generic.Dictionary<string, object>();
}
}
