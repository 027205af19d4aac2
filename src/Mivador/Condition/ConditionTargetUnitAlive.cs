/*
 * Condition that is true only when the TargetUnit variable holds a GameObject with an ItemInfo
 * whose unit health reports alive. A missing target or a missing ItemInfo gives false.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace Mivador.Condition
{
    public class ConditionTargetUnitAlive : MonoBehaviour, ICondition
    {
        public bool IsTrue(Variables v)
        {
            GameObject target;
            v.GetObjectValue<GameObject>("TargetUnit", out target);
            if (target == null)
            {
                return false;
            }
            var itemInfo = target.GetComponent<ItemInfo>();
            if (itemInfo == null)
            {
                return false;
            }
            return itemInfo.UnitHealth.IsUnitAlive;
        }
    }
}
