/*
 * Decides whether a chased target has moved far enough from its last recorded position to need a
 * new path. Reset records the target's position, and ShouldRepath compares the current position
 * against it; both ignore missing or dead targets.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class TargetRepathDefault : MonoBehaviour,ITargetRepath
    {
        [Header("如果目标单位移动超过了RepathDistance,重新寻路")]
        public float RepathDistance = 0.05f;

        Vector3 _targetPosOrg;

        bool ITargetRepath.ShouldRepath(ItemInfo info)
        {
            if (info == null || info.gameObject == null)
                return false;
            if (info.UnitHealth.IsUnitAlive == false)
                return false;

            // Comparing squared lengths avoids a square root. With RepathDistance 0.05 the limit
            // is 0.0025, so a 0.06 move (0.0036) repaths.
            return ((info.transform.position - _targetPosOrg).sqrMagnitude > (RepathDistance * RepathDistance));
        }


        void ITargetRepath.Reset(ItemInfo info)
        {
            if (info == null || info.gameObject == null)
            {
                return;
            }
            if (info.UnitHealth.IsUnitAlive == false)
                return;

            _targetPosOrg = info.transform.position;
        }
    }
}
