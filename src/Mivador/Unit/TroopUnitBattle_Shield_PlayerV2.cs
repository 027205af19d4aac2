/*
 * Drives a shield-and-sword troop unit in three modes. On remote copies it only eases the
 * displayed shield angle toward the synced value. Under AI control it turns the unit, picks how
 * high to hold the shield when a ranged attack is announced, and runs timed sword strikes. Under
 * player possession it maps camera pitch to shield height and runs the sword swing and shield bash
 * through the phase callbacks of a steady-attack animation event. Shield height is a 0–1 goal held
 * in m_ShieldDirection (broadcast by the owner) and m_shieldDirection; _curShieldDirection eases
 * toward that goal and reaches the animator through a notifier. The possession coroutines fade
 * animator layer 1 between 1 (shield up) and 0 (shield down), while cooldown slot 0 belongs to
 * sword swings and slot 1 to shield bashes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

using LORVIRA;
using Photon.Pun;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Mivador.Unit
{
    public class TroopUnitBattle_Shield_PlayerV2 : TroopUnitBattle_Shield_PlayerV2_Family, IUnitHasShield
    {
        /// <summary>
        /// Sword hit boxes indexed by attack index minus one; PossessAttack always uses attack
        /// index 1, so only element 0 is read here.
        /// </summary>
        [Header("剑近战攻击判定模块")]
        [SerializeField] protected TroopUnitWeaponDetection[] MeeleWeaponDetection_Sword;

        /// <summary>
        /// Hit box for the shield bash; StartAiming's OnAttack handler damages every unit it
        /// returns.
        /// </summary>
        [Header("盾击判定模块")]
        [SerializeField] protected TroopUnitWeaponDetection MeeleWeaponDetection_Shield;
        /// <summary>
        /// Animation event whose PreAttack, Steady, Attack and AfterAttack callbacks pace both
        /// possessed attacks; each handler added here swaps itself for an empty delegate on first
        /// call so it fires once, and RestAnimationSetting is called before a new set is added.
        /// </summary>
        [SerializeField] private UnitAnimationSteadyAttackEvent steady_attack_event;

        /// <summary>
        /// Played on the sword's hit frame in PossessAttack, whether or not anything is struck.
        /// </summary>
        [Header("挥刀音效P1")]
        public TroopUnitSoundProfile SEAttack = new TroopUnitSoundProfile("Unit_DB", "Unit_DB_Atk_Sword_Drop_P1");
        [Header("举盾音效P1")]
        public TroopUnitSoundProfile SEShieldRise = new TroopUnitSoundProfile("Unit_DB", "Unit_DB_Atk_Shield_PickUp_P1");
        [Header("放盾音效P1")]
        public TroopUnitSoundProfile SEShieldSetDown = new TroopUnitSoundProfile("Unit_DB", "Unit_DB_Atk_Shield_Drop_P1");

        /// <summary>
        /// Radius used three ways: Update lowers the shield when the nearest unit is this close,
        /// OnBattleMsg lowers it when any unit is inside this sphere, and NotifyMatesLiftShield
        /// skips mates whose nearest unit lies within this distance of the calling unit.
        /// </summary>
        [Header("遭受远程攻击,并且(ListShiledRange)米距离内没有其他敌人,盾兵将高举盾牌")]
        public float ListShiledRange = 4;

        /// <summary>
        /// Set to a text marker at the start and at the end of the AI attack's animation phase.
        /// </summary>
        public string DebugInfo;

        /// <summary>
        /// Multiplier on DefaultDamage for the shield bash; with 0.5, a unit dealing 40 damage
        /// bashes for 20.
        /// </summary>
        [SerializeField] protected float ShieldAttackFix = 0.5f;

        /// <summary>
        /// Bumped by each StartPossess; ExitPossess copies it at start and stops raising the shield
        /// once the two differ, so an exit overlapping a new possession gives way.
        /// </summary>
        private int m_possessGeneration;

        /// <summary>
        /// Copies tuning values from a data row; a null row leaves the current values untouched.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if (data == null) return;

            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            // Stalemate speed is the midpoint of the given range, e.g. x = 2 and y = 4 gives 3.
            StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2.0f;
            DodgeSpeed = data.MeleeDodgeSpeed;
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
            AttackRange = data.MeleeAttackRange;
        }

        /// <summary>
        /// Wires the shield plumbing once: the eased value, not the goal, drives the
        /// "ShieldDirection" animator float so the pose blends; this component is registered on the
        /// owning unit, cast as TroopUnitShield; and goal changes are sent to other players.
        /// </summary>
        protected override void OnAwake()
        {
            m_curShieldDirectionNotifier.OnValueChanged += (pre, direction) =>
            {
                _anim.SetFloat("ShieldDirection", direction);
            };

            (TroopUnitReference as TroopUnitShield).Battle_Shield = this;
            // Only the instance in charge of the view broadcasts, so a change on a non-owning copy
            // is not sent out.
            m_ShieldDirection.OnValueChanged += (a, b) => {
                if(TroopUnitReference.InChargeOfThisView) (TroopUnitReference as TroopUnitShield).PunShield_ShieldDirection_OthersPlayAnimation(b);
            };
        }

        /// <summary>
        /// Remote copies only ease the shield; the owning copy either runs AI facing and shield
        /// logic or, when possessed, follows the player's aim and sets movement speed.
        /// </summary>
        void Update()
        {
            if (!IsInit()) return;

            if (!TroopUnitReference.InChargeOfThisView)
            {
                // Remote copies ease toward the goal they hold, but skip this while the unit is in
                // network possession mode.
                if (!TroopUnitReference.NetworkIsPossessMode && HasShield)
                {
                    // Each frame closes a share of the gap equal to deltaTime × 3; at 60 fps that
                    // is 5%, so going from 0 toward 1 the value reaches about 0.64 after 20
                    // frames.
                    _curShieldDirection = Mathf.Lerp(_curShieldDirection, m_shieldDirection, Time.deltaTime * 3);
                    m_curShieldDirectionNotifier.Value = _curShieldDirection;
                }
                return;
            }

            if (!TroopUnitReference.IsPossess)
            {
                // Speed is updated first and rotation handed back to the unit by default; each
                // facing branch below that turns the unit itself clears UpdateRotation again.
                UpdateSpeed();

                if (TroopUnitReference != null)
                {
                    TroopUnitReference.UpdateRotation = true;
                }
                if (_nearestUnits != null && _nearestUnits.Count > 0 && _nearestUnits[0] != null)
                {
                    // Compared squared to skip a square root: with range 4, an offset of length 3
                    // (9 ≤ 16) drops the shield goal to 0 even if a ranged warning had raised it.
                    Vector3 gap = gameObject.transform.position.HorizonOffset(_nearestUnits[0].AgentPosition);
                    if (gap.sqrMagnitude <= ListShiledRange * ListShiledRange)
                    {
                        m_ShieldDirection.Value = m_shieldDirection = 0;
                    }
                }
                // Branch order matters: a disabled troop and a troop on a carrier platform return
                // early, so the shield easing at the end of this branch is skipped for them that
                // frame.
                if (!TroopUnitReference.ParentTroop.TroopEnabled)
                {
                    TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2.0f * Time.deltaTime);
                    return;
                }
                else if (TroopUnitReference.ParentTroop.CarrierPlatform != null && null != TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange)
                {
                    // Turns toward the troop's nearest target, measured between troop positions,
                    // and disables the agent's own rotation so it does not override this.
                    Quaternion direct = Quaternion.LookRotation((TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position - TroopUnitReference.ParentTroop.transform.position).x0z(), Vector3.up);
                    TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, direct, 2.0f * Time.deltaTime);
                    Agent.updateRotation = false;
                    return;
                }
                else if (!Agent.hasPath && !IsTargetValid)
                {
                    if (null != TroopUnitReference.EscortDestination)
                    {
                        TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.EscortDestination.rotation, 2.0f * Time.deltaTime);
                    }
                    else if (TroopUnitReference.ParentTroop.NearestTarget == null)
                    {
                        TroopUnitReference.transform.rotation = Quaternion.Lerp(TroopUnitReference.transform.rotation, TroopUnitReference.ParentTroop.transform.rotation, 2.0f * Time.deltaTime);
                        TroopUnitReference.UpdateRotation = false;
                    }
                    else
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, TroopUnitReference.ParentTroop.NearestTarget.gameObject, 720.0f);
                        TroopUnitReference.UpdateRotation = false;
                    }
                }
                else
                {
                    // Moving or engaged: turn toward whatever candidate DetectMgr finds within 5
                    // units, if any.
                    TroopUnit target = DetectMgr.Candidate(gameObject.transform.position, 5.0f);
                    if (target != null)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, target.gameObject, 720.0f);
                        TroopUnitReference.UpdateRotation = false;
                    }
                }
                // Reached only by the AI paths that did not return early above.
                if (HasShield)
                {
                    _curShieldDirection = Mathf.Lerp(_curShieldDirection, m_shieldDirection, Time.deltaTime * 3);
                    m_curShieldDirectionNotifier.Value = _curShieldDirection;
                }
            }
            else
            {
                // Possessed: shield height follows aiming, and speed is set here only outside
                // attack phases.
                if (PossessController.current.IsAiming)
                {
                    if (HasShield)
                    {
                        // Camera pitch clamped to 45–90 maps to height: 90 gives 0, 45 gives 1,
                        // 67.5 gives 0.5. Only the local goal is written, not m_ShieldDirection,
                        // so this aim height does not pass through the broadcasting notifier.
                        m_shieldDirection = (90f - Mathf.Clamp(PossessController.current.CameraAngleY, 45, 90)) / 45f;
                        _curShieldDirection = Mathf.Lerp(_curShieldDirection, m_shieldDirection, Time.deltaTime * 3);
                        m_curShieldDirectionNotifier.Value = _curShieldDirection;
                    }
                }
                else
                {
                    if (HasShield)
                    {
                        // Not aiming resets the goal through m_ShieldDirection too, so other
                        // players see the shield lowered.
                        m_ShieldDirection.Value = m_shieldDirection = 0f;
                        _curShieldDirection = Mathf.Lerp(_curShieldDirection, m_shieldDirection, Time.deltaTime * 3);
                        m_curShieldDirectionNotifier.Value = _curShieldDirection;
                    }
                }

                // The attack callbacks set their own speeds while aim_status is not None;
                // otherwise the unit moves at 1.0× base speed when aiming with a shield and 1.5×
                // in all other cases.
                if (aim_status == AimingStatus.None)
                {
                    if (PossessController.current.IsAiming && HasShield)
                    {
                        TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value * 1.0f;
                    }
                    else
                    {
                        TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value * 1.5f;
                    }
                }
                if (PossessController.current.IsAiming)
                {
                    PossessController.current.SyncTrackingAngle();
                }
            }
        }

        /// <summary>
        /// Spreads a shield raise to the rest of the troop: the caller and non-shield units are
        /// skipped, and a mate is raised to target_direction only if it has no nearest unit or that
        /// unit is at least ListShiledRange from the caller. A null entry ends the loop, so mates
        /// after it are not visited.
        /// </summary>
        protected void NotifyMatesLiftShield(float target_direction = 1)
        {
            foreach (TroopUnit t in TroopUnitReference.ParentTroop.Units)
            {
                if (t == TroopUnitReference)
                {
                    continue;
                }
                if (null == t)
                {
                    return;
                }
                TroopUnitBattle_Shield_PlayerV2 shield = t.TroopUnitBattle as TroopUnitBattle_Shield_PlayerV2;
                if (shield == null)
                {
                    continue;
                }
                // The distance runs from the mate's nearest unit to the calling unit's position,
                // not to the mate's own.
                if (shield._nearestUnits == null || shield._nearestUnits.Count <= 0 || shield._nearestUnits[0] == null || Vector3.Distance(shield._nearestUnits[0].AgentPosition, TroopUnitReference.transform.position) >= ListShiledRange)
                {
                    ListShield(shield, target_direction);
                }
            }
        }

        /// <summary>
        /// Sets both goal fields on the given unit, self or mate, and starts a 5-second linear ease
        /// on its m_easeUnderRangeAttack; null is ignored. The default of 1 is a fully raised
        /// shield.
        /// </summary>
        protected void ListShield(TroopUnitBattle_Shield_PlayerV2 battle, float target_direction = 1)
        {
            if (battle == null)
            {
                return;
            }
            battle.m_ShieldDirection.Value = battle.m_shieldDirection = target_direction;
            battle.m_easeUnderRangeAttack.StartEasing(5.0f, LORVIRAEase.EaseType.linear);
        }
        /// <summary>
        /// Reacts to attack notices unless this unit is already attacking. WILLUNDERATTACK is sent
        /// before a swing lands (see CoBattleAttack) and UNDERATTACK when it hits; a melee sender
        /// becomes the target either way. For a sender with a ranged ability, height is chosen in
        /// this order: lower if a unit is within ListShiledRange, lower if this unit stands over
        /// half a grid cell higher, raise fully if the sender does, otherwise by arc type.
        /// </summary>
        protected override void OnBattleMsg (string msg, object w, object l)
        {
            // 如果被远程攻击
            if (msg == "WILLUNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                // w carries the sender as a TroopUnit, as CoBattleAttack and the possessed attacks
                // pass it.
                TroopUnit enemy = w as TroopUnit;
                if (enemy.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE )
                {
                    TargetSeeking = enemy;
                    float r = UnityEngine.Random.Range(0, 100);
                }

                if (enemy.TroopUnitRangeAbilityType != TroopUnit.TroopUnitRangeAbilityTypeEnum.NONE)
                {
                    // 如果周围有其他单位 盾牌不用举
                    if (Singleton<TroopUnitMgr>.shared.NearestUnits(TroopUnitReference, ListShiledRange, Vector2.zero, false, TroopUnitMgr.DetectTypeEnum.Sphere).Count != 0)
                    {
                        m_ShieldDirection.Value = m_shieldDirection = 0;
                        return;
                    }

                    // 如果對方高度小於自己超過半格
                    if (TroopUnitReference.MassCenter.y - enemy.MassCenter.y > GameUtility.GridSize.y * 0.5f)
                    {
                        m_ShieldDirection.Value = m_shieldDirection = 0;
                        return;
                    }

                    // 如果對方高度大於自己超過半格
                    if (enemy.MassCenter.y - TroopUnitReference.MassCenter.y > GameUtility.GridSize.y * 0.5f)
                    {
                        ListShield(this);
                        NotifyMatesLiftShield();
                        return;
                    }

                    switch (enemy.TroopUnitRangeAbilityType)
                    {
                        case TroopUnit.TroopUnitRangeAbilityTypeEnum.PARABOLIC:
                            // With 1-unit grid cells, a lobbing attacker 5 units away gives 0.75
                            // and one 3 units away gives 0.5; mates are told to use the same
                            // height.
                            if (Vector3.Distance(enemy.MassCenter, TroopUnitReference.MassCenter) > GameUtility.GridSize.x * 4f)
                            {
                                ListShield(this, 0.75f);
                                NotifyMatesLiftShield(0.75f);
                                return;
                            }
                            ListShield(this, 0.5f); // 舉半箇盾牌
                            NotifyMatesLiftShield(0.5f);
                            break;

                        case TroopUnit.TroopUnitRangeAbilityTypeEnum.FLAT:
                            // 超過兩格 不用擋
                            if (Vector3.Distance(enemy.MassCenter, TroopUnitReference.MassCenter) > GameUtility.GridSize.x * 2f)
                            {
                                m_ShieldDirection.Value = m_shieldDirection = 0;
                                return;
                            }
                            ListShield(this, 0.35f); // 搞低盾牌中間 形成斜坡
                            NotifyMatesLiftShield(0.35f);
                            break;

                        default:
                            break;
                    }
                }
            }
            // A landed hit only retargets onto a melee attacker; shield height is left as it is.
            if (msg == "UNDERATTACK" && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                TroopUnit enemy = w as TroopUnit;
                if (enemy.TroopUnitType == TroopUnit.TroopUnitTypeEnum.MELEE)
                {
                    TargetSeeking = enemy;
                    float r = UnityEngine.Random.Range(0, 100);
                }
            }
        }

        /// <summary>
        /// AI melee swing: marks the unit as attacking, closes in unless a target change is due,
        /// warns the target, starts the networked attack animation, then checks the hit 0.3 s later
        /// against the target captured before the wait.
        /// </summary>
        protected override IEnumerator CoBattleAttack(float attackMoveSpeed)
        {
            m_lastAttack = false;

            SetUnitStatus(TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK);

            // On a timed-out approach the coroutine ends before any swing.
            if (!ShouldChangeTarget(AttackRange))
            {
                var moveCo = MoveToTarget(2f, 0.1f, -1f, AttackRange);
                yield return moveCo;
                if (moveCo.IsTimeOut) yield break;
            }

            if (IsTargetValid)
            {
                // Warning the target first lets a shield unit on the other side adjust in its
                // OnBattleMsg before the hit.
                BattleUtility.BattleMsg(TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference, null);

                DebugInfo = "攻击动画";

                TroopUnitReference.AgentResetPath();
                TroopUnitReference.PunSetTrigger("Attack");
                TroopUnitReference.PunSetInteger("AttackIndex", 1);

                // Keeps the swing's target, since TargetSeeking can change during the wait.
                TroopUnit lastTarget = TargetSeeking;

                TroopUnitReference.UnitSound.PlaySound(SEWielding);
                yield return new WaitForSeconds(0.3f);

                // Hit test on centres with 0.25 slack: radii 0.5 and 0.5 with AttackRange 1 hit at
                // up to 2.25 apart.
                if (lastTarget != null && lastTarget.IsUnitAlive && (TroopUnitReference.transform.position - lastTarget.AgentPosition).magnitude <= TroopUnitReference.Radius + lastTarget.Radius + AttackRange + 0.25f)
                {
                    m_lastAttack = true;
                    m_lastAttackTime = Time.time;

                    BattleUtility.BattleMsg(lastTarget.gameObject, "UNDERATTACK", TroopUnitReference, null);
                    lastTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.SLASH);
                }
                else
                {
                    // A miss still records the attack time when the target is alive and not
                    // ranged; the animation is sent back to Idle either way.
                    if (lastTarget != null && lastTarget.IsUnitAlive && lastTarget.TroopUnitType != TroopUnit.TroopUnitTypeEnum.RANGE)
                    {
                        m_lastAttack = true;
                        m_lastAttackTime = Time.time;
                    }

                    TroopUnitReference.PunSetTrigger("Idle");
                }
            }

            // The limit is the larger of two grid cells and the troop's hold radius; when this
            // returns true the coroutine waits 1 second before finishing.
            if (Return2FormationPosIfNecessary(Mathf.Max(GameUtility.GridSize.x * 2f, TroopUnitReference.ParentTroop.HoldRadius)))
            {
                yield return new WaitForSeconds(1);
            }

            DebugInfo = "攻击动画结束";
        }

        #region Possess

        /// <summary>
        /// Entering possession lowers the shield: the mode is flagged over the network, the
        /// generation is bumped so a running ExitPossess stops, and layer 1 fades from its current
        /// weight to 0 over the rest of RiseShieldTime.
        /// </summary>
        public override IEnumerator StartPossess()
        {
            Debug.Log("Entering Shield Possess, Laydown Shield");
            StopCoroutine(ExitPossess());
            m_possessGeneration++;

            TroopUnitReference.PunSetPossessMode(true);

            if (HasShield)
            {
                // Starts part way in proportion to the current weight: with RiseShieldTime 0.4 and
                // weight 0.25 the counter starts at 0.3, so the first frame sets 0.25 and nothing
                // jumps.
                float rise_shield_time_counter = Mathf.Lerp(RiseShieldTime, 0, _anim.GetLayerWeight(1));
                while (rise_shield_time_counter < RiseShieldTime)
                {
                    // Aiming hands the shield to StartAiming, which raises it, so lowering stops;
                    // losing the shield snaps the layer off and sets the "Shield" float over the
                    // network.
                    if (PossessController.current.IsAiming)
                    {
                        yield break;
                    }

                    if (!HasShield)
                    {
                        TroopUnitReference.PunSetLayerWeight(1, 0f);
                        TroopUnitReference.PunSetFloat("Shield", 1f);
                        yield break;
                    }

                    _anim.SetLayerWeight(1, Mathf.Lerp(1f, 0f, rise_shield_time_counter / RiseShieldTime));

                    rise_shield_time_counter += Time.deltaTime;
                    yield return null;
                }

                // Only the final weight goes over the network; the per-frame fade is local.
                TroopUnitReference.PunSetLayerWeight(1, 0f);
            }
            yield return null;
        }

        /// <summary>
        /// Player sword swing, run only when aim_status is None. It waits for cooldown slot 0
        /// (releasing the button cancels), installs one-shot phase handlers, starts the animation
        /// locally and signals other players, then holds until the swing ends or is released from
        /// its Steady hold.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            if (aim_status == AimingStatus.None)
            {
                while (!PossessController.current.CheckPossessAttackCoolDown(0))
                {
                    if (PossessController.current.IsAttackInputReleased)
                    {
                        yield break;
                    }

                    yield return null;
                }

                steady_attack_event.RestAnimationSetting();

                int attackIndex = 1;
                // Restarts this coroutine for a chained swing; unlike the phase handlers below, it
                // does not swap itself for an empty delegate.
                steady_attack_event.OnAttackTrigger += () =>
                {
                    StopCoroutine(PossessAttack());
                    StartCoroutine(PossessAttack());
                };
                steady_attack_event.OnPreAttack += () =>
                {
                    steady_attack_event.OnPreAttack = () =>
                    {
                    };
                    aim_status = AimingStatus.PreAim;
                    TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
                    TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                    _anim.speed = 1f;
                };
                // Steady is the charge hold: while the button is still down the animator freezes
                // at speed 0 until release.
                steady_attack_event.OnSteady += () =>
                {
                    steady_attack_event.OnSteady = () =>
                    {
                    };
                    aim_status = AimingStatus.Steady;
                    TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                    if (!PossessController.current.IsAttackInputReleased)
                    {
                        _anim.speed = 0f;
                    }
                };
                // Hit frame: damages each living unit in the first sword box, tints and notifies
                // it, and shows kill feedback if any died from this hit, hit feedback otherwise.
                // Camera shake and crosshair feedback need a returned list; cooldown slot 0 (0.3
                // s) starts regardless.
                steady_attack_event.OnAttack += () =>
                {
                    steady_attack_event.OnAttack = () =>
                    {
                    };
                    aim_status = AimingStatus.Shooting;

                    List<TroopUnit> _MeeleUnits = MeeleWeaponDetection_Sword[attackIndex - 1].CheckAttackBoxMultiple(1);

                    TroopUnitReference.UnitSound.PlaySound(SEAttack);

                    if (_MeeleUnits != null)
                    {
                        bool killedTarget = false;
                        foreach (var item in _MeeleUnits)
                        {
                            if (item != null && item.IsUnitAlive)
                            {
                                item.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.SLASH);
                                if (!item.IsUnitAlive)
                                    killedTarget = true;
                                if (item.TroopUnitColor != null)
                                    item.TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                                BattleUtility.BattleMsg(item.gameObject, "UNDERATTACK", TroopUnitReference, null);
                            }
                        }
                        if (!killedTarget)
                            UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                        else
                            UI_BattleUI_CrosshairController.current.KillDamageFeedBack();

                        PossessCameraEffect.ImpulseDirection id = PossessCameraEffect.ImpulseDirection.Left;

                        PossessCameraEffect.current.SetImpulse(0.5f, 1.0f);
                        PossessCameraEffect.current.Impulse(PossessCameraEffect.current.Impulse_MeeleAttack, id);
                        PossessCameraEffect.current.SetNoise(0.35f, 0.5f);
                        PossessCameraEffect.current.Noise(PossessCameraEffect.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
                    }

                    PossessController.current.StartPossessAttackCoolDown(0, 0.3f);
                };
                // Holding the button through the end asks for another round via AttackTrigger;
                // otherwise the swing ends. Both paths reset aim_status, which ends the wait loop
                // below.
                steady_attack_event.OnAfterAttack += () =>
                {
                    steady_attack_event.OnAfterAttack = () =>
                    {
                    };
                    TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                    if (!PossessController.current.IsAttackInputReleased)
                    {
                        steady_attack_event.DebugText("Prepare for another round");
                        aim_status = AimingStatus.None;
                        PossessController.current.IsAttack = false;
                        steady_attack_event.AttackTrigger();
                    }
                    else
                    {
                        steady_attack_event.DebugText("No need to continue attack");
                        aim_status = AimingStatus.None;
                        PossessController.current.IsAttack = false;
                    }
                };

                // The local animator starts the swing; other players get only this preparation
                // call now and the release call later.
                TroopUnitReference.AgentResetPath();
                _anim.SetTrigger("Attack");
                _anim.SetInteger("AttackIndex", attackIndex);

                if (TroopUnitReference is TroopUnitShield tus)
                    tus.PunShieldSwordAttack_Preparation_OthersPlayAnimation(attackIndex);

                aim_status = AimingStatus.PreAim;

                PossessController.current.IsAttack = true;

                // Waits for AfterAttack to reset aim_status; in Steady a release resumes the
                // animator, tells other players to swing and leaves early, so IsAttack clears
                // while later phase handlers still fire.
                while (aim_status != AimingStatus.None)
                {
                    if (aim_status == AimingStatus.Steady)
                    {
                        yield return null;
                        if (PossessController.current.IsAttackInputReleased)
                        {
                            _anim.speed = 1f;
                            if (TroopUnitReference is TroopUnitShield tus2)
                                tus2.PunShieldSwordAttack_OthersPlayAnimation();
                            break;
                        }
                    }

                    yield return null;
                }

                PossessController.current.IsAttack = false;

                TroopUnitReference.PunSetSpeed(1f);
            }
        }

        /// <summary>
        /// Raises the shield for aiming and arms the bash. It first waits out any attack in
        /// progress, giving up if aiming ends or the shield is lost, then installs one-shot
        /// handlers and fades layer 1 up; reaching full weight while possessed sets Steady, which
        /// PossessAimingAttack requires.
        /// </summary>
        public override IEnumerator StartAiming()
        {
            while (PossessController.current.IsAttack)
            {
                if (!PossessController.current.IsAiming || !HasShield)
                {
                    yield break;
                }
                yield return null;
            }

            if (TroopUnitReference is TroopUnitShield tus)
                tus.PunUnit_ShieldStrike_Preparation_OhtersPlayAnimation(RiseShieldTime);

            steady_attack_event.RestAnimationSetting();

            steady_attack_event.OnPreAttack += () =>
            {
                steady_attack_event.OnPreAttack = () =>
                {
                };
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.PreAttackAgentSpeedFix;
                _anim.speed = 1.5f;
            };
            // Bash hit: same pattern as the sword, but with the shield box, DefaultDamage ×
            // ShieldAttackFix as blunt damage, a backward camera impulse and cooldown slot 1.
            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () =>
                {
                };
                List<TroopUnit> _MeeleUnits = MeeleWeaponDetection_Shield.CheckAttackBoxMultiple(1);

                TroopUnitReference.UnitSound.PlaySound(SEWielding);

                if (_MeeleUnits != null)
                {
                    bool killedTarget = false;
                    foreach (var item in _MeeleUnits)
                    {
                        if (item != null && item.IsUnitAlive)
                        {
                            item.TakeDamage(TroopUnitReference.DefaultDamage * ShieldAttackFix, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                            if (!item.IsUnitAlive)
                                killedTarget = true;
                            if (item.TroopUnitColor != null)
                                item.TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);
                            BattleUtility.BattleMsg(item.gameObject, "UNDERATTACK", TroopUnitReference, null);
                        }
                    }
                    if (!killedTarget)
                        UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                    else
                        UI_BattleUI_CrosshairController.current.KillDamageFeedBack();

                    PossessCameraEffect.ImpulseDirection id = PossessCameraEffect.ImpulseDirection.Backward;
                    PossessCameraEffect.current.SetImpulse(1.0f, 1.0f);
                    PossessCameraEffect.current.Impulse(PossessCameraEffect.current.Impulse_MeeleAttack, id);
                    PossessCameraEffect.current.SetNoise(0.5f, 1f);
                    PossessCameraEffect.current.Noise(PossessCameraEffect.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
                }

                PossessController.current.StartPossessAttackCoolDown(1, 0.3f);
            };
            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () =>
                {
                };
                aim_status = AimingStatus.None;
                PossessController.current.IsAttack = false;
                _anim.speed = 1f;
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                // While the player keeps aiming, StartAiming runs again: it sets these one-shot
                // handlers anew and returns the unit to Steady so it can bash again.
                if (PossessController.current.IsAiming)
                {
                    StartCoroutine(StartAiming());
                }
            };

            // Mirror of the lowering formula: weight 0 starts at 0; weight 0.5 with RiseShieldTime
            // 0.4 starts at 0.2.
            float rise_shield_time_counter = Mathf.Lerp(0, RiseShieldTime, _anim.GetLayerWeight(1));
            while (true)
            {
                if (!PossessController.current.IsAiming)
                {
                    yield break;
                }

                if (!HasShield)
                {
                    _anim.SetLayerWeight(1, 0);
                    _anim.SetFloat("Shield", 1);
                    yield break;
                }

                _anim.SetLayerWeight(1, Mathf.Lerp(0, 1f, rise_shield_time_counter / RiseShieldTime));

                rise_shield_time_counter += Time.deltaTime;
                // Overshooting snaps the weight to exactly 1; if possession ended meanwhile the
                // shield stays up but Steady is not set.
                if (rise_shield_time_counter > RiseShieldTime)
                {
                    _anim.SetLayerWeight(1, 1f);

                    if (!TroopUnitReference.IsPossess)
                    {
                        break;
                    }

                    aim_status = AimingStatus.Steady;
                    break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Waits out an attack (giving up if aiming resumes or the shield is lost), clears the bash
        /// state, then lowers the shield only if still possessed, broadcasting the lowering first.
        /// null == this uses Unity's overloaded comparison, so the coroutine stops once the
        /// component is destroyed.
        /// </summary>
        public override IEnumerator StopAiming()
        {
            while (PossessController.current.IsAttack)
            {
                if (PossessController.current.IsAiming || !HasShield)
                {
                    yield break;
                }
                yield return null;

                // Checked after yields because the component can be destroyed between frames.
                if (null == this)
                {
                    yield break;
                }
            }

            StopCoroutine(StartAiming());
            steady_attack_event.RestAnimationSetting();

            aim_status = AimingStatus.None;
            yield return null;

            if (null == this)
            {
                yield break;
            }

            if (TroopUnitReference != null && TroopUnitReference.IsPossess)
            {
                if (TroopUnitReference is TroopUnitShield tus)
                    tus.PunStopAim_OthersPlayAnimation(RiseShieldTime);

                // Same proportional start as StartPossess; aiming again hands the shield back to
                // StartAiming.
                float rise_shield_time_counter = Mathf.Lerp(RiseShieldTime, 0, _anim.GetLayerWeight(1));
                while (rise_shield_time_counter < RiseShieldTime)
                {
                    if (PossessController.current.IsAiming)
                    {
                        yield break;
                    }

                    if (!HasShield)
                    {
                        _anim.SetLayerWeight(1, 0);
                        _anim.SetFloat("Shield", 1);
                        yield break;
                    }

                    _anim.SetLayerWeight(1, Mathf.Lerp(1f, 0f, rise_shield_time_counter / RiseShieldTime));

                    rise_shield_time_counter += Time.deltaTime;
                    yield return null;

                    if (null == this)
                    {
                        yield break;
                    }
                }

                _anim.SetLayerWeight(1, 0);

                Debug.Log("Shield Down!");
            }
        }

        /// <summary>
        /// Bash input, accepted only at Steady (shield fully up) with cooldown slot 1 ready. It
        /// only starts the strike animation locally and for other players; damage comes from the
        /// OnAttack handler StartAiming installed.
        /// </summary>
        public override IEnumerator PossessAimingAttack()
        {
            if (aim_status != AimingStatus.Steady || !PossessController.current.CheckPossessAttackCoolDown(1)) yield break;

            PossessController.current.IsAttack = true;

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

            _anim.SetTrigger("ShieldStrikeBack");

            if (TroopUnitReference is TroopUnitShield tus)
                tus.PunUnitShieldStrike_OthersPlayAnimation();

            aim_status = AimingStatus.Shooting;

            yield break;
        }

        /// <summary>
        /// Leaving possession raises the shield back to full, then clears possession mode over the
        /// network. The generation captured at start is compared after each frame, so a newer
        /// StartPossess makes this stop without clearing the mode; losing the shield also ends it
        /// before the mode is cleared.
        /// </summary>
        public override IEnumerator ExitPossess()
        {
            StopCoroutine(StartAiming());
            StopCoroutine(StopAiming());
            Debug.Log("Exiting Shield Possess");
            int possessGeneration = m_possessGeneration;

            if (HasShield)
            {
                // Starts from the current weight: weight 0.75 with RiseShieldTime 0.4 begins at
                // 0.3, leaving 0.1 s of raise.
                float rise_shield_time_counter = Mathf.Lerp(0, RiseShieldTime, _anim.GetLayerWeight(1));
                while (rise_shield_time_counter < RiseShieldTime)
                {
                    if (!HasShield)
                    {
                        _anim.SetLayerWeight(1, 0);
                        _anim.SetFloat("Shield", 1);
                        yield break;
                    }

                    _anim.SetLayerWeight(1, Mathf.Lerp(0f, 1f, rise_shield_time_counter / RiseShieldTime));

                    rise_shield_time_counter += Time.deltaTime;
                    yield return null;

                    if (possessGeneration != m_possessGeneration)
                    {
                        yield break;
                    }
                }

                _anim.SetLayerWeight(1, 1);
            }

            TroopUnitReference.PunSetPossessMode(false);

            yield return null;
        }

        #endregion

    }
}
