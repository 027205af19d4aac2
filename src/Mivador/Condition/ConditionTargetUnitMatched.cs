/*
 * Condition that is true when the TargetUnit variable's GameObject is in the TargetLocked list,
 * which is stored in DictCustom of the nearest ItemInfo on this object or a parent. It gives false
 * when the target is missing, the key is absent or the stored value is not a List<GameObject>.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Mivador.Condition
{
    public class ConditionTargetUnitMatched : MonoBehaviour, ICondition
    {
        public bool IsTrue(Variables v)
        {
            GameObject target;
            v.GetObjectValue<GameObject>("TargetUnit", out target);
            if (target == null)
            {
                return false;
            }

            // This ItemInfo is not null-checked, so one must exist on this object or one of its
            // ancestors.
            var itemInfo = GetComponentInParent<ItemInfo>();

            var dictCustom = itemInfo.DictCustom;
            if (dictCustom.ContainsKey("TargetLocked"))
            {
                var targetLocked = dictCustom["TargetLocked"] as List<GameObject>;
                if (targetLocked != null)
                {
                    if (targetLocked.Contains(target))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
