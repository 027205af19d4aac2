/*
 * Runs melee combat for a Viking troop unit, both when AI-driven and when a player possesses it.
 * Without possession, CoBattle loops forever on the owning client: it scans for targets, honours
 * commands, runs CoBattleAttack (close in, swing, deal delayed damage if still in reach) and,
 * after a hit, CoBattleStalemate to hold position around the target. Update and OnBattleMsg work
 * alongside that loop: they keep the unit facing its target and switch it into DODGE when others
 * warn it of or make an attack. Under possession, PossessAttack hooks one-shot callbacks onto
 * steady_attack_event's animation phases, and aim_status moves through PreAim, Steady, Shooting
 * and back to None. The loop, the message handler and these callbacks all coordinate through
 * TroopUnitReference.TroopUnitStatus and aim_status.
 */
using Rewired;
using LORVIRA;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

#pragma warning disable 0414
namespace Mivador.Unit
{
    public class Enemy_TroopUnitBattle_Viking : TroopUnitBattleMelee
    {
        [Header("杂鱼近战攻击判定模块")] [SerializeField]
        protected TroopUnitWeaponDetection[] MeeleWeaponDetection;

        [Header("挥刀音效P1")]
        public TroopUnitSoundProfile SEAttack = new("Unit_DB", "Unit_DB_Atk_Sword_Drop_P1");

        /// <summary>
        /// Scan radius for the main loop and for stalemate; CoBattleAttack scans with a fixed 4
        /// while closing in.
        /// </summary>
        [Header("索敌距离")] public float RadarDistance = 6f;

        [Header("播放攻击动画后， 延迟x秒对目标造成伤害")]
        public float DamageTimeDelay = 0.3f;

        [SerializeField] private UnitAnimationSteadyAttackEvent steady_attack_event;

        /// <summary>
        /// Both are read by CoBattle right after CoBattleAttack returns. That coroutine waits 0.5 s
        /// after setting them, so the 5 second window in CoBattle normally holds after a hit.
        /// </summary>
        protected float _lastDamageTime = 0f;
        protected bool _lastHitTarget = false;

        /// <summary>
        /// Added to both units' radii to form the reach; radii 0.5 and 0.4 with 0.3 give a reach of
        /// 1.2.
        /// </summary>
        [Header("攻击距离")] public float AttackRange = 0.3f;

        private void OnDrawGizmosSelected()
        {
            if (IsTargetValid)
            {
                Debug.DrawLine(TroopUnitReference.gameObject.transform.position,
                    TargetSeeking.gameObject.transform.position);
            }
        }

        /// <summary>
        /// A null item leaves the current values in place. StalemateSpeed takes the midpoint of the
        /// pair, so (2, 4) gives 3.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if(data == null)
                return;

            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2f;
            DodgeSpeed = data.MeleeDodgeSpeed;
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
        }

        /// <summary>
        /// Registers this component on the owning TroopUnitViking; this assumes the reference
        /// really is that type.
        /// </summary>
        protected override void OnAwake()
        {
            (TroopUnitReference as TroopUnitViking).Battle_Melee = this;
        }

        private void Update()
        {
            // Until initialised, and on any client not in charge of this unit's view, nothing is
            // steered here.
            if (!IsInit())
            {
                return;
            }

            if (!TroopUnitReference.InChargeOfThisView)
                return;


            if (!TroopUnitReference.IsPossess)
            {
                // In these states the unit is turned toward its target each frame, and agent
                // rotation is switched off so path following does not turn it away again.
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
                    || TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    if (TargetSeeking != null)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject,
                            720f);
                        Agent.updateRotation = false;
                    }
                }

                UpdateSpeed();
            }
            else
            {
                // While possessed, the tracking angle is synced during aiming and for the whole
                // swing, meaning any aim_status other than None.
                if (PossessController.current.IsAiming || aim_status != AimingStatus.None)
                {
                    PossessController.current.SyncTrackingAngle(3600, null);
                }
            }
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {
            // Both messages are handled the same way. They are ignored while this unit is
            // mid-attack so its own swing is not cut off; otherwise the sender becomes the target
            // and DODGE makes CoBattleStalemate keep an extra 0.5 of distance.
            if (msg == "WILLUNDERATTACK")
            {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    return;
                }

                TargetSeeking = w as TroopUnit;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
            }

            if (msg == "UNDERATTACK")
            {
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
                {
                    return;
                }

                TargetSeeking = w as TroopUnit;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.DODGE;
            }
        }

        /// <summary>
        /// AI swing: warn the target, chase until within reach or 2 s pass, play the attack, then
        /// damage only if the captured target is still alive and in reach after DamageTimeDelay.
        /// </summary>
        protected System.Collections.IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            _lastHitTarget = false;
            
            if (!IsTargetValid)
            {
                yield break;
            }

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            // Tells the target it is about to be hit, which puts it into DODGE unless it is
            // attacking itself.
            BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);

            // The predicate returns true to keep chasing, and false once the target is lost or
            // within reach.
            yield return new WaitForTimeOut(2f, () =>
            {
                DetectTargets(4f);
                if (!IsTargetValid)
                {
                    return false;
                }

                BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, 0.1f, 0f, Agent);
                if (!IsTargetValid)
                {
                    return false;
                }

                // Reach is the sum of both radii plus AttackRange; this is the same test as the
                // squared-distance check below.
                if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).magnitude <=
                    TargetSeeking.Radius + TroopUnitReference.Radius + AttackRange)
                {
                    return false;
                }

                return true;
            });
            
            if (!IsTargetValid)
            {
                yield break;
            }
            // If the 2 s chase timed out still out of reach, the attack is dropped without a
            // swing.
            if ((TroopUnitReference.transform.position - TargetSeeking.transform.position).sqrMagnitude
                > Mathf.Pow(TargetSeeking.Radius + TroopUnitReference.Radius + AttackRange, 2))
            {
                yield break;
            }

            BattleUtility.BattleMsg(TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference, null);

            // 将触发攻击事件，通知其他玩家播放特定攻击动画
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                (TroopUnitReference as TroopUnitViking).PunVikingAttack_OthersJustPlayAnimation();
            }

            Animator Anim = Agent.GetComponentInParent<Animator>();
            TroopUnitReference.AgentResetPath();
            Anim.SetTrigger("Attack");
            Anim.SetInteger("AttackIndex", 1);
            // The target is captured because OnBattleMsg can reassign TargetSeeking during the
            // damage delay.
            TroopUnit lastTarget = TargetSeeking;
            TroopUnitReference.UnitSound.PlaySound(SEWielding);
            yield return new WaitForSeconds(DamageTimeDelay);

            if (lastTarget == null || !lastTarget.IsUnitAlive)
            {
                yield break;
            }

            // The target may have stepped away during the delay; a miss leaves _lastHitTarget
            // false, so CoBattle sends the unit back to its troop.
            if ((TroopUnitReference.transform.position - lastTarget.transform.position).sqrMagnitude <=
                Mathf.Pow(lastTarget.Radius + TroopUnitReference.Radius + AttackRange, 2))
            {
                _lastHitTarget = true;
                _lastDamageTime = Time.time;
                lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform,
                    DamageTypeEnum.NONE);
            }

            // A short recovery before CoBattle picks its next step.
            yield return new WaitForSeconds(0.5f);
        }
        
        public override System.Collections.IEnumerator PossessAttack()
        {
            // Any swing already in progress makes a new press do nothing.
            if (aim_status != AimingStatus.None)
            {
                yield break;
            }

            // Waits for the possessed attack cooldown, and gives up if the button is released
            // before it ends.
            while (PossessController.current.CheckPossessAttackCoolDown() == false)
            {
                if (PossessController.current.IsAttackInputReleased == true)
                {
                    yield break;
                }

                yield return null;
            }

            steady_attack_event.RestAnimationSetting();
            // Always 1, so both the animation index and the weapon detection slot are fixed to the
            // first swing.
            int attackIndex = 1;
            bool chained = false;

            // Fired from OnAfterAttack while the button is held. It starts the next swing and sets
            // chained, so this coroutine exits without resetting IsAttack or the animation speed
            // the new swing now owns.
            steady_attack_event.OnAttackTrigger += () =>
            {
                chained = true;
                StartCoroutine(PossessAttack());
            };

            steady_attack_event.OnPreAttack += () =>
            {
                // Each phase handler replaces itself with an empty delegate, so it runs at most
                // once per swing.
                steady_attack_event.OnPreAttack = () => { };

                aim_status = AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                // Slows movement during wind-up; a fix of 0.5 with AgentSpeed 4 gives a speed of
                // 2.
                TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
            };

            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () => { };

                aim_status = AimingStatus.Steady;
                TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                if (PossessController.current.IsAttackInputReleased == false)
                {
                    // Holding the button freezes the animation at the steady pose; the loop below
                    // resumes it on release.
                    _anim.speed = 0;
                }
            };

            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () => { };

                TroopUnitReference.UnitSound.PlaySound(SEAttack);
                aim_status = AimingStatus.Shooting;

                // A null result means nothing was hit, so no damage, crosshair feedback or camera
                // shake happens.
                var r = MeeleWeaponDetection[attackIndex - 1].CheckAttackBoxMultiple(1);
                if (r != null)
                {
                    bool isAnyTargetDead = false;
                    for (int i = 0; i < r.Count; ++i)
                    {
                        if (r[i] != null && r[i].IsUnitAlive)
                        {
                            r[i].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform,
                                DamageTypeEnum.BLUNT);

                            // Kill feedback is shown if any struck unit died; otherwise hit
                            // feedback is shown.
                            if (r[i].IsUnitAlive == false)
                            {
                                isAnyTargetDead = true;
                            }

                            if (r[i].TroopUnitColor != null)
                            {
                                r[i].TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                            }

                            BattleUtility.BattleMsg(r[i].gameObject, "UNDERATTACK", TroopUnitReference, null);
                        }
                    }

                    if (isAnyTargetDead == false)
                    {
                        UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                    }
                    else
                    {
                        UI_BattleUI_CrosshairController.current.KillDamageFeedBack();
                    }
      
                    // 左右平A震屏设置
                    var dir = PossessCameraEffect.ImpulseDirection.Left;
                    // Camera shake: a sideways impulse plus forward noise for the melee hit.
                    PossessCameraEffect.current.SetImpulse(0.5f, 1);
                    PossessCameraEffect.current.Impulse(PossessCameraEffect.current.Impulse_MeeleAttack, dir);
                    PossessCameraEffect.current.SetNoise(0.35f, 0.5f);
                    PossessCameraEffect.current.Noise(PossessCameraEffect.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
                }

                // The cooldown starts whether or not anything was hit.
                PossessController.current.StartPossessAttackCoolDown();
            };

            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () => { };

                // Restores normal speed, then either chains another swing while the button is
                // still held or resets the animation state.
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;

                if (PossessController.current.IsAttackInputReleased == false)
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = AimingStatus.None;
                    PossessController.current.IsAttack = false;
                    steady_attack_event.AttackTrigger(); // OnAttackTrigger 回调连锁触发下一个 Attack
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.None;
                    PossessController.current.IsAttack = false;
                    steady_attack_event.RestAnimationSetting();
                }
            };

            // Stops path following and starts the swing animation.
            TroopUnitReference.AgentResetPath();
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", attackIndex);

            // 将触发攻击事件，通知其他玩家播放特定攻击动画
            (TroopUnitReference as TroopUnitViking).PunVikingPossessAttack_Preparation_OthersJustPlayAnimation(attackIndex);

            // Set here as well as in OnPreAttack so the wait below starts in a non-None state.
            aim_status = AimingStatus.PreAim;
            PossessController.current.IsAttack = true;
            // Runs until OnAfterAttack sets None, a chained swing takes over, or the button is
            // released at the steady pose.
            while (aim_status != AimingStatus.None && !chained)
            {
                if (aim_status == AimingStatus.Steady)
                {
                    yield return null;
                    if (PossessController.current.IsAttackInputReleased == true)
                    {
                        // Release resumes the frozen animation, which goes on to fire OnAttack and
                        // OnAfterAttack.
                        _anim.speed = 1;
                        
                        // 将触发攻击事件，通知其他玩家播放特定攻击动画
                        (TroopUnitReference as TroopUnitViking).PunVikingPossessAttack_OthersJustPlayAnimation();
                        break;
                    }
                }

                yield return null;
            }

            // A chained swing has taken over; leave its state untouched.
            if (chained)
            {
                yield break;
            }

            // Clears the attack flag and undoes any freeze so the next swing starts from normal
            // playback.
            PossessController.current.IsAttack = false;
            _anim.speed = 1;
        }

        public override System.Collections.IEnumerator PossessAimingAttack()
        {
            // This unit has no aimed variant, so the coroutine ends at once.
            yield break;
        }

        /// <summary>
        /// Holds the unit at a given distance and angle from its target for the duration. Automatic
        /// velocity updates are turned off during the hold and turned back on afterwards.
        /// </summary>
        protected System.Collections.IEnumerator CoBattleStalemate(float distance, float duration, float stalemateSpeed,
            float stalemateAngle)
        {
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
            UnitPathFinding pathfinding = TroopUnitReference.UnitPathFindingRef;
            pathfinding.UpdateVelocity = false;
            Animator anim = TroopUnitReference.GetComponent<Animator>();
            yield return new WaitForTimeOut(duration, () =>
            {
                // The hold ends early on a player move command, a lost or dead target, or a status
                // other than TARGET_LOCK or DODGE.
                DetectTargets(RadarDistance);

                // 若玩家下达过移动指令，则立刻返回
                if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE)
                {
                    return false;
                }

                if (TroopUnitReference == null || TargetSeeking == null || !(TargetSeeking.IsUnitAlive))
                {
                    return false;
                }

                if (TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_LOCK
                    && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    return false;
                }


                // In DODGE the unit keeps 0.5 further from the target than the requested distance.
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, distance + 0.5f,
                        stalemateAngle, Agent);
                }
                else
                {
                    BattleUtility.DirectlyCloseToTarget(TargetSeeking.transform.position, distance, stalemateAngle,
                        Agent);
                }

                Agent.updateRotation = false;
                // The animation speed has a floor of 0.5 and is divided by scale; a velocity of
                // 0.2 at scale 2 gives 0.25.
                anim.SetFloat("Velocity",
                    Mathf.Max(Agent.velocity.magnitude, 0.5f) / TroopUnitReference.transform.localScale.x);

                return true;
            });

            pathfinding.UpdateVelocity = true;

            yield return null;
        }

        /// <summary>
        /// Main AI loop on the owning client: reset status, scan, apply commands, pick a target,
        /// attack, then either stalemate or fall back to the troop.
        /// </summary>
        protected override System.Collections.IEnumerator CoBattle()
        {
            while (!IsInit())
            {
                yield return null;
            }

            if (!TroopUnitReference.InChargeOfThisView)
                yield break;

            while (true)
            {
                // The status is reset each cycle so a leftover TARGET_ATTACK or DODGE does not
                // carry into the next decision.
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                DetectTargets(RadarDistance);

                // A positive value from HandleCommand means wait that long and restart the cycle.
                float attackCD = HandleCommand();
                if (attackCD > 0)
                {
                    yield return new WaitForSeconds(attackCD);
                    continue;
                }

                if (!IsTargetValid)
                {
                    // With no valid target in range, the troop's nearest target is used instead.
                    TargetSeeking = TroopUnitReference.ParentTroop.NearestTarget;
                }

                DispatchEnemies();
                if (!IsTargetValid)
                {
                    yield return null;
                }
                else
                {
                    yield return StartCoroutine(CoBattleAttack(AttackMoveSpeed));
                    // After a hit the unit holds around the target. After a miss or an abandoned
                    // attack it heads back to the troop's destination and waits 1 s.
                    if (_lastHitTarget)
                    {
                        if (Time.time - _lastDamageTime < 5f)
                        {
                            // The distance is drawn from the CurStalemateDistance range, with an
                            // angle offset between -5 and 5.
                            yield return StartCoroutine(CoBattleStalemate(
                                Random.Range(CurStalemateDistance.x, CurStalemateDistance.y),
                                Random.Range(AttackInterval, AttackInterval),
                                StalemateSpeed,
                                Random.Range(-5f, 5f)));
                        }
                    }
                    else
                    {
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true,
                            false);
                        yield return new WaitForSeconds(1f);
                    }
                }
            }
        }
    }
}
