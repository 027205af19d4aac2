/*
 * Runs one fire-bomb throw on a single unit as a coroutine. The worker registers with its manager,
 * stops the unit's battle and movement, and turns the unit to the target. It then spawns a
 * networked bomb at the unit's mass centre and launches it with the velocity from CalculateSpeed.
 * The bomb's damage and fire components get the owner, the group and the level data. After one
 * second the unit moves and fights again and the worker reports itself finished. The ability sets
 * the manager and data fields before TakeEffect, and the unit's death also reports the worker
 * finished.
 */
namespace Mivador
{
    namespace Unit
    {
        using Mivador.Weapon;
        using System.Collections;
        using System.Collections.Generic;
        using UnityEngine;

        /// <summary> 燃烧罐子, 地面会留下一个火圈 </summary>
        public class AbilityMolotov_WorkerThread : MonoBehaviour, ITroopAbilityWorkerThread
        {
            /// <summary>
            /// The TroopUnit on the same object, required from Awake on; m_battle may be fetched
            /// again at throw time if it was missing.
            /// </summary>
            protected TroopUnit _tu;
            protected TroopUnitBattleBase m_battle = null;

            /// <summary> 覆盖, 效果数据 </summary>
            [HideInInspector]
            public AbilityMolotov.Data Data;

            /// <summary> 父 Ability </summary>
            [System.NonSerialized]
            public TroopAbilityBase Ability = null;

            /// <summary> 覆盖,worker thread mgr 指针</summary>
            public ITroopAbilityWorkerThreadMgr WorkerThreadMgr { get; set; }

            /// <summary> 效果执行引用 </summary>
            protected Coroutine effect_coroutine;

            /// <summary> 兵士是否应该瞬时 interrupt </summary>
            public bool InterruptInstantly { get; set; }

            /// <summary> 可 Interrupt</summary>
            public bool Interruptable => true;

            /// <summary>
            /// Subscribes to the unit's death once, so a unit that dies during a throw is dropped
            /// from the manager; the null-conditional covers a death before any manager is
            /// assigned.
            /// </summary>
            void Awake()
            {
                _tu = GetComponent<TroopUnit>();
                m_battle = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattleBase>(true);

                _tu.OnUnitDeath += (v) => { WorkerThreadMgr?.OnWorkerThreadFinished(this); };
            }

            /// <summary> 播放效果 </summary>
            public void TakeEffect(Vector3 targetPos, GameObject prefab, float maxErrors = -1)
            {
                // Dead or missing units do not throw. A running throw is stopped before a new one
                // starts, so a unit has at most one throw coroutine.
                if (null == _tu || !_tu.IsUnitAlive)
                    return;

                if (null != effect_coroutine)
                    StopCoroutine(effect_coroutine);

                effect_coroutine = StartCoroutine(CoTakeEffect(targetPos, prefab, maxErrors));
            }

            /// <summary> 中断效果播放 </summary>
            public void InterruptEffect()
            {
                // The coroutine is stopped only when InterruptInstantly is true. Otherwise the
                // throw keeps running, the manager is told now, and the coroutine reports finished
                // again when it ends. CoTakeEffect sets the flag to false at its start and again
                // after turning.
                if (InterruptInstantly)
                {
                    // kill
                    if (null != effect_coroutine)
                    {
                        StopCoroutine(effect_coroutine);
                        effect_coroutine = null;
                    }

                    // patch
                    if (null != _tu && _tu.m_bPatchRestartBattleAfterAbilityInterruption)
                    {
                        // The patch flag restarts the movement and battle that CoTakeEffect
                        // stopped, because a stopped coroutine never reaches its own restore step.
                        _tu.AgentIsStopped = false;
                        _tu.BattleMgr.ForceStartBattle();
                    }
                }

                // 清理
                this.WorkerThreadMgr.OnWorkerThreadFinished(this);
            }

            /// <summary>
            /// Returns a horizontal speed, an upward velocity and the horizontal direction for a
            /// launch from firePosition to targetPos. On level ground it uses speed 5 and an upward
            /// velocity of g·t/2 with t = distance/5. For 10 m, t is 2 s and the upward value is
            /// about 9.81, so the bomb comes back to launch height after 2 s.
            /// </summary>
            public static (float, float, Vector3) CalculateSpeed(Vector3 targetPos, Vector3 firePosition)
            {
                Vector3 ho = GameUtility.HorizonOffset(targetPos, firePosition);
                Vector3 norm = ho.normalized;
                float distance = ho.magnitude;

                // Initial speed  
                float speed = 5;

                // 计算出多少时间能投中目标
                float fireBalltime = distance / speed;
                // Only the size of gravity is used, so the sign of Physics.gravity.y does not
                // matter.
                float gravity = Mathf.Abs(Physics.gravity.y);

                // 在d/v时间内 施加y轴的力往上飘 抵消重力的一半 => 1/2 * g * t * t  => 0.5 * g * fireBallTime
                float force = gravity * fireBalltime / 2;

                // Equal heights match neither branch and keep the base values.
                if (firePosition.y - targetPos.y > 0)// 发射炮口处比较高
                {
                    // Drops of more than 0.25 use a fixed upward value of 8. With g at 9.81, the
                    // rise takes about 0.82 s and gains about 3.26 m; for a 1 m drop the fall from
                    // the apex takes about 0.93 s, so a 10 m throw gets a speed of about 5.72.
                    if (firePosition.y - targetPos.y > 0.25f)// 炮口高于目标，且高出 0.25f 以上
                    {
                        // 需要施加更大的力，也是为了让子弹不那么快到达目标
                        force = 8;

                        // F = ma  a = F / m
                        // 物体在 F 上获得一个加速度 a
                        var upAcc = force;

                        // 在 F 上获得这么长时间上升
                        var upTime = upAcc / gravity;

                        // 在 upTime 时间内，计算出抵消的距离
                        float distanceOffsetToTargetY = 0.5f * gravity * upTime * upTime;

                        // 最高点相对目标的高度
                        float middleTargetY = (firePosition.y - targetPos.y) + distanceOffsetToTargetY;

                        // 从 middleY 下落到 targetY 需要的时间， distanceOffsetToTargetY = 1/2 *g * n
                        // n = sqrt((2 * distanceOffset) / g)
                        float dj = Mathf.Sqrt(2 * middleTargetY / gravity);

                        //  v = s / l，已知总时间 l ，可以计算出 v 来
                        speed = distance / (upTime + dj);
                    }
                    else
                    {
                        // Small drops use speed 3 under 4 m and 5 otherwise. For example, 3 m with
                        // a 0.1 m drop gives t = 1 s, vy ≈ 0.020, vy_ ≈ 0.490 and an upward value
                        // of about 4.80.
                        speed = distance < 4 ? 3 : 5;
                        fireBalltime = distance / speed;
                        var middleY = firePosition.y - targetPos.y;
                        var vy = middleY * 2 / (gravity * fireBalltime);
                        var vy_ = (fireBalltime - vy) / 2;
                        force = gravity * vy_;
                    }
                }// 炮口比较低 
                else if (targetPos.y - firePosition.y > 0)
                {
                    // Targets more than 0.25 above the launch point use the same fixed value of 8
                    // to work out the timing. The returned upward value is then g times the fall
                    // time from the apex.
                    if (targetPos.y - firePosition.y > 0.25f)
                    {
                        force = 8;

                        // F = ma  a = F / m
                        // 物体在 F 上获得一个加速度 a
                        var acc = force;

                        // 在 F 上获得这么长时间上升
                        var time = acc / gravity;

                        // 在 time 时间内，计算出抵消的距离
                        float distanceOffsetToTargetY = 0.5f * gravity * time * time;

                        // 最高点相对炮口的高度
                        float middleTargetY = (targetPos.y - firePosition.y) + distanceOffsetToTargetY;

                        // middleTargetY = 0.5f * gravity * t1 * t1 
                        // middleTargetY = 0.5f * gravity * t_down * t_down
                        // 总距离下落到线不的时间
                        float t_down = Mathf.Sqrt(2 * middleTargetY / gravity);
                        speed = distance / (time + t_down);
                        force = gravity * t_down;
                    }
                    else
                    {
                        // For small climbs the upward value adds both terms: 3 m with a 0.1 m
                        // climb gives about 9.81 × (0.020 + 0.490) ≈ 5.00.
                        float fireSpeed = distance < 4 ? 3 : 5;
                        speed = fireSpeed;
                        speed = fireSpeed;
                        fireBalltime = distance / speed;
                        var middleY = targetPos.y - firePosition.y;
                        var vy = middleY * 2 / (gravity * fireBalltime);
                        var vy_ = (fireBalltime - vy) / 2;
                        force = gravity * (vy + vy_);
                    }
                }

                return (speed, force, norm);
            }

            private IEnumerator CoTakeEffect(Vector3 targetPos, GameObject prefab, float maxErrors = -1)
            {
                InterruptInstantly = false;
                // A missing battle component ends the coroutine before it registers, so nothing is
                // stopped and the manager is never told.
                if (null == m_battle)
                {
                    m_battle = _tu.BattleMgr.GetComponentInChildren<TroopUnitBattleBase>(true);
                    if (null == m_battle)
                        yield break;
                }

                // 禁用 battle，避免 navma_agent stop useAutoTraverse 属性发生变化
                WorkerThreadMgr.AddWorkerThread(this);

                // Registration comes before the unit is stopped, so an Interrupt issued while the
                // unit turns already sees this worker. Battle is stopped and the path cleared so
                // the unit stays in place during the throw.
                _tu.BattleMgr.StopBattle(true);
                _tu.Agent.ResetPath();
                _tu.Agent.isStopped = true;// stop movement

                // show start visual
                if (null != Ability)
                    Ability.ShowActiveSkillStartStageVisualEffect(_tu);

                // 转向身体
                yield return StartCoroutine(BattleUtility.CoFaceTargetBeforeTriggeringAbility(_tu, targetPos));

                // 清理中断先
                InterruptInstantly = false;

                // 渲染子弹
                WorkerThreadMgr.OnWorkerThreadStart(this);
                // OnWorkerThreadStart runs after the turn, so the cooldown starts when the bomb is
                // released. The bomb is spawned through the network manager at the mass centre.
                GameObject bullet = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(prefab, _tu.MassCenter, Quaternion.identity);

                // 在兵士质心处生成
                bullet.transform.position = _tu.MassCenter;

                // Owner 是当前的Unit
                IWeaponOwner _wo = bullet.GetComponentInChildren<IWeaponOwner>();
                if (null != _wo)
                    _wo.TU = _tu;

                var rgbody = bullet.GetComponent<Rigidbody>();
                var fistState = CalculateSpeed(targetPos, _tu.MassCenter);
                var fireBallSpeed = fistState.Item1;
                var force = fistState.Item2;
                var norm = fistState.Item3;
                // VelocityChange adds the values straight to the velocity regardless of mass:
                // direction times speed across the ground, plus the upward value. The bomb prefab
                // needs a Rigidbody on its root.
                rgbody.AddForce(norm * fireBallSpeed + Vector3.up * force, ForceMode.VelocityChange);

                // Owner 是当前碰撞触发引起
                IWeaponOwner wo = bullet.GetComponentInChildren<IWeaponOwner>(true);
                // This second lookup includes inactive children, so an owner component on an
                // inactive child also gets the unit.
                if (null != wo)
                    wo.TU = _tu;

                // ColliderCauseDamage
                ColliderCauseDamage2Unit ccd2u = bullet.GetComponentInChildren<ColliderCauseDamage2Unit>(true);
                if (null != ccd2u)
                {
                    // Damage, burn duration, group and friendly fire come from the level data that
                    // the ability set before TakeEffect.
                    ccd2u.Damage = Data.Damage;
                    ccd2u.EffectDuration = Data.GroundIgnitedDuration;
                    ccd2u.GroupID = _tu.GroupID;
                    ccd2u.TeammateDamage = Data.TeammateDamage;
                }

                ParticleSystem[] particles = bullet.GetComponentsInChildren<ParticleSystem>(true);
                if (null != particles)
                {
                    foreach (var particle in particles)
                    {
                        if (particle.name == "Fire")
                        {
                            var main = particle.main;
                        }
                    }
                }
                ColliderCauseFire2Unit ccf2u = bullet.GetComponentInChildren<ColliderCauseFire2Unit>(true);
                if (null != ccf2u)
                {
                    ccf2u.GroupID = _tu.GroupID;
                    ccf2u.TeammateDamage = Data.TeammateDamage;
                }

                // The unit stays stopped for one second after release, then movement and battle
                // restart.
                yield return new WaitForSeconds(1);

                // 复原地址移动
                _tu.Agent.isStopped = false;
                _tu.BattleMgr.ForceStartBattle();

                // 清理数据
                this.WorkerThreadMgr.OnWorkerThreadFinished(this);
                // The reference is cleared last, so a later TakeEffect does not try to stop a
                // throw that has already ended.
                effect_coroutine = null;
            }
        }
    }
}
