/*
 * Static helpers for troop units: comparing heights, forwarding battle messages, turning toward a
 * point, and choosing navmesh points near a target. The turning helpers flatten the target to the
 * unit's height, so rotation happens only about the vertical axis. The linear variant scales the
 * lerp factor by the remaining angle to keep the turn rate even, while FaceTarget uses a fixed
 * fraction of a full circle per frame. CoFaceTargetBeforeTriggeringAbility drives the linear
 * variant every frame until the unit faces the point or the timeout runs out.
 * DirectlyCloseToTarget asks PositionAway to validate a rotated offset point on the navmesh before
 * sending the agent there.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class BattleUtility
    {
        /// <summary>
        /// Message keys; the melee action passes the same strings as literals.
        /// </summary>
        public const string Reset = "RESET";
        public const string Msg_UNDERATTACK = "UNDERATTACK";
        public const string Msg_WILLUNDERATTACK = "WILLUNDERATTACK";

        /// <summary>
        /// Returns 1 or -1 only when the agents' heights differ by more than 0.2, otherwise 0; e.g.
        /// 1.3 against 1.0 gives 1, while 1.1 against 1.0 gives 0.
        /// </summary>
        public static int CompareAltitude(TroopUnit tu1, TroopUnit tu2)
        {       
            var ret = tu1.Agent.transform.position.y - tu2.Agent.transform.position.y;
            if (Mathf.Abs(ret) > 0.2f)
            {
                return ret > 0 ? 1 : -1;
            }
            return 0;
        }

        public static void BattleMsg(GameObject go, string msg, object w = null, object l = null)
        {
            // Searches go and its children; the message is dropped when no TroopUnit or no battle
            // component is found.
            var tu = go.GetComponentInChildren<TroopUnit>();
            if (null != tu && null != tu.TroopUnitBattle)
            {
                tu.TroopUnitBattle.BattleMsg(msg, w, l);
            }
        }

        /// <summary>
        /// 在一定时间内转向，尝试面向目标
        /// </summary>
        /// <param name="castingUnit"></param>
        /// <param name="targetPos"></param>
        /// <param name="timeout">超时则强制释放技能</param>
        /// <returns></returns>
        static public IEnumerator CoFaceTargetBeforeTriggeringAbility(TroopUnit castingUnit, Vector3 targetPos, float timeout = 1)
        {
            float safeTimer = 0;

            // The loop accumulates deltaTime and ends after the timeout whether or not the unit
            // faces the target, so the caller continues either way.
            while (safeTimer <= timeout)
            {
                var targetHorizonDir = GameUtility.HorizonOffset(targetPos, castingUnit.transform.position).normalized;
                var forwardDir = GameUtility.HorizonOffset(castingUnit.transform.forward, Vector3.zero).normalized;

                // Move towards the cast direction to ensure looking at the target
                FaceTargetLinearTurningSpeed(castingUnit.gameObject, targetPos, 4 * 360);
                // Stops the NavMeshAgent from overwriting the manual rotation; the coroutine does
                // not switch it back on.
                castingUnit.Agent.updateRotation = false;

                // Check if unit is facing the enemy already
                if (Vector3.Dot(targetHorizonDir, forwardDir) > 0.99f)
                {
                    break;
                }

                safeTimer += Time.deltaTime;
                yield return null;
            }
        }
        /// <summary>
        /// If rotationSpeed value is not greater than 0, it takes unit immediately look at target.
        /// </summary>
        /// <param name="go"></param>
        /// <param name="target"></param>
        /// <param name="rotationSpeed"></param>
        static public void FaceTarget(GameObject go, GameObject target, float rotationSpeed = -1)
        {
            FaceTarget(go, target.transform.position, rotationSpeed);
        }

        static public void FaceTargetLinearTurningSpeed(GameObject go, Vector3 posTarget, float rotationSpeed = -1)
        {
            // Lifting the target to the unit's own height keeps LookAt and LookRotation from
            // pitching the unit up or down.
            posTarget.y = go.transform.position.y;

            if (rotationSpeed <= 0)
            {
                go.transform.LookAt(posTarget, Vector3.up);
            }
            else
            {
                var direction = posTarget - go.transform.position;
                direction.y = 0;
                if (direction.sqrMagnitude > 0)
                {
                    var t = 1.0f;
                    var targetRot = Quaternion.LookRotation(direction.normalized, Vector3.up);
                    var endAngle = Vector3.Angle(direction, go.transform.forward);
                    if (endAngle > 0)
                    {
                        // lerp每帧转过的角度会增大，如果按照设定的ratiao去取，旋转不均匀的情况会比较明显
                        // 做一个转换，使其在目标角度下可以旋转均匀
                        t = Mathf.Clamp01(rotationSpeed * Time.deltaTime / endAngle);
                    }

                    var lerp = Quaternion.Lerp(go.transform.rotation, targetRot, t);
                    go.transform.rotation = lerp;
                }
            }
        }

        static public void FaceTarget(GameObject go, Vector3 posTarget, float rotationSpeed = -1)
        {
            posTarget.y = go.transform.position.y;

            if (rotationSpeed <= 0)
            {
                go.transform.LookAt(posTarget, Vector3.up);
            }
            else
            {
                var direction = posTarget - go.transform.position;
                direction.y = 0;
                if (direction.sqrMagnitude > 0)
                {
                    // Fraction of a full circle per frame, e.g. 720 at deltaTime 0.02 gives 0.04
                    // of the remaining rotation; inside 20 degrees it drops to 0.01, so the last
                    // stretch closes slowly.
                    var ratio = rotationSpeed * Time.deltaTime / 360.0f;
                    var tr = Quaternion.LookRotation(direction.normalized, Vector3.up);
                    if(Vector3.Angle(direction, go.transform.forward) < 20)
                    {
                        ratio = 0.01f;
                    }
                    var lerp = Quaternion.Lerp(go.transform.rotation, tr, ratio);
                    go.transform.rotation = lerp;
                }
            }
        }

        static public Vector3 DirectlyCloseToTarget(
            Vector3 targetPos,
            float distance,
            float rotationAngle,          // 移动方向与targetpos方向夹角
            NavMeshAgent agent
            )
        {
            // Without an enabled agent, nothing moves and Vector3.zero is returned.
            if (null == agent || !agent.enabled)
            {
                return Vector3.zero;
            }

            var outPos = agent.transform.position;
            if (PositionAway(
                targetPos,
                Quaternion.Euler(0, rotationAngle, 0) * (agent.transform.position - targetPos),      //  以targetPos为原点，旋转（agent.transform.position - targetPos）指定度数的方向
                distance,
                agent,
                out outPos
               ))
            {
                agent.SetDestination(outPos);
            }
            else
            {
                // Falls back to the target itself when either point is off the navmesh or the
                // heights differ too much; outPos still holds the computed offset point.
                agent.SetDestination(targetPos);
            }

            return outPos;
        }

        static public bool PositionAway(Vector3 org, Vector3 dir, float distance, NavMeshAgent agent, out Vector3 ret)
        {
            // ret is computed before validation and is set even when false is returned. Both
            // points are sampled within radius 2 using the agent's area mask, and their sampled
            // heights must differ by less than 0.6.
            ret = org + dir.normalized * distance;
            var ok1 = NavMesh.SamplePosition(org, out NavMeshHit outHit1, 2, agent.areaMask);
            var ok2 = NavMesh.SamplePosition(ret, out NavMeshHit outHit2, 2, agent.areaMask);
            return ok1 && ok2 && Mathf.Abs(outHit1.position.y - outHit2.position.y) < 0.6f;
        }
    }
}
