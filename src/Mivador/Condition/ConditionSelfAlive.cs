/*
 * Returns true only when "TriggeringUnit" is a GameObject with an ItemInfo whose UnitHealth
 * reports the unit alive; anything missing yields false.
 */
using Mivador.Unit;
using UnityEngine;
namespace Mivador.Condition {
public class ConditionSelfAlive : MonoBehaviour, ICondition {
	public bool IsTrue(Variables v) {
		GameObject self = null;
		v.GetObjectValue<GameObject>("TriggeringUnit", out self);
		if (self == null) return false;
		var itemInfo = self.GetComponent<ItemInfo>();
		if (itemInfo == null) return false;
		return itemInfo.UnitHealth.IsUnitAlive;
	}
}
}
