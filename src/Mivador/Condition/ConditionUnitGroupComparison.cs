/*
 * Condition that is true when the TriggeringUnit and TargetUnit variables both hold GameObjects
 * with an ItemInfo and their GroupID values are equal. If either object or either ItemInfo is
 * missing, it gives false.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace Mivador.Condition
{
    public class ConditionUnitGroupComparison : MonoBehaviour, ICondition
    {
        public bool IsTrue(Variables v)
        {
            GameObject triggering;
            GameObject target;
            v.GetObjectValue<GameObject>("TriggeringUnit", out triggering);
            v.GetObjectValue<GameObject>("TargetUnit", out target);
            if (target == null || triggering == null)
            {
                return false;
            }

            var itemInfoT = target.GetComponent<ItemInfo>();
            var itemInfo = triggering.GetComponent<ItemInfo>();
            if (itemInfoT == null || itemInfo == null)
            {
                return false;
            }

            return itemInfoT.GroupID == itemInfo.GroupID;
        }
    }
}
