/*
 * Drives a catapult-type ranged unit that throws a shell object which can become a new unit on
 * landing. A visible dummy shell sits at FirePos between throws and is reloaded after each shot.
 * CoBattle scans, stops the agent and runs CoBattleAttack. CoBattleAttack is paced by the
 * FireTriggered and ReloadTriggered flags on the CatapultAnimationEvent component instead of fixed
 * timers. The dummy either rides along with the real projectile or is destroyed when it launches,
 * depending on DestroyFake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador.AnimationEvent;
using Mivador.Weapon;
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
    public class TroopUnitBattle_CatapultViking : TroopUnitBattleRange
    {
        /// <summary>
        /// Only y is read here: it is the scan radius for attacks and retargeting.
        /// </summary>
        [Header("射程")]
        public Vector2 ShootRange = new Vector2(8f, 12f);

        /// <summary>
        /// The real projectile; it needs Rigidbody, Animator and UnitVikingShell components, which
        /// CreateProjectile configures.
        /// </summary>
        [Header("炮弹预制体")]
        public GameObject PrefabArrow;

        /// <summary>
        /// Visual-only shell parented to FirePos while loaded, so the catapult shows ammunition
        /// between throws.
        /// </summary>
        [Header("假炮弹预制体")]
        public GameObject FakePrefabArrow;

        /// <summary>
        /// When true, the loaded dummy is destroyed on firing; when false, it is reparented under
        /// the launched projectile and flies with it.
        /// </summary>
        public bool DestroyFake = false;
        
        [Header("箭矢速度")]
        public float ArrowSpeed = 12f;

        [Header("箭矢风阻(箭矢逐渐减速)")]
        public float Windage = 1.5f;

        [Header("箭矢发射位置")]
        public Transform FirePos;

        [Header("逃离持续时间")]
        public Vector2 StalemateDuration = new Vector2(2, 3);
        
        /// <summary>
        /// Animation-event receiver whose flags CoBattleAttack polls and then resets; it is fetched
        /// in AfterInit, so attacks rely on init having run.
        /// </summary>
        private CatapultAnimationEvent _cae;
        /// <summary>
        /// The currently loaded dummy; null means the catapult is empty and Reload may spawn one.
        /// </summary>
        private GameObject _lastFakeProjectile;

        private Coroutine _lastCoResetBattleCoroutine;

        /// <summary>
        /// 攻击范围可视化
        /// </summary>
        private void OnDrawGizmosSelected()
        {
            if (IsTargetValid)
            {
                Debug.DrawLine(TroopUnitReference.gameObject.transform.position,
                    TargetSeeking.gameObject.transform.position);
            }
        }

        protected override void OnAwake()
        {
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
            // The first dummy is loaded as soon as the unit is initialised.
            _cae = TroopUnitReference.GetComponent<CatapultAnimationEvent>();
            Reload();
        }

        private void Update()
        {
            if (!IsInit())
                return;
            // The unit turns to its target only in TARGET_LOCK, so during the throw
            // (TARGET_ATTACK) its facing is left alone.
            if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK)
            {
                if (TargetSeeking != null)
                {
                    BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, Agent.angularSpeed);
                    Agent.updateRotation = false;
                }
            }

            if (!Agent.hasPath && !IsTargetValid)
            {
                if (TroopUnitReference.ParentTroop.NearestTarget == null)
                {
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
            // Being targeted makes this unit retarget its attacker unless a throw is already in
            // progress.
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

        protected void CreateProjectile()
        {
            if (!IsTargetValid)
                return;
            Vector3 pos = FirePos.position;
            
            // Aims at the target's mass centre, whatever the unit's current facing.
            float pd = GameUtility.HorizonOffset(pos, TargetSeeking.MassCenter).magnitude;
            Vector3 targetPos = TargetSeeking.MassCenter;
            targetPos.y = TargetSeeking.MassCenter.y;
            // The solver takes tan(50°) ≈ 1.19 as the launch slope and returns horizontal speed in
            // x and vertical speed in y.
            Vector2 v2 = ProjectileUtility.ProjectileSpeedV(
                ArrowSpeed,
                Windage,
                pos,
                targetPos,
                Mathf.Tan(50f * Mathf.Deg2Rad));
            var go = GameObject.Instantiate(PrefabArrow);
            go.transform.position = pos;
            var rb = go.GetComponent<Rigidbody>();
            var dir = GameUtility.HorizonOffset(targetPos, pos).normalized;
            rb.velocity = new Vector3(
                dir.x * v2.x, v2.y, dir.z * v2.x
            );
            // The prefab's body is switched to dynamic with gravity here, so it stays inert until
            // fired.
            rb.isKinematic = false;
            rb.useGravity = true;
            // The shell takes the catapult's facing rather than its velocity direction.
            go.transform.rotation = TroopUnitReference.transform.rotation;
            var anim = go.GetComponent<Animator>();
            anim.SetTrigger("OnFire");
            // The troop reference lets the shell add the unit it spawns on landing to this troop.
            go.GetComponent<UnitVikingShell>().ParentToop = TroopUnitReference.ParentTroop;
            var ws = go.GetComponent<WindageSim>();
            if (ws != null)
                ws.Windage = Windage;

            // Either way, the dummy reference is cleared, so the next Reload spawns a fresh one.
            if (DestroyFake)
            {
                if (_lastFakeProjectile != null)
                {
                    Destroy(_lastFakeProjectile);
                    _lastFakeProjectile = null;
                }
            }
            else
            {
                if (_lastFakeProjectile != null)
                {
                    _lastFakeProjectile.transform.SetParent(go.transform);
                    _lastFakeProjectile = null;
                }
            }
        }


        protected void Reload()
        {
            // Does nothing while a dummy is still loaded, so repeated calls never stack dummies.
            if (_lastFakeProjectile != null)
                return;
            GameObject go = GameObject.Instantiate(FakePrefabArrow);
            go.transform.SetParent(FirePos.transform);
            // The prefab's own scale is reapplied because parenting under FirePos would otherwise
            // combine it with FirePos's scale.
            go.transform.localScale = FakePrefabArrow.transform.localScale;
            go.transform.rotation = TroopUnitReference.transform.rotation;
            go.transform.localPosition = Vector3.zero;
            _lastFakeProjectile = go;
        }

        
        protected IEnumerator CoBattleAttack()
        {
            DetectTargets(ShootRange.y);
            // Unlike the cannon, no dispatch step is used: the target is whatever the scan leaves
            // in TargetSeeking.
            if (!IsTargetValid)
            {
                yield break;
            }

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference);

            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);

            // Holds for up to one second, with a condition that stays true until the animation
            // event sets FireTriggered.
            yield return new WaitForTimeOut(1f, () =>
            {
                return !_cae.FireTriggered;
            });

            // The flag is consumed before firing so the next attack waits for a new event. The
            // target is rescanned because it may have moved during the wind-up.
            _cae.FireTriggered = false;
            DetectTargets(ShootRange.y);
            CreateProjectile();

            // Up to three seconds for the reload event; afterwards the status returns to
            // TARGET_LOCK so Update resumes facing the target.
            yield return new WaitForTimeOut(3f, () =>
            {
                return !_cae.ReloadTriggered;
            });
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
            _cae.ReloadTriggered = false;

            Reload();
        }

        /// <summary>
        /// Same scan–lock–attack–cooldown loop as the other ranged units, with the agent stopped
        /// for the whole throw.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while (!IsInit())
                yield return null;
            yield return null;
            while (true)
            {
                _targetAttack = null;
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
                    // With no enemy in range, the loop polls every 0.1 s.
                    yield return new WaitForSeconds(0.1f);
                    continue;
                }

                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                TroopUnitReference.AgentIsStopped = true;

                yield return StartCoroutine(CoBattleAttack());

                TroopUnitReference.AgentIsStopped = false;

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
        /// Waits until the running attack releases the agent, then restarts and clears the handle.
        /// </summary>
        private IEnumerator CoResetBattleCoroutine()
        {
            while (TroopUnitReference.AgentIsStopped)
                yield return null;
            base.StartBattle();
            _lastCoResetBattleCoroutine = null;
        }

        /// <summary>
        /// A restart during a throw is deferred until the agent resumes; only one deferred restart
        /// can be pending.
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
