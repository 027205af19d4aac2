/*
 * Drives a cannon-type ranged unit that lobs shells at enemies. CoBattle loops forever: it scans
 * for enemies within ShootRange.y, stops the agent and runs CoBattleAttack. CoBattleAttack picks a
 * target, warns it by battle message and launches a projectile from FirePos after an animation
 * delay. Update keeps the unit turned toward its target or, when idle, toward its troop's heading
 * or nearest enemy. TroopUnitStatus on the shared TroopUnit coordinates these loops with
 * navigation, and StartBattle defers a restart until a running attack has released the agent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using Random = UnityEngine.Random;

namespace Mivador.Unit
{
    /// <summary>
    /// 士兵遠程遊戲對象
    /// </summary>
    public class TroopUnitBattle_Cannon : TroopUnitBattleRange
    {
        /// <summary>
        /// Only the y component is read in this class; it is the radius given to every
        /// DetectTargets scan for attacking and retargeting.
        /// </summary>
        [Header("射程")]
        public Vector2 ShootRange = new Vector2(8f, 12f);

        /// <summary>
        /// Instantiated once per shot; it needs WeaponCannon and Rigidbody components, which
        /// CreateArrow configures, while WindageSim is optional.
        /// </summary>
        [Header("炮弹预制体")]
        public GameObject PrefabArrow;

        /// <summary>
        /// Launch speed handed to ProjectileUtility.ProjectileSpeedV, which solves the velocity
        /// components needed to reach the aim point.
        /// </summary>
        [Header("箭矢速度")]
        public float ArrowSpeed = 12f;

        /// <summary>
        /// Passed both to the trajectory solver and to the shell's WindageSim, so the solved launch
        /// velocity accounts for the drag applied in flight.
        /// </summary>
        [Header("箭矢风阻(箭矢逐渐减速)")]
        public float Windage = 1.5f;

        /// <summary>
        /// Spawn point of every shell; its distance to the target also scales the aim scatter in
        /// CreateArrow.
        /// </summary>
        [Header("箭矢发射位置")]
        public Transform FirePos;

        [Header("逃离持续时间")]
        public Vector2 StalemateDuration = new Vector2(2, 3);

        /// <summary>
        /// Handle of a pending deferred restart; while it is non-null, StartBattle ignores further
        /// calls so only one restart waits at a time.
        /// </summary>
        private Coroutine _lastCoResetBattleCoroutine;

        /// <summary>
        /// 攻击范围可视化
        /// </summary>
        private void OnDrawGizmosSelected()
        {
            // Draws only while the object is selected in the editor and a valid target exists, so
            // TargetSeeking is never dereferenced when empty.
            if (IsTargetValid)
            {
                Debug.DrawLine(TroopUnitReference.gameObject.transform.position,
                    TargetSeeking.gameObject.transform.position);
            }
        }

        protected override void OnAwake()
        {
            // When target validity flips to false (second argument), the unit rescans at full
            // range and, if nothing is found, reforms with its troop and heads back to the troop
            // destination.
            _targetSeekingValidChanged.OnValueChanged += (a, b) =>
            {
                if (!b)
                {
                    DetectTargets(ShootRange.y);
                    if (!IsTargetValid)
                    {
                        TroopUnitReference.ParentTroop.UpdateTroopFormation();
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true);
                    }
                }
            };
        }

        protected override void AfterInit()
        {
        }

        private void Update()
        {
            if (!IsInit())
                return;
            // In attack, lock and dodge states the unit turns toward its target by script.
            if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK ||
                TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK ||
                TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
            {
                if (TargetSeeking != null)
                {
                    BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, Agent.angularSpeed);
                    // Agent rotation is switched off so the NavMeshAgent does not turn the unit
                    // back toward its path while it faces the target.
                    Agent.updateRotation = false;
                }
            }

            // Idle case, with no path and no target: the unit aligns with its troop or faces the
            // troop's nearest enemy.
            if (!Agent.hasPath && !IsTargetValid)
            {
                if (TroopUnitReference.ParentTroop.NearestTarget == null)
                {
                    // The lerp fraction is 2·deltaTime per frame; at 60 fps that closes about 3%
                    // of the remaining angle each frame, giving a smooth ease-in.
                    TroopUnitReference.transform.rotation = Quaternion.Lerp(
                        TroopUnitReference.transform.rotation,
                        TroopUnitReference.ParentTroop.transform.rotation,
                        2.0f * Time.deltaTime);
                    Agent.updateRotation = false;
                }
                else
                {
                    BattleUtility.FaceTarget(TroopUnitReference.gameObject,
                        TroopUnitReference.ParentTroop.NearestTarget.gameObject,
                        Agent.angularSpeed);
                    Agent.updateRotation = false;
                }
            }
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
            // Being targeted makes this unit retarget its attacker unless it is already
            // mid-attack. `as` yields null for a sender that is not a TroopUnit, which leaves no
            // target.
            if (msg == "WILLUNDERATTACK" &&
                TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                TargetSeeking = w as TroopUnit;
            }

            if (msg == "UNDERATTACK" &&
                TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                TargetSeeking = w as TroopUnit;
            }
        }

        protected void CreateArrow()
        {
            // The target can become invalid during the animation delay, so this check runs at fire
            // time rather than at attack start.
            if (!IsTargetValid)
                return;
            Vector3 pos = FirePos.position;
            // Scatter grows with range: distance ≤ 6 gives factor 0 (exact aim), 9 gives (9−6)/6 =
            // 0.5, and ≥ 12 clamps to 1, adding up to ±1 on x and z.
            float factor = Mathf.Clamp01(((pos - TargetSeeking.MassCenter).magnitude - 6) / 6f);
            Vector3 targetPos = TargetSeeking.MassCenter + new Vector3(
                                    Random.Range(-1f, 1f),
                                    0f,
                                    Random.Range(-1f, 1f)) * factor;
            // The solver takes speed, drag, both points and tan(50°) ≈ 1.19 as the launch slope.
            // It returns horizontal speed in x and vertical speed in y, which are recombined
            // below.
            Vector2 v2 = ProjectileUtility.ProjectileSpeedV(
                ArrowSpeed,
                Windage,
                pos,
                targetPos,
                Mathf.Tan(50f * Mathf.Deg2Rad));
            var go = GameObject.Instantiate(PrefabArrow);
            go.transform.position = pos;
            // Damage and GroupID are copied from the firing unit so the shell can attribute hits
            // and tell allied groups apart.
            WeaponCannon wea = go.GetComponent<WeaponCannon>();
            wea.DefaultDamage = TroopUnitReference.DefaultDamage;
            wea.GroupID = TroopUnitReference.ParentTroop.GroupID;
            var rb = go.GetComponent<Rigidbody>();
            // The horizontal unit direction is scaled by the solved horizontal speed, and the
            // vertical speed is set separately, so the launch keeps the solved slope in any
            // compass direction.
            var dir = GameUtility.HorizonOffset(targetPos, pos).normalized;
            rb.velocity = new Vector3(
                dir.x * v2.x, v2.y, dir.z * v2.x
            );
            // The shell is oriented along its initial velocity so it points where it flies.
            go.transform.rotation = Quaternion.LookRotation(rb.velocity, Vector3.up);
            var ws = go.GetComponent<WindageSim>();
            if (ws != null)
                ws.Windage = Windage;
        }


        protected IEnumerator CoBattleAttack()
        {
            // Target choice is delegated to DispatchEnemies after a fresh scan; it becomes
            // TargetSeeking, so the validity-change handler and Update follow it.
            DetectTargets(ShootRange.y);
            _targetAttack = null;
            _targetAttack = DispatchEnemies();
            TargetSeeking = _targetAttack;
            if (!IsTargetValid)
            {
                yield break;
            }

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            // Both messages go to the target, whose own OnBattleMsg may then retarget this unit.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference);

            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            // The 0.333-second ease is only started here; nothing in this method waits on it.
            var dur1 = new LORVIRA.LORVIRAEase();
            dur1.StartEasing(0.333f, LORVIRA.LORVIRAEase.EaseType.linear);
            var se = new LORVIRA.LORVIRAEase();
            // The shot fires when the 0.6-second ease finishes. The alive check guards against the
            // unit dying during the wind-up.
            se.OnFinish += () =>
            {
                if (TroopUnitReference != null && TroopUnitReference.IsUnitAlive)
                {
                    CreateArrow();
                }
            };
            se.StartEasing(0.6f, LORVIRA.LORVIRAEase.EaseType.linear);
            // Holds the coroutine for up to one second, with a condition tied to target validity,
            // so CoBattle does not restart the agent mid-shot.
            yield return new WaitForTimeOut(1f, () =>
            {
                if (!IsTargetValid)
                    return false;
                return true;
            });
        }


        /// <summary>
        /// Stalemate manoeuvre: for `duration` seconds it repeatedly picks a navigable spot on a
        /// circle around the target, at least `distance` away and never closer than the current
        /// range.
        /// </summary>
        protected IEnumerator CoBattleStalemate(float distance, float duration,
            float stalemateSpeed, float stalemateAngle)
        {
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
            yield return new WaitForTimeOut(duration, () =>
                {
                    // Rescans slightly beyond the stalemate band so a target at its edge is not
                    // lost to rounding.
                    DetectTargets(CurStalemateDistance.y + 0.2f);
                    if (!IsTargetValid)
                        return false;
                    float angle = stalemateAngle;
                    var pos1 = Vector3.positiveInfinity;
                    var pos2 = Vector3.positiveInfinity;
                    var doh1 = false;
                    var doh2 = false;
                    float counter1 = 0, counter2 = 0;
                    // The first sweep turns from stalemateAngle in +5° steps, 72 steps covering a
                    // full circle. The second sweep below turns the other way.
                    for (int i = 0; i < 72; i++)
                    {
                        // The radius is recomputed each step as max(current distance + 0.1,
                        // distance), so with distance 5 and the unit 7 away the probe circle has
                        // radius 7.1.
                        float rad = Mathf.Max(DistanceFromTarget() + 0.1f, distance);
                        var offsetPos = (TroopUnitReference.transform.position - TargetSeeking.transform.position)
                            .normalized;
                        var targetPos = TargetSeeking.transform.position +
                                        Quaternion.Euler(0, angle, 0) * offsetPos * rad;
                        if (NavMesh.SamplePosition(targetPos, out NavMeshHit hit, 0.1f, Agent.areaMask))
                        {
                            // A NavMesh hit is accepted only if it still lies within 0.1 of the
                            // intended radius, which rejects samples snapped off the circle.
                            if (Mathf.Abs((TargetSeeking.transform.position - hit.position).magnitude - rad) < 0.1f)
                            {
                                pos1 = hit.position;
                                doh1 = true;
                                break;
                            }
                        }

                        // The counter records degrees swept before success; a hit on the fourth
                        // step leaves 15.
                        counter1 += 5;
                        angle += 5;
                    }

                    angle = stalemateAngle;
                    for (int i = 0; i < 72; i++)
                    {
                        float rad = Mathf.Max(DistanceFromTarget() + 0.1f, distance);
                        var offsetPos = (TroopUnitReference.transform.position - TargetSeeking.transform.position)
                            .normalized;
                        var targetPos = TargetSeeking.transform.position +
                                        Quaternion.Euler(0, angle, 0) * offsetPos * rad;
                        if (NavMesh.SamplePosition(targetPos, out NavMeshHit hit, 0.1f, Agent.areaMask))
                        {
                            if (Mathf.Abs((TargetSeeking.transform.position - hit.position).magnitude - rad) < 0.1f)
                            {
                                pos2 = hit.position;
                                doh2 = true;
                                break;
                            }
                        }

                        counter2 += 5;
                        angle -= 5;
                    }

                    if (doh1 && !doh2)
                        Agent.destination = pos1;
                    if (doh2 && !doh1)
                        Agent.destination = pos2;
                    if (doh1 && doh2)
                    {
                        // The sweep needing less rotation wins; on a tie pos2 is used. If neither
                        // sweep succeeds, the destination is left unchanged.
                        Agent.destination = counter1 < counter2 ? pos1 : pos2;
                    }

                    Agent.speed = StalemateSpeed;
                    return true;
                });

            yield return null;
        }

        /// <summary>
        /// Main loop, started by the base StartBattle.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while (!IsInit())
                yield return null;
            // One extra frame after init gives initialisation a frame to settle before the first
            // scan.
            yield return null;
            while (true)
            {
                _targetAttack = null;
                // Player or troop navigation takes priority: while a path is being followed in
                // NAVIGATION state, the loop only idles frame by frame.
                if (TroopUnitReference.AgentHasPath &&
                    TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.NAVIGATION)
                {
                    yield return null;
                    continue;
                }

                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                DetectTargets(ShootRange.y);
                if (!IsTargetValid)
                {
                    // With no enemy in range, the loop polls every 0.1 s instead of every frame.
                    yield return new WaitForSeconds(0.1f);
                    continue;
                }

                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                // The agent is stopped for the whole attack. StartBattle relies on this flag to
                // know an attack is running.
                TroopUnitReference.AgentIsStopped = true;

                yield return StartCoroutine(CoBattleAttack());

                TroopUnitReference.AgentIsStopped = false;

                // Cooldown between shots, then a rescan; if the target is gone, the unit rejoins
                // the troop destination.
                yield return new WaitForSeconds(AttackInterval);
                DetectTargets(ShootRange.y);
                if (!IsTargetValid)
                {
                    TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true);
                }

                yield return new WaitForSeconds(0.1f);
            }
        }

        /// <summary>
        /// Waits until CoBattle releases the agent, then performs the real restart and clears the
        /// handle so later calls work again.
        /// </summary>
        private IEnumerator CoResetBattleCoroutine()
        {
            while (TroopUnitReference.AgentIsStopped)
                yield return null;
            base.StartBattle();
            _lastCoResetBattleCoroutine = null;
        }

        /// <summary>
        /// A restart during an attack is deferred rather than interrupting the shot. Otherwise it
        /// restarts at once.
        /// </summary>
        public override void StartBattle()
        {
            if (_lastCoResetBattleCoroutine != null)
                return;
            if (!TroopUnitReference.AgentIsStopped)
            {
                base.StartBattle();
                return;
            }
            _lastCoResetBattleCoroutine = StartCoroutine(CoResetBattleCoroutine());
        }

        protected override void OnUnitDeath(Vector3 velocity)
        {
        }

        protected override void OnUnitNavigation()
        {
            StartBattle();
        }

        protected override void OnUnitHit()
        {
            StartBattle();
        }
    }
}
