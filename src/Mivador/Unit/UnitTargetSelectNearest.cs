/*
 * Chooses between two candidates: a non-null one first, then a living one when both have health
 * components, then the one nearer to the parent unit by squared distance.
 */
using UnityEngine;

namespace Mivador.Unit
{
    //这个脚本挂到TroopUnitDetection上用于智能选择最近的目标
    public class UnitTargetSelectNearest : UnitTargetSelectDefault
    {
        public override GameObject Select(GameObject go1, GameObject go2)
        {
            if (go1 == null && go2 == null)
            {
                return null;
            }
            else if (go1 != null && go2 == null)
            {
                return go1;
            }
            else if (go1 == null && go2 != null)
            {
                return go2;
            }

            IUnitHealth unitHealthG1 = go1.GetComponent<IUnitHealth>();
            IUnitHealth unitHealthG2 = go2.GetComponent<IUnitHealth>();
            // If either candidate lacks a health component, liveness is ignored and distance alone
            // decides, even for a dead unit.
            if (unitHealthG1 != null && unitHealthG2 != null)
            {
                // Two dead candidates give null, which the detection flow treats as no change.
                if (unitHealthG1.IsUnitAlive == false && unitHealthG2.IsUnitAlive == false)
                {
                    return null;
                }
                else if (unitHealthG1.IsUnitAlive == true && unitHealthG2.IsUnitAlive == false)
                {
                    return go1;
                }
                else if (unitHealthG1.IsUnitAlive == false && unitHealthG2.IsUnitAlive == true)
                {
                    return go2;
                }
            }

            float disg1 = (_selfInfo.transform.position - go1.transform.position).sqrMagnitude;
            float disg2 = (_selfInfo.transform.position - go2.transform.position).sqrMagnitude;

            // Ties go to go1, the current target in the detection flow: squared distances of 9 and
            // 9 keep the current target.
            return disg1 <= disg2 ? go1 : go2;
        }
    }
}
