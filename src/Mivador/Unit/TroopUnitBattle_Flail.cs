/*
 * Drives a flail unit's combat under AI control and under player possession. Under AI, Update
 * keeps the unit facing the troop, its nearest target or a nearby candidate, and CoBattleAttack
 * closes to range, starts the swing, waits 0.3 s and deals blunt damage if the target is still
 * within reach. Under possession, PossessAttack waits out the cooldown, then hooks animation stage
 * callbacks on steady_attack_event that move aim_status through PreAim, Steady and Shooting and
 * back to None, holding the swing while the attack input is held and hitting every unit in the
 * weapon's detection box. Swings are mirrored to other clients through TroopUnitFlail's RPC
 * helpers.
 */
namespace Mivador.Unit
{
    using Photon.Pun;
    using Photon.Realtime;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using LORVIRA;
    using UnityEngine;
    using UnityEngine.AI;
    using Random = UnityEngine.Random;

    /// <summary>
    /// 链锤兵
    /// </summary>
    public class TroopUnitBattle_Flail : TroopUnitBattle_Shield_PlayerV2_Family
    {
        /// <summary>
        /// Hit boxes for possessed swings, indexed by attack index minus one; PossessAttack only
        /// ever reads entry 0.
        /// </summary>
        [Header("链锤近战攻击判定模块")] [SerializeField] protected TroopUnitWeaponDetection[] MeeleWeaponDetection;

        /// <summary>
        /// Animation event relay whose stage callbacks PossessAttack assigns for each swing and
        /// whose AttackTrigger starts a chained swing.
        /// </summary>
        [SerializeField] 
        private UnitAnimationSteadyAttackEvent steady_attack_event;
        
        /// <summary>
        /// Stage label written by CoBattleAttack when its swing starts and ends; nothing in this
        /// class reads it.
        /// </summary>
        public string DebugInfo;

        /// <summary>
        /// 抬手音效P1
        /// </summary>
        [Header("抬手音效P1")] public TroopUnitSoundProfile SEPreAttack = new TroopUnitSoundProfile("Unit_LCB", "Unit_LCB_Atk_LianChui_PickUp_P1");
        /// <summary>
        /// 挥动音效P1
        /// </summary>
        [Header("挥动音效P1")] public TroopUnitSoundProfile SEAttack = new TroopUnitSoundProfile("Unit_LCB", "Unit_LCB_Atk_LianChui_Drop_P1");

        /// <summary>
        /// Wraps the unit's Animator and must be bound to the unit's object in OnAwake before any
        /// trigger, integer or speed call.
        /// </summary>
        protected Mivador.Animation.AnimatorHelper _animator = new Mivador.Animation.AnimatorHelper();
     
      
        /// <summary>
        /// Copies the melee-related battle values from a data row; a null row leaves every current
        /// value unchanged.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if (data == null)
            {
                return;
            }

            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            AttackRange = data.MeleeAttackRange;
            // Stalemate speed is the midpoint of the given range, so x = 2 and y = 4 give 3.
            StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2f;
            DodgeSpeed = data.MeleeDodgeSpeed;
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
        }

        /// <summary>
        /// Registers this component on its owning flail unit so the unit's RPC handlers can reach
        /// its sound profiles, then binds the animator helper to the unit's object.
        /// </summary>
        protected override void OnAwake()
        {
            (TroopUnitReference as TroopUnitFlail).Battle_Flail = this;
            _animator.Init(TroopUnitReference.gameObject);  
        }

        /// <summary>
        /// Runs only on the client that owns the unit's view. Unpossessed units update speed and
        /// facing each frame; possessed units on non-mobile platforms keep the tracking angle in
        /// sync while aiming or mid-swing.
        /// </summary>
        void Update()
        {
            if (!IsInit())
            {
                return;
            }

            if (!TroopUnitReference.InChargeOfThisView)
            {
                return;
            }

            if (!TroopUnitReference.IsPossess)
            {
                UpdateSpeed();
                if (TroopUnitReference != null)
                {
                    TroopUnitReference.UpdateRotation = true;
                }
                
                // With the troop disabled, the unit eases toward the troop's heading at 2 times
                // the frame time per frame and skips any target facing.
                if (TroopUnitReference.ParentTroop.TroopEnabled == false)
                {
                    TroopUnitReference.transform.rotation = Quaternion.Lerp(
                        TroopUnitReference.transform.rotation,
                        TroopUnitReference.ParentTroop.transform.rotation,
                        2 * Time.deltaTime);
                    return;
                }

                // With no path and no valid target, the unit faces its troop or the troop's
                // nearest target instead.
                if (!Agent.hasPath && !IsTargetValid)
                {
                    LookAtTroopOrTroopNearestTarget(720);
                    return;
                }
                else
                {
                    // Otherwise a candidate found by DetectMgr around the unit's position takes
                    // over facing, and UpdateRotation is switched off while it does.
                    TroopUnit target = DetectMgr.Candidate(transform.position, 5);
                    if (target != null)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, target.gameObject, 720);
                        TroopUnitReference.UpdateRotation = false;
                        return;
                    }
                }
            }
            else if(!Application.isMobilePlatform)
            {
                // Sync runs while the controller reports aiming or while a possessed swing is in
                // any stage other than None.
                if(CurrentBaseT<PossessController>.current.IsAiming || aim_status != TroopUnitBattleBase.AimingStatus.None)
                {
                    CurrentBaseT<PossessController>.current.SyncTrackingAngle(3600, null);
                }
            }
        }

        /// <summary>
        /// Retargets to a melee attacker that is about to strike or has struck, unless this unit is
        /// already attacking; both messages follow the same rule.
        /// </summary>
        protected override void OnBattleMsg(string msg, object w, object l)
        {
            if (msg == "WILLUNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                TroopUnit a = w as TroopUnit;

                if (a.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = a;
                }
            }

            if (msg == "UNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                TroopUnit a = w as TroopUnit;

                if (a.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = a;
                }
            }
        }

        /// <summary>
        /// 战斗 - 攻击 动画
        /// </summary>
        protected override IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            // Cleared first so that a swing which misses or is aborted leaves no hit recorded.
            m_lastAttack = false;

            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

            // The approach runs only when the current target is kept; if it times out, the attack
            // ends without a swing.
            if (!ShouldChangeTarget(AttackRange))
            {
                var move2Target =
                    MoveToTarget(
                        duration:2, 
                        0.1f, 
                        -1, 
                        AttackRange);
                yield return move2Target; ;
                if (move2Target.IsTimeOut)
                {
                    yield break;
                }
            }
            
            if (IsTargetValid)
            {
                // Warns the target before the swing so that its own message handler can retarget
                // to this unit.
                BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);

                DebugInfo = "攻击动画";

                TroopUnitReference.AgentResetPath();

                // In multiplayer, other clients replay the same swing animation and wielding sound
                // through an RPC.
                if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == true)
                {
                    (TroopUnitReference as TroopUnitFlail).PunFlailAttack_OthersJustPlayAnimation();
                }
                _animator.SetTrigger("Attack");
                _animator.SetInteger("AttackIndex", 1);

                // The target is captured now because TargetSeeking can change during the wait, for
                // example when another melee attacker's message retargets this unit.
                TroopUnit lastTarget = TargetSeeking;

                TroopUnitReference.UnitSound.PlaySound(SEWielding);

                // Damage lands 0.3 s after the swing starts, and only if the captured target is
                // alive and within both radii plus AttackRange plus 0.25. With radii of 0.5 each
                // and a range of 1, a target up to 2.25 away is hit; otherwise the animator
                // returns to Idle.
                yield return new WaitForSeconds(0.3f);
                if (lastTarget != null && lastTarget.IsUnitAlive == true)
                {
                    float dist = (TroopUnitReference.transform.position - lastTarget.AgentPosition).magnitude; 
                    
                    if (dist <= (TroopUnitReference.Radius + lastTarget.Radius + AttackRange + 0.25f))
                    {
                        // Records that this swing landed and when it did.
                        m_lastAttack = true;
                        m_lastAttackTime = Time.time;
                        BattleUtility.BattleMsg(lastTarget.gameObject, "UNDERATTACK", TroopUnitReference, null);
                        
                        lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                    }
                    else
                    {
                        _animator.SetTrigger("Idle");
                    }
                }
                else
                {
                    _animator.SetTrigger("Idle");
                }
            }

            DebugInfo = "攻击动画结束";
        }
         
        #region 范围攻击

        /// <summary>
        /// Runs one player-driven swing. It exits at once while aiming; otherwise it waits for
        /// cooldown slot 0, wires the stage callbacks, starts the animation and loops until the
        /// stages return to None or a chained swing begins.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            //非瞄准模式才会执行范围近战攻击
            if (aim_status != TroopUnitBattleBase.AimingStatus.None)
            {
                yield break;
            }

            //等待新一次攻击CD，期间松手则放弃
            while (!CurrentBaseT<PossessController>.current.CheckPossessAttackCoolDown(0))
            {
                // Releasing the attack input during the cooldown wait cancels the swing before
                // anything has started.
                if (CurrentBaseT<PossessController>.current.IsAttackInputReleased)
                {
                    yield break;
                }

                yield return null;
            }


            // Animation settings are reset before the callbacks are attached, so the new swing
            // begins from reset settings.
            steady_attack_event.RestAnimationSetting();
            //现只有一种攻击
            int attackIndex = Random.Range(1, 2);
            // Unity's integer Random.Range excludes its upper bound, so attackIndex is always 1.
            // The chained flag is set when the animation's attack trigger starts a new
            // PossessAttack; this coroutine then leaves without touching the state the new one
            // owns.
            bool chained = false;
 
            //动画触发攻击
            steady_attack_event.OnAttackTrigger += () =>
            {
                chained = true;
                this.StartCoroutine(PossessAttack());
            };

            //预备蓄力
            steady_attack_event.OnPreAttack += () =>
            {
                // Each stage callback first replaces itself with an empty action, so a repeated
                // animation event does not run the stage again.
                steady_attack_event.OnPreAttack = () => { };

                aim_status = TroopUnitBattleBase.AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                // Wind-up speed is the relay's fix factor times the base speed; a factor of 0.5
                // with a base speed of 4 gives 2.
                TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;

                TroopUnitReference.UnitSound.PlaySound(SEPreAttack);
            };

            //蓄力完成，进入准心锁定 锁定状态
            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () => { };

                aim_status = TroopUnitBattleBase.AimingStatus.Steady;
                TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;

                // If the input is still held when steady is reached, the animation freezes at
                // speed 0, and the main loop resumes it on release.
                if (CurrentBaseT<PossessController>.current.IsAttackInputReleased == false)
                {
                    _animator.SetSpeed(0);
                }
            };

            //攻击动作
            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () => { };

                // The 1-second cooldown on slot 0, started at the end of this callback, is what
                // the wait loop at the start of the next PossessAttack checks, whether or not
                // anything was hit.
                TroopUnitReference.UnitSound.PlaySound(SEAttack);
                
                aim_status = TroopUnitBattleBase.AimingStatus.Shooting;
                // Every alive unit in the box takes blunt damage, is tinted white and receives
                // UNDERATTACK. The crosshair shows kill feedback if any hit unit died and hit
                // feedback otherwise.
                var targets = MeeleWeaponDetection[attackIndex - 1].CheckAttackBoxMultiple(1);
                if (targets != null)
                {
                    bool hasKill = false;
                    PossessCameraEffect.ImpulseDirection direction;

                    for (int i = 0; i < targets.Count; i++)
                    {
                        if (targets[i] != null && targets[i].IsUnitAlive == true)
                        {
                            targets[i].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                            if (targets[i].IsUnitAlive == false)
                            {
                                hasKill = true;
                            }

                            if (targets[i].TroopUnitColor != null)
                            {
                                targets[i].TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                            }

                            BattleUtility.BattleMsg(targets[i].gameObject, "UNDERATTACK", 
                                TroopUnitReference, null);
                        }
                    }

                    if (hasKill == false)
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.HitDamageFeedBack();
                    }
                    else
                    {
                        CurrentBaseT<UI_BattleUI_CrosshairController>.current.KillDamageFeedBack();
                    }

                    direction = PossessCameraEffect.ImpulseDirection.Up;
                    // Camera impulse and noise play only when detection returned a list, not when
                    // it returned null.
                    CurrentBaseT<PossessCameraEffect>.current.SetImpulse(1, 1);
                    CurrentBaseT<PossessCameraEffect>.current.Impulse(CurrentBaseT<PossessCameraEffect>.current.Impulse_MeeleAttack, direction);

                    CurrentBaseT<PossessCameraEffect>.current.SetNoise(1, 1);
                    CurrentBaseT<PossessCameraEffect>.current.Noise(CurrentBaseT<PossessCameraEffect>.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
                }
                //This round attack is complete
                CurrentBaseT<PossessController>.current.StartPossessAttackCoolDown(0, 1f);
            };

            //攻击完成, 返回 None状态 执行动作
            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () => { };

                // Restores normal speed, then either chains another swing while the input is still
                // held, through AttackTrigger, whose callback starts a new PossessAttack, or
                // resets the animation settings.
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                
                if (CurrentBaseT<PossessController>.current.IsAttackInputReleased == false)
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = TroopUnitBattleBase.AimingStatus.None;
                    CurrentBaseT<PossessController>.current.IsAttack = false;
                    steady_attack_event.AttackTrigger();

                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = TroopUnitBattleBase.AimingStatus.None;
                    CurrentBaseT<PossessController>.current.IsAttack = false;
                    steady_attack_event.RestAnimationSetting();
                }
            };

            // Clears the agent's path before the swing animation starts, then mirrors the wind-up
            // to other clients with the same index.
            TroopUnitReference.AgentResetPath();

            _animator.SetTrigger("Attack");
            _animator.SetInteger("AttackIndex", attackIndex);

            (TroopUnitReference as TroopUnitFlail).PunFlailPossessAttack_Preparation_OthersJustPlayAnimation(attackIndex);

            // PreAim is set here, ahead of the OnPreAttack callback, because aim_status was None
            // on entry and the loop below would otherwise end at once.
            aim_status = TroopUnitBattleBase.AimingStatus.PreAim;
            CurrentBaseT<PossessController>.current.IsAttack = true;

            while (aim_status != TroopUnitBattleBase.AimingStatus.None && !chained)
            {
                // While Steady, releasing the input resumes the frozen animation locally and on
                // other clients, then leaves the loop.
                if (aim_status == TroopUnitBattleBase.AimingStatus.Steady)
                {
                    yield return null;
                    if (CurrentBaseT<PossessController>.current.IsAttackInputReleased == true)
                    {
                        _animator.SetSpeed(1);
                        (TroopUnitReference as TroopUnitFlail).PunFlailPossessAttack_OthersJustPlayAnimation();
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

            // Reached after a release or when the stages return to None; clears the attack flag
            // and restores normal animation speed.
            CurrentBaseT<PossessController>.current.IsAttack = false;
            _animator.SetSpeed(1);
        }

        /// <summary>
        /// Aiming attacks are not used by this unit, so the coroutine ends immediately.
        /// </summary>
        public override IEnumerator PossessAimingAttack()
        { 
            yield break;
        }
        
        #endregion
    }
}
