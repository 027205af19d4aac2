/*
 * Drives a general unit in melee battle so it dodges incoming damage and follows the flagman's
 * path. OnAwake builds a DamageEvader from the unit's detector, body collider and damage mask.
 * LateUpdate copies the dodge tuning into it every frame and, while the unit is not possessed,
 * turns the unit toward targets. CoBattle waits for initialisation and then loops. A pending
 * command only delays the next pass; otherwise the unit runs throttled damage detection, then
 * stalemate evasion, then moves its parent troop toward the path's next waypoint. Attack messages
 * switch the unit to DODGE and make the attacker its seek target.
 */
using Mivador;
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace LORVIRA.Mobile
{

    public class TroopUnitBattle_General : TroopUnitBattleMelee
    {
        [SerializeField]
        private Collider bodyCollider;
        [SerializeField]
        private float damageDetectInverval = 0.2f;
        [SerializeField]
        private LayerMask damageMask;
        private DamageEvader damageEvader;
        public float DodgeAccel = 20;
        public float DodgeMargin = 2f;
        public Vector2 StalemateDuration;
        private float nextDamageDetectTime;
        protected override void OnAwake()
        {
            var detector = TroopUnitReference.GetComponentInChildren<IDetectionProvider>();
            damageEvader = new DamageEvader(TroopUnitReference, detector, bodyCollider, (int)damageMask);
        }

        private void LateUpdate()
        {
            if (!IsInit())
            {
                return;
            }
            // Copying every frame means changes to DodgeSpeed, DodgeAccel or DodgeMargin take
            // effect on the next frame.
            UpdateSpeed();
            if (!TroopUnitReference.IsPossess)
            {
                // While attacking, locked on or dodging, the unit turns toward its target at up to
                // 720 degrees per second.
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    LookAtTroopUnitTarget(720f);
                }
                // When idle with no path and no valid target, the unit faces its troop or the
                // nearest target.
                if (!TroopUnitReference.AgentHasPath && !IsTargetValid)
                {
                    LookAtTroopOrTroopNearestTarget(720f);
                }
            }
        }

        private void UpdateSpeed()
        {
            if (TroopUnitReference == null)
            {
                return;
            }
            damageEvader.Speed = DodgeSpeed;
            damageEvader.Accel = DodgeAccel;
            damageEvader.EvadeMargin = DodgeMargin;
        }
        protected override void OnBattleMsg(string msg, object w, object l)
        {
            if (msg == "WILLUNDERATTACK" || msg == "UNDERATTACK")
            {
                // If w is not a TroopUnit, the seek target becomes null but the status still
                // changes to DODGE.
                TroopUnit attacker = w as TroopUnit;
                TargetSeeking = attacker;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
            }
        }

        protected override IEnumerator CoBattle()
        {

            while (!IsInit())
            {
                yield return null;
            }
            while (true)
            {
                // 1. 看有没有特殊行动指令
                float intervalSeconds = HandleCommand();
                // A positive value means a command was issued. That pass then skips dodge, evasion
                // and movement and only waits.
                if (intervalSeconds > 0.0f)
                {
                    //发起了特殊指令，降低频率
                    yield return new WaitForSeconds(intervalSeconds);
                }
                else
                {
                    yield return StartCoroutine(CoDodge());

                    yield return StartCoroutine(CoEvadeNearby());

                    // 5. 走向下一个路径点
                    yield return StartCoroutine(CoMoveToNextWaypoint());
                }
            }
        }
        private IEnumerator CoDodge()
        {
            // Throttled on scaled game time. For example, a detection at t=3.0 blocks the next one
            // until t=3.2 with the default interval.
            if (Time.time < nextDamageDetectTime)
            {
                yield break;
            }
            damageEvader.Detect();
            nextDamageDetectTime = Time.time + damageDetectInverval;
        }
        private IEnumerator CoEvadeNearby()
        {
            var angle = UnityEngine.Random.Range(-15f, 15f);
            // Range with equal bounds returns that bound, so speed is always StalemateSpeed and
            // duration is StalemateDuration.y. Only angle and distance vary.
            var speed = UnityEngine.Random.Range(StalemateSpeed, StalemateSpeed);
            var duration = UnityEngine.Random.Range(StalemateDuration.y, StalemateDuration.y);
            var distance = UnityEngine.Random.Range(CurStalemateDistance.x, CurStalemateDistance.y);
            yield return new WaitForTimeOut(duration, 0.5f, delegate () {
                // Searches slightly past the stalemate range. Without a valid target the delegate
                // returns false; otherwise it evades and returns true.
                DetectTargets(0, CurStalemateDistance.y + 0.2f);
                if (!IsTargetValid)
                {
                    return false;
                }
                EvadeNearbyEnemies(angle, speed, distance);
                return true;
            });
            yield return null;
        }

        private IEnumerator CoMoveToNextWaypoint()
        {
            // The troop holds position while the next area has enemies, and also when the path
            // yields no waypoint.
            if (Army.FlagmanPath.HasEnemyInNextArea())
            {
                yield break;
            }
            var nextWaypoint = Army.FlagmanPath.NextWaypoint();
            if (nextWaypoint == null)
            {
                yield break;
            }
            var pos = (Vector3)nextWaypoint;
            var parent = TroopUnitReference.ParentTroop;
            // Special battle statuses are cleared before the MOVE command is issued, for the whole
            // parent troop.
            parent.ClearAllSpecialBattleStatus();
            parent.SetDestination(pos);
            parent.ExecuteCommand(TroopCommandEnum.MOVE, pos);
        }
    }

}
