/*
 * Runs the battle behaviour of a spear unit, both under AI control and while a player possesses
 * it. It builds on the melee battle base. ModeNotifier holds the stance: 0 is spear lowered and
 * idle, 1 is the braced "PrepareAttack" pose. Each change updates the local animator and is
 * replayed on other clients through TroopUnitSpearMan. CoBattle is the AI loop. On each pass it
 * detects targets, keeps the troop command in line with the schiltron property and picks a stance.
 * It then runs either the building attack (CoBattleAttackSpecialMode) or the two-step thrust
 * (CoBattleAttack). LateUpdate sets facing and agent speed every frame. In possession,
 * PossessAttack does a kick, and StartAiming, PossessAimingAttack and StopAiming run an aimed stab
 * paced by animation events on steady_attack_event.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using LORVIRA;
namespace Mivador.Unit  {
    public class TroopUnitBattle_SpearMan : TroopUnitBattleMelee
    {

        [Header("架枪音效P1")]
        public TroopUnitSoundProfile SEPreAttack = new TroopUnitSoundProfile("Unit_QiangB", "Unit_QiangB_Atk_Stab_Down_P1");
        [Header("抬枪音效P1")]
        public TroopUnitSoundProfile SEPutDown = new TroopUnitSoundProfile("Unit_QiangB", "Unit_QiangB_Atk_Stab_Up_P1");
        /// <summary>
        /// Played when the aimed possessed stab reaches its attack event in PossessAimingAttack.
        /// </summary>
        [Header("突刺音效P1")]
        public TroopUnitSoundProfile SEStab = new TroopUnitSoundProfile("Unit_QiangB", "Unit_QiangB_Atk_Stab_DropIn_P1");
        /// <summary>
        /// Played near the end of PossessAttack whether or not the kick found a target.
        /// </summary>
        [Header("附身脚踢音效")]
        public TroopUnitSoundProfile SEPossessKick = new TroopUnitSoundProfile("Unit_Common_Atk", "Unit_Common_Atk_Whoosh_P3");

        /// <summary>
        /// Compared, squared, with the distance from the troop centre to the troop's nearest
        /// target. It is used by NearestEnemyCloseEnough and ShouldMoveSlowly.
        /// CoBattleFirstStalemate uses this value plus 2 as its give-up range: with 6, an enemy
        /// beyond 8 units ends the stalemate.
        /// </summary>
        [Header("枪兵放下长枪，准备战斗的距离")]
        public float ReadyForBattleDistance = 6;
        [Header("长矛矛头")]
        public Transform SpearHead;

        /// <summary>
        /// Agent speed used while the unit must move slowly. CoBattle sets it on each slow pass,
        /// and the easing started after leaving schiltron keeps reapplying it.
        /// </summary>
        [Header("枪阵时移动速度")]
        public float SchiltronSpeed = 0.5f;

        /// <summary>
        /// Easing length passed to m_easeSchiltronModeSwitch.StartEasing when schiltron is switched
        /// off. While it runs, a MOVE unit keeps SchiltronSpeed.
        /// </summary>
        [Header("枪阵切换回正常模式时，一段时间内，仍然保持枪阵模式下的移动速度")]
        public float SchiltronSpeedDuratinAfterSwitchToNormalMode = 0.5f;

        /// <summary>
        /// Extra gap added to both radii for the thrust range in CoBattleAttack. Radii 0.5 and 0.5
        /// with 1.0 give 2.0 horizontal units, checked as a squared distance below 4.0.
        /// </summary>
        [Header("枪兵攻击距离")]
        public float AttackDistance = 1.0f;

        /// <summary>
        /// CoBattleAttack gives up before raising the spear if the full 3D distance is at least own
        /// radius + this + target radius.
        /// </summary>
        [Header("枪兵预备攻击距离")]
        public float PrepareAttackDistance = 3.0f;

        [Header("击退距离")]
        public float KnockBackDistance = 0.5f;

        /// <summary>
        /// About 0.267 seconds (0.25 × 1.0666667). It is passed to PunKnockBack together with
        /// KnockBackDistance when an AI thrust lands.
        /// </summary>
        [Header("击退时间")]
        public float KnockBackDuration = 0.25f * 1.0666667f;

        /// <summary>
        /// Stance value: 0 lowered, 1 braced. Assigning Value reaches the handler subscribed in
        /// OnAwake. OnTroopSpecialStatusEnter uses ValueWithoutNotify to change it without that
        /// handler and sets the animator itself.
        /// </summary>
        protected MivadorValueChangedNotifyInt ModeNotifier = new MivadorValueChangedNotifyInt();

        /// <summary>
        /// Hit volume for the aimed possessed stab. It can return several targets through
        /// CheckAttackBoxMultiple.
        /// </summary>
        [Header("长矛近战攻击判定模块")]
        [SerializeField] protected TroopUnitWeaponDetection MeeleWeaponDetection;
        /// <summary>
        /// Animation-event relay for the aimed stab. PossessAimingAttack installs its phase
        /// callbacks, and its PreAttackAgentSpeedFix and SteadyAgentSpeedFix scale the agent speed
        /// in those phases.
        /// </summary>
        [SerializeField] private UnitAnimationSteadyAttackEvent steady_attack_event;

        /// <summary>
        /// Hit volume for the possessed kick. PossessAttack waits its WeaponDetectionDelay and then
        /// takes a single target from it.
        /// </summary>
        [Header("踢人攻击判定模块")]
        [SerializeField] protected TroopUnitWeaponDetection KickMeeleWeaponDetection;

        /// <summary>
        /// Set in OnAwake by casting TroopUnitReference. OnAwake dereferences it at once, so the
        /// reference must be a TroopUnitSpearMan.
        /// </summary>
        protected TroopUnitSpearMan TroopUnitReferenceSpearMan;

        /// <summary>
        /// Evaluated on every read from the parent troop's "KeyAbilitySchiltron" property. It is
        /// false when the unit has no parent troop.
        /// </summary>
        protected bool SchiltronMode => TroopUnitReference.ParentTroop?.ContainsProperty("KeyAbilitySchiltron") ?? false;

        /// <summary>
        /// Drives the short grace period after leaving schiltron. OnSchiltronMode starts it and
        /// OnTroopSpecialStatusEnter cancels it.
        /// </summary>
        protected LORVIRAEase m_easeSchiltronModeSwitch = new LORVIRAEase();

        private void OnDrawGizmos()
        {
            if (IsTargetValid)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawLine(TroopUnitReference.gameObject.transform.position, TargetSeeking.gameObject.transform.position);
            }
        }

        /// <summary>
        /// Copies per-unit tuning into the inherited battle fields. A null item leaves them
        /// untouched. StalemateSpeed takes the midpoint of the given range, so (1, 3) gives 2.
        /// </summary>
        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            if (null == data) return;
            AttackInterval = data.AttackInterval;
            StalemateDistance = data.StalemateDistance;
            StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2;
            DodgeSpeed = data.MeleeDodgeSpeed;
            AttackMoveSpeed = data.MeleeAttackMoveSpeed;
        }

        /// <summary>
        /// Sets the stance to 0 before any handler is attached, so this first assignment triggers
        /// no animation or network call. Buildings are also made a valid extra target type for this
        /// unit.
        /// </summary>
        protected override void OnAwake()
        {
            TroopUnitReferenceSpearMan = TroopUnitReference as TroopUnitSpearMan;
            TroopUnitReferenceSpearMan.AdditionalTargetBuildingType = TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT;
            ModeNotifier.Value = 0;
            // During the post-schiltron easing, a unit under a plain MOVE command is held at
            // SchiltronSpeed on every easing step. Units given other commands keep the speed set
            // elsewhere.
            m_easeSchiltronModeSwitch.OnEasing += (float percent) =>
        {
            if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE)
                TroopUnitReference.Agent.speed = SchiltronSpeed;
        };
            // Applies a stance change locally and then forwards the new value to other clients.
            // Values other than 0 and 1 only get forwarded.
            ModeNotifier.OnValueChanged += (int a, int newMode) =>
            {
                switch (newMode)
                {
                    // Lowering stops the walk blend, drops the braced bool and returns the
                    // animator to Idle.
                    case 0:
                        SetMoveAnimationSpeed(0);
                        _anim.SetBool("PrepareAttack", false);
                        _anim.SetTrigger("Idle");
                        break;
                    case 1:

                        // Bracing freezes the walk blend only when moving slowly. It disables
                        // agent rotation so that the facing code in LateUpdate decides where the
                        // unit looks.
                        if (ShouldMoveSlowly())
                            SetMoveAnimationSpeed(0);
                        Agent.updateRotation = false;
                        _anim.ResetTrigger("Idle");
                        _anim.SetBool("PrepareAttack", true);
                        break;
                }
                TroopUnitReferenceSpearMan.PunUnit_SpearMode_OthersPlayAnimation(newMode);
            };
        }

        /// <summary>
        /// Every stance request goes through here, and while ShouldMoveSlowly is true any request
        /// becomes 1. StartPossess and LateUpdate assign ModeNotifier.Value directly and so skip
        /// this override.
        /// </summary>
        protected void SetMode(int newMode)
        {
            if (ShouldMoveSlowly())
                newMode = 1;
            ModeNotifier.Value = newMode;
        }

        protected override void AfterInit()
        {
        }

        /// <summary>
        /// Removes HERO from the troop radar's detection mask, leaving other type flags set. Needs
        /// ParentTroop to exist when Start runs.
        /// </summary>
        private void Start()
        {
            var _radar = TroopUnitReference.ParentTroop.transform.GetComponentInChildren<TroopRadar>();
            if (_radar != null)
                _radar.DetectUnitType &= ~TroopUnit.TroopUnitTypeEnum.HERO;
        }

        /// <summary>
        /// Runs only on the client in charge of this unit. The non-possessed branch handles stance
        /// upkeep, speed and facing; the possessed branch only keeps the aim angle synced.
        /// </summary>
        private void LateUpdate()
        {
            if (!IsInit()) return;
            if (!TroopUnitReference.InChargeOfThisView) return;
            if (!TroopUnitReference.IsPossess)
            {
                // An operator unit is forced back to the lowered stance every frame.
                if (TroopUnitReference.IsOperator)
                    ModeNotifier.Value = 0;
                if (null != TroopUnitReference && null != TroopUnitReference.Agent)
                {
                    // While braced with no escort target, speed is held at 0.5. When moving
                    // slowly, the walk blend follows real velocity × 8, so 0.5 m/s gives 4.
                    // Otherwise the unit runs at its current AgentSpeed value.
                    if (1 == ModeNotifier.Value && null == TroopUnitReference.ParentTroop.EscortTarget)
                    {
                        TroopUnitReference.Agent.speed = 0.5f;
                        if (ShouldMoveSlowly())
                            SetMoveAnimationSpeed(TroopUnitReference.Agent.velocity.magnitude * 8.0f);
                    }
                    else
                        TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                }
                // Puts the braced bool back if something else cleared it while the stance is still
                // 1.
                if (1 == ModeNotifier.Value && _anim.GetBool("PrepareAttack") == false)
                    _anim.SetBool("PrepareAttack", true);

                // Turns toward the target at up to 720 degrees per second while braced or while
                // attacking, locking or dodging. Agent rotation is turned off so it cannot undo
                // this.
                if (ModeNotifier.Value == 1 ||
                    (
                        TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK ||
                        TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK ||
                        TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE
                    )
                )
                {
                    LookAtTroopUnitTarget(720f);
                    Agent.updateRotation = false;
                }
                // With no path and no valid target, the unit first turns toward the troop's
                // nearest target even beyond radar range. If there is none, it eases back to the
                // troop's rotation with a factor of 2 × deltaTime, about 0.033 per frame at 60
                // fps.
                if (false == Agent.hasPath && !IsTargetValid)
                {
                    if (null == TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange)
                    {
                        TroopUnitReference.transform.rotation = Quaternion.Lerp(
                            TroopUnitReference.transform.rotation,
                            TroopUnitReference.ParentTroop.transform.rotation,
                            2f * Time.deltaTime);
                        Agent.updateRotation = false;
                    }
                    else
                    {
                        BattleUtility.FaceTarget(
                            TroopUnitReference.gameObject,
                            TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.gameObject,
                            720f);
                        Agent.updateRotation = false;
                    }
                }
            }
            else
            {
                // While possessed, only aiming or attacking keeps the tracking angle synced, at
                // 1800 degrees per second.
                if (PossessController.current.IsAiming || PossessController.current.IsAttack)
                    PossessController.current.SyncTrackingAngle(1800f);
            }
        }

        protected override void OnBattleMsg(string msg, object w, object l)
        {

        }
        protected void SetMoveAnimationSpeed(float speed)
        {
            _anim.SetFloat("Velocity", speed);
        }

        /// <summary>
        /// Single strike against a building or a lone locked target. The reach threshold is 0.5 +
        /// target radius + own radius; radii 2 and 0.5 give 3, checked squared as 9. The previous
        /// TargetSeeking is saved so the default path can restore it.
        /// </summary>
        protected IEnumerator CoBattleAttackSpecialMode(TroopUnit tuTarget)
        {
            TroopUnit preTargetSeeking = TargetSeeking;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            var attackBuildingDistance = 0.5f;

            //当前长枪兵的目的地没有在建筑物攻击范围内
            //那么，改为沿着当前长枪兵和建筑物中心连线的方向，建筑物边缘的点
            if ((TroopUnitReference.Agent.destination - tuTarget.transform.position).sqrMagnitude > 
                (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius) * (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius))
            {
                // When the current destination is out of reach, a building is approached at its
                // edge along the line from its centre toward this unit. Any other target is
                // approached at its centre.
                var dir = (transform.position - tuTarget.transform.position).normalized;
                var destination = (tuTarget is TroopUnitBuilding) ?
                    tuTarget.transform.position + dir * tuTarget.Radius
                    : tuTarget.transform.position;
                TroopUnitReference.SetDestination(destination, false);
            }
            // If more than 5 units of path remain, this call ends here. The unit stays in
            // TARGET_ATTACK and keeps walking, and CoBattle decides again on a later pass.
            if (true == TroopUnitReference.AgentHasPath && TroopUnitReference.Agent.remainingDistance > 5)
            {
            }
            else
            {
                // Waits up to 2 seconds for the target to come within reach. If the target is
                // destroyed or dies, the unit heads back to the troop centre and stops. A timeout
                // ends the call without striking.
                var time = 2.0f;
                while (time > 0)
                {
                    if (null == tuTarget)
                    {
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.transform.position);
                        yield break;
                    }
                    if (false == tuTarget.IsUnitAlive)
                    {
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.transform.position);
                        yield break;
                    }
                    TargetSeeking = tuTarget;
                    if ((tuTarget.transform.position - transform.position).sqrMagnitude <=
                        (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius) * (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius))
                    {
                        break;
                    }
                    else
                    {
                        time -= Time.deltaTime;
                        if (time <= 0)
                        {
                            yield break;
                        }
                        yield return null;
                    }
                }
                if ((tuTarget.transform.position - transform.position).sqrMagnitude >
                    (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius) * (attackBuildingDistance + tuTarget.Radius + TroopUnitReference.Radius))
                {
                    yield break;
                }
                // Once in reach, the path is cleared and the unit spends 0.5 seconds turning to
                // face the target.
                TroopUnitReference.Agent?.ResetPath();
                time = 0.5f;

                while (time > 0)
                {
                    LookAtTroopUnitTarget(720f);
                    time -= Time.deltaTime;
                    yield return null;
                }

                // The first custom building action whose IsValid passes replaces the default
                // strike. It runs with a 0.5-second lead-in and a 1-second tail, then the
                // coroutine ends without the restore steps below.
                if (null != BattleMgr?.listAttackBuildingCustom)
                {
                    foreach (var action in BattleMgr.listAttackBuildingCustom.EmptyIfNull())
                    {
                        if (action.IsValid(TroopUnitReference, tuTarget, _nearestUnits))
                        {
                            yield return new WaitForSeconds(0.5f);
                            yield return action.CoAttack(TroopUnitReference, tuTarget, _nearestUnits);
                            yield return new WaitForSeconds(1f);
                            yield break;
                        }
                    }
                }

                // Default strike: animation 4 on all clients, blunt damage 0.3 seconds later if
                // the target still lives, then Idle after another 0.3 seconds. The unit then
                // returns to the troop centre as TARGET_LOCK with its previous target, and a final
                // 0.5-second pause follows.
                TroopUnitReference.PunPlayAttackAnimation(4, RpcTarget.All);
                yield return new WaitForSeconds(0.3f);
                if (null != tuTarget && tuTarget.IsUnitAlive)
                {
                    tuTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.BLUNT);
                    m_lastAttackTime = Time.time;
                }
                yield return new WaitForSeconds(0.3f);
                TroopUnitReference.PunSetTrigger("Idle", RpcTarget.All);
                TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.transform.position);
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;
                TargetSeeking = preTargetSeeking;
                yield return new WaitForSeconds(0.5f);
            }
        }

        /// <summary>
        /// Two-step thrust: raise the spear (AttackIndex 1), wait until the nearest enemy is within
        /// reach, then thrust (AttackIndex 2). Each of these loops runs at most once and acts as a
        /// guard. Unless moving slowly or in schiltron, the unit must have no path and be within
        /// 0.5 of its troop slot.
        /// </summary>
        protected IEnumerator CoBattleAttack()
        {
            while (false == ShouldMoveSlowly() && false == SchiltronMode)
            {
                if (Agent.hasPath) yield break;
                if (false == TroopUnitReference.IsWithinTroopDestination(0.5f)) yield break;
                break;
            }
            // Status is cleared first, so a missing target leaves the unit at NONE. With a target
            // it becomes TARGET_ATTACK, and it still exits if the target is outside prepare range
            // or the stance is lowered.
            DetectTargets();
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
            if (false == IsTargetValid) yield break;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            if ((TargetSeeking.transform.position - TroopUnitReference.transform.position).magnitude >= TroopUnitReference.Radius + PrepareAttackDistance + TargetSeeking.Radius) yield break;
            if (ModeNotifier.Value == 0) yield break;
            if (!ShouldMoveSlowly()) SetMoveAnimationSpeed(0);
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 1);
            // The raise plays at double speed. 0.16666667 / 2 waits about 0.083 seconds before
            // normal speed is restored.
            _anim.speed = 2;
            TroopUnitReferenceSpearMan.PunUnit_NormalAttack_OthersPlayAnimation();
            yield return new WaitForSeconds(0.16666667f / _anim.speed);
            _anim.speed = 1;
            // Each frame the nearest enemy is picked again. The loop exits without thrusting if
            // the troop's nearest target leaves ReadyForBattleDistance, the slot guard fails, the
            // stance drops or no valid target remains. It breaks to thrust once the horizontal
            // distance is inside the radii plus AttackDistance.
            while (true)
            {
                DetectTargets();
                TargetSeeking = NearestEnemy();
                if (false == NearestEnemyCloseEnough)
                    yield break;
                while (false == ShouldMoveSlowly() && false == SchiltronMode)
                {
                    if (Agent.hasPath) yield break;
                    if (false == TroopUnitReference.IsWithinTroopDestination(0.5f)) yield break;
                    break;
                }
                if (ModeNotifier.Value == 0) yield break;
                if (!IsTargetValid)
                    yield break;
                if (true == (GameUtility.HorizonOffset(TargetSeeking.transform.position, TroopUnitReference.transform.position).sqrMagnitude
                    < (TroopUnitReference.Radius + AttackDistance + TargetSeeking.Radius) * (TroopUnitReference.Radius + AttackDistance + TargetSeeking.Radius)))
                    //踩进来了，准备攻击
                    break;
                yield return null;
            }
            if (!ShouldMoveSlowly()) SetMoveAnimationSpeed(0);
            if (_anim.GetBool("PrepareAttack") == false)
                _anim.SetBool("PrepareAttack", true);
            _anim.speed = 2;
            _anim.SetTrigger("Attack");
            _anim.SetInteger("AttackIndex", 2);
            TroopUnitReferenceSpearMan.PunUnit_NormalAttack_OthersPlayAnimation2();
            // Damage needs a living target, the braced stance and, unless moving slowly, no active
            // path. The swing sound plays either way.
            var targetCheck = (TargetSeeking != null
                && TargetSeeking.IsUnitAlive
                && TroopUnitReference.AgentHasPath == false
                && ModeNotifier.Value == 1);
            if (ShouldMoveSlowly()) targetCheck = (TargetSeeking != null && TargetSeeking.IsUnitAlive
                    && ModeNotifier.Value == 1);
            TroopUnitReference.UnitSound.PlaySound(SEWielding);
            if (targetCheck)
            {
                var normalizedDir = GameUtility.HorizonOffset(TargetSeeking.transform.position, TroopUnitReference.transform.position).normalized;
                var normalizedForward = GameUtility.HorizonOffset(TroopUnitReference.transform.forward, Vector3.zero).normalized;
                // A dot product of at least 0.7 between the flattened forward and the flattened
                // direction to the target means the target lies within about 45.6 degrees of
                // facing. Anything wider whiffs and leaves m_lastAttackTime unchanged.
                if (Vector3.Dot(normalizedDir, normalizedForward) >= 0.7f)
                {
                    m_lastAttackTime = Time.time;
                    // Knockback pushes along the full 3D offset from this unit to the target,
                    // before the piercing damage is applied.
                    TargetSeeking.PunKnockBack(TargetSeeking.transform.position - TroopUnitReference.transform.position, KnockBackDistance, KnockBackDuration, false, true);
                    TargetSeeking.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.PENETRATE);
                }
            }
            // The thrust animation also runs at double speed, so the wait is about 0.333 seconds
            // (0.6666667 / 2) before speed returns to 1.
            yield return new WaitForSeconds(0.6666667f / _anim.speed);
            _anim.speed = 1;
        }

        /// <summary>
        /// Being hit restarts the AI battle flow unless a player possesses the unit. The base
        /// handler runs in both cases.
        /// </summary>
        protected override void OnUnitHit()
        {
            if (TroopUnitReference.IsPossess == false)
            {
                StartBattle();
            }
            base.OnUnitHit();
        }

        /// <summary>
        /// If no enemy is within ReadyForBattleDistance of the troop, the troop re-forms and every
        /// unit is sent back to the troop destination. The base death handler is not called from
        /// here.
        /// </summary>
        protected override void OnUnitDeath(Vector3 velocity)
        {
            if (NearestEnemyCloseEnough == false)
            {
                TroopUnitReference.ParentTroop.UpdateTroopFormation();
                foreach (var _unit in TroopUnitReference.ParentTroop.Units)
                {
                    _unit.SetDestination(TroopUnitReference.ParentTroop.Destination);
                }
            }
        }

        /// <summary>
        /// Only for the local troop and a non-possessed unit. Every running coroutine on this
        /// component is stopped, including an attack in progress, before the battle flow starts
        /// again.
        /// </summary>
        protected override void OnUnitNavigation()
        {
            if (false == IsLocalTroop) return;
            if (TroopUnitReference.IsPossess) return;
            StopAllCoroutines();
            StartBattle();
            if (SchiltronMode)
                Agent.updateRotation = false;
        }

        /// <summary>
        /// 第一波空拉拉
        /// </summary>
        protected IEnumerator CoBattleFirstStalemate(float stalemateDistance)
        {
            // First waits frame by frame until the nearest target is horizontally inside
            // stalemateDistance and less than 1.9 units away vertically. It restarts the battle
            // flow if the target vanishes or moves beyond ReadyForBattleDistance + 2 of the troop
            // centre.
            var sqrDistance = stalemateDistance * stalemateDistance;
            var sqrmag = 0f;
            do
            {
                yield return null;
                if (null == TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange)
                {
                    StartBattle();
                    yield break;
                }
                if (GameUtility.HorizonOffset(TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position,
                    TroopUnitReference.ParentTroop.transform.position).sqrMagnitude > (ReadyForBattleDistance + 2f) * (ReadyForBattleDistance + 2f))
                {
                    StartBattle();
                    yield break;
                }
                var _offset = GameUtility.HorizonOffset(TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position,
                        TroopUnitReference.ParentTroop.transform.position);
                sqrmag = _offset.sqrMagnitude;
            } while (sqrmag >= sqrDistance ||
            GameUtility.VerticalOffsetAbs(TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position, TroopUnitReference.ParentTroop.transform.position) >= 1.9f);
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_LOCK;

            // Base back-step is 0.6. A unit nearer to the target than its troop centre scales it
            // by 1 − (offset from centre × 0.8), clamped to [0.5, 1]; an offset of 0.4 gives 0.68
            // and a step of about 0.41. Any other unit steps 0.3.
            var stalemateDistanceCurrent = 0.6f;
            float ratio = 1f;

            var parentSqrmag = GameUtility.HorizonOffset(TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position,
                TroopUnitReference.ParentTroop.transform.position).sqrMagnitude;
            sqrmag = GameUtility.HorizonOffset(TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position,
                TroopUnitReference.transform.position).sqrMagnitude;
            if (parentSqrmag > 0 && sqrmag > 0 && sqrmag < parentSqrmag)
            {
                ratio = Mathf.Clamp(1f - (TroopUnitReference.transform.position - TroopUnitReference.ParentTroop.transform.position).magnitude * 0.8f, 0.5f, 1f);
                stalemateDistanceCurrent = ratio * stalemateDistanceCurrent;
            }
            else
            {
                stalemateDistanceCurrent = 0.5f * stalemateDistanceCurrent;
            }

            if (Mathf.Approximately(stalemateDistanceCurrent, 0))
                yield break;
            // The flattened offset from target to unit points away from the target, so targetPos
            // lies behind the unit relative to the enemy.
            var targetPos = TroopUnitReference.transform.position +
                (GameUtility.HorizonOffset(TroopUnitReference.transform.position, TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position).normalized * stalemateDistanceCurrent);

            DetectTargets();
            // For up to 1 second the agent is driven toward targetPos at StalemateSpeed × ratio
            // without agent rotation. The predicate reports false as soon as no valid target
            // remains.
            yield return new WaitForTimeOut(1f, () => {
                if (false == IsTargetValid)
                {
                    return false;
                }
                Agent.speed = StalemateSpeed * ratio;
                BattleUtility.DirectlyCloseToTarget(targetPos, 0, 0, Agent);
                Agent.updateRotation = false;
                return true;
            });

            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.FIRST_STALEMATE_BACKWARD_END;
            yield return null;
        }

        //将本部队所有一级派生兵种的枪兵切换成给予模式
        protected void SetAllUnitsMode(int mode)
        {
            // Units whose battle component is not a spear battle are skipped. Each one passes the
            // mode through its own SetMode, so a unit that must move slowly still ends up braced.
            foreach (var tu in TroopUnitReference.ParentTroop.Units)
            {
                var _unit = tu.TroopUnitBattle as TroopUnitBattle_SpearMan;
                if (null == _unit)
                    continue;
                _unit.SetMode(mode);
            }
        }

        /// <summary>
        /// Under the troop's MOVEATTACK_SLOWLY command this reports the command as handled with ret
        /// −1. Otherwise it declines with ret 0.
        /// </summary>
        protected override bool DescendantOverrideHandleCommand(TroopCommandEnum command, out float ret)
        {
            if (TroopCommandEnum.MOVEATTACK_SLOWLY == TroopUnitReference.ParentTroop.TroopCommand.Command)
            {
                ret = -1;
                return true;
            }
            ret = 0;
            return false;
        }

        /// <summary>
        /// True in schiltron, under MOVEATTACK_SLOWLY, or under MOVEATTACK when the troop's nearest
        /// target is within ReadyForBattleDistance of the troop centre; with 6 that is a squared
        /// distance of 36 or less.
        /// </summary>
        private bool ShouldMoveSlowly()
        {
            if (SchiltronMode) return true;
            if (TroopCommandEnum.MOVEATTACK_SLOWLY == TroopUnitReference.ParentTroop.TroopCommand.Command)
            {
                return true;
            }

            if (TroopCommandEnum.MOVEATTACK == TroopUnitReference.ParentTroop.TroopCommand.Command)
            {
                if (TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange is TroopUnit _unit)
                {
                    if (null != _unit)
                    {
                        if ((_unit.transform.position - TroopUnitReference.ParentTroop.transform.position).sqrMagnitude <= (ReadyForBattleDistance * ReadyForBattleDistance))
                            return true;
                    }
                }
            }
            return false;
        }

        protected bool
                IsAttackSpecialMode(float handleCommand)
        {

            // Exactly one locked target selects the special attack on its own, and TargetSeeking
            // is left unchanged.
            if (1 == TroopUnitReference.ParentTroop.LockTargetUnits.Count)
            {
                return true;
            }



            // A building search is done only when the unit is not moving slowly, handleCommand is
            // 0 or less, schiltron is off, the troop is not local and no nearby units are known.
            // The first result becomes the target. The search passes the ranges (0, 5) and (−1, 1)
            // around the troop centre.
            if (false == ShouldMoveSlowly() && handleCommand <= 0 && false == SchiltronMode &&  false == Singleton<TroopMgr>.shared.IsLocalTroop(TroopUnitReference.ParentTroop)
                && 0 == _nearestUnits.Count)
            {
                var buildings = Singleton<TroopUnitMgr>.shared.NearestUnits(TroopUnitReference.ParentTroop.transform.position, new Vector2(0f, 5f), new Vector2(-1f, 1f), false, TroopUnitMgr.DetectTypeEnum.Cylinder, TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT, TroopUnitReference, TroopUnitReference.GroupID, TroopUnitMgr.SortTypeEnum.PART);
                if (buildings != null && buildings.Count > 0)
                {
                    TargetSeeking = buildings[0];
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Measures the full 3D distance from the troop centre, not from this unit. It is false
        /// when the troop has no nearest target, and the comparison is strict.
        /// </summary>
        bool NearestEnemyCloseEnough
        {
            get
            {
                return null != TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange &&
             (TroopUnitReference.ParentTroop.NearestTargetRegardlessRadarRange.transform.position - TroopUnitReference.ParentTroop.transform.position).sqrMagnitude < ReadyForBattleDistance * ReadyForBattleDistance;
            }
        }

        /// <summary>
        /// Main AI loop, started only once the component is initialised and only on the client in
        /// charge of this view. It then waits for the agent to be released from its stopped state.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while (!IsInit()) yield return null;  // waiting for Init
            if (!TroopUnitReference.InChargeOfThisView) yield break;
            var durationWithoutTarget = 0.0f;



            while (TroopUnitReference.AgentIsStopped)
                yield return null;

            // Local to this run of the loop. When the captain sees enemies disappear from range,
            // the troop re-forms and all units are sent back to the troop destination.
            MivadorValueChangedNotifyBool HasEnemies = new MivadorValueChangedNotifyBool();
            HasEnemies.OnValueChanged += (bool pre, bool cur) =>
            {
                if (TroopUnitReference.IsCaptain)
                {
                    if (false == cur)
                    {
                        TroopUnitReference.ParentTroop.UpdateTroopFormation();
                        foreach (var _unit in TroopUnitReference.ParentTroop.Units)
                        {
                            _unit.SetDestination(TroopUnitReference.ParentTroop.Destination);
                        }
                    }
                }
            };

            while (true)
            {

                // Targets are refreshed at the start of every pass, before the command and stance
                // decisions below.
                DetectTargets();
                // Find some nearby enemies
                if (TroopUnitReference.ParentTroop.IsLocalTroop)
                {

                    //在枪阵模式下，如果兵种还是在站着不动，应该命令兵种追击
                    if (SchiltronMode)
                    {
                        // Local troops keep the command in line with schiltron: schiltron turns
                        // MOVE into MOVEATTACK, and leaving it turns MOVEATTACK back into MOVE, at
                        // both troop and unit level.
                        if (TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVE)
                        {
                            TroopUnitReference.ParentTroop.TroopCommand.Command = TroopCommandEnum.MOVEATTACK;
                            TroopUnitReference.UnitCommand = TroopCommandEnum.MOVEATTACK;
                        }
                    }
                    //不在枪阵模式下，如果兵种是追击命令，应该命令兵种移动
                    else
                    {
                        if (TroopUnitReference.ParentTroop.TroopCommand.Command == TroopCommandEnum.MOVEATTACK)
                        {
                            TroopUnitReference.ParentTroop.TroopCommand.Command = TroopCommandEnum.MOVE;
                            TroopUnitReference.UnitCommand = TroopCommandEnum.MOVE;
                        }
                    }



                    // A unit outside 0.5 of its slot with no path is sent back only when it has no
                    // valid target or is in schiltron.
                    if (!TroopUnitReference.IsWithinTroopDestination(0.5f) && !Agent.hasPath)
                        if (!IsTargetValid || SchiltronMode)
                            TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
                }

                HasEnemies.Value = NearestEnemyCloseEnough;

                // Group movement
                var handleCommand = HandleCommand(0.010000001f);

                // The value from HandleCommand decides the branches below: a positive value
                // becomes a wait, and a value of 0 or less lets the attack code run. In the
                // special case the stance is requested lowered, which SetMode raises again if
                // moving slowly. The strike runs to completion only when the attack-interval
                // condition holds.
                if (true == IsAttackSpecialMode(handleCommand))
                {

                    //附近有可攻击的建筑物，进入落枪状态，完成一个任务后，还是回到落枪状态
                    SetMode(0);
                    if (AttackIntervalConditionMatched)
                    {
                        yield return StartCoroutine(
                            CoBattleAttackSpecialMode(TargetSeeking)
                                );
                    }
                    else yield return null;

                }
                else
                {
                    // Moving slowly keeps the unit braced with the slow-walk attack pose
                    // (AttackIndex 3).
                    if (ShouldMoveSlowly())
                    {
                        SetMode(1);
                        _anim.SetInteger("AttackIndex", 3);
                    }
                    else
                    {
                        float waitDuration = 0.1f;
                        TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                        var nearEnemyOrNot = NearestEnemyCloseEnough;
                        // While walking with at least 0.2 units of path left, or with no enemy
                        // near, an unescorted unit lowers its spear and restarts the loop after
                        // 0.1 seconds. An escorting unit braces exactly when an enemy is near.
                        if ((TroopUnitReference.AgentHasPath && Agent.remainingDistance >= 0.2f) || !nearEnemyOrNot)
                        {
                            //附近没有敌人了，进入空闲模式
                            if (null == TroopUnitReference.ParentTroop.EscortTarget)
                            {

                                if (ModeNotifier.Value != 0)
                                {
                                    SetMode(0);
                                    yield return new WaitForSeconds(waitDuration);
                                    continue;
                                }
                            }
                            else SetMode(nearEnemyOrNot ? 1 : 0);
                        }
                        else if (nearEnemyOrNot)
                        {
                            //附近有敌人
                            var sqrmag = (
                            TroopUnitReference.AgentPosition - TroopUnitReference.ParentTroop.Destination -
                            TroopUnitReference.PositionOffsetInTroop).magnitude;
                            // The offset from the assigned slot is the agent position minus troop
                            // destination minus the unit's offset in the troop. Within 0.5 units
                            // the unit braces after a 0.1-second pause and then holds 1 second.
                            // Otherwise it is sent back to the troop destination and the loop
                            // restarts after 0.1 seconds.
                            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                            if (sqrmag < 0.5f)
                            {
                                if (1 != ModeNotifier.Value)
                                {
                                    yield return new WaitForSeconds(0.1f);
                                    waitDuration = 1;
                                    SetMode(1);
                                    yield return new WaitForSeconds(waitDuration);
                                    durationWithoutTarget += waitDuration;
                                }
                            }
                            else
                            {
                                TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
                                yield return new WaitForSeconds(0.1f);
                                continue;
                            }
                        }
                    }

                    //正常状态

                    if (handleCommand > 0)
                        yield return new WaitForSeconds(handleCommand);
                    else
                    {

                        // CoBattleAttack starts only after AttackInterval has passed since
                        // m_lastAttackTime, while braced and while the interval condition matches.
                        // In both cases the slow-speed refresh below still runs before the next
                        // frame.
                        if (Time.time - m_lastAttackTime < AttackInterval)
                        {
                            yield return null;
                        }
                        else

                            if (1 == ModeNotifier.Value && AttackIntervalConditionMatched)
                        {
                            yield return StartCoroutine(CoBattleAttack());
                        }

                        if (ShouldMoveSlowly())
                        {
                            TroopUnitReference.Agent.speed = SchiltronSpeed;
                            _anim.SetInteger("AttackIndex", 3);
                        }
                        yield return null;
                    }
                }
            }
        }

        #region 附身相关逻辑实现

        /// <summary>
        /// Possessed kick, ignored while a kick is already in progress. An aim in progress is cut
        /// off, with animator speed and the Attack trigger reset. Cooldown slot 1 must be ready.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            if (aim_status == AimingStatus.Kick)
                yield break;
            // 打断aim状态，切换到玩家平a
            {
                if (aim_status != AimingStatus.None)
                {
                    StopCoroutine("StartAiming");
                    _anim.speed = 1f;
                    _anim.ResetTrigger("Attack");
                }
            }

            if (!PossessController.current.CheckPossessAttackCoolDown(1)) yield break;
            PossessController.current.IsAttack = true;
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            TroopUnitReference.AgentResetPath();

            // The kick plays as animation 4 on all clients. The hit check waits for the kick
            // volume's detection delay so that it lines up with the animation.
            TroopUnitReference.PunPlayAttackAnimation(4, RpcTarget.All);
            aim_status = AimingStatus.Kick;
            yield return new WaitForSeconds(KickMeeleWeaponDetection.WeaponDetectionDelay);

            var atkTarget = KickMeeleWeaponDetection.CheckAttackBox();
            // One living target takes untyped damage and gets an UNDERATTACK message. Crosshair
            // feedback shows a kill or a hit depending on whether it survived.
            if (null != atkTarget && atkTarget.IsUnitAlive)
            {
                atkTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.NONE);

                BattleUtility.BattleMsg(atkTarget.gameObject, "UNDERATTACK", TroopUnitReference, null);

                if (atkTarget.IsUnitAlive)
                {
                    UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                }
                else
                {
                    UI_BattleUI_CrosshairController.current.KillDamageFeedBack();
                }
                // 相机后退
                PossessCameraEffect.ImpulseDirection impulseDirection = PossessCameraEffect.ImpulseDirection.Backward;
                // Camera kick for a landed kick: a backward impulse, then forward noise.
                PossessCameraEffect.current.SetImpulse(0.5f, 1);
                PossessCameraEffect.current.Impulse(PossessCameraEffect.current.Impulse_MeeleAttack, impulseDirection);
                PossessCameraEffect.current.SetNoise(0.35f, 0.5f);
                PossessCameraEffect.current.Noise(PossessCameraEffect.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
            }
            TroopUnitReference.UnitSound.PlaySound(SEPossessKick);
            // The kick state clears 0.5 seconds after the sound, and only then is IsAttack
            // released, allowing the next attack.
            yield return new WaitForSeconds(0.5f);
            aim_status = AimingStatus.None;
            PossessController.current.IsAttack = false;
        }


        public override string CanNotAimReason()
        {
            // An empty reason is always returned.
            return "";

        }
        /// <summary>
        /// Aiming is refused while knocked down, knocked back or in chaos, and allowed when no unit
        /// reference is set.
        /// </summary>
        public override bool CanAiming()
        {
            if (null != TroopUnitReference)
            {
                if (TroopUnitReference.IsInKnockDownStatus || TroopUnitReference.IsInKnockBackStatus || TroopUnitReference.Chaos)
                {
                    return false;
                }
            }
            return true;
        }

        public override IEnumerator StartAiming()
        {
            // Starts only from the None state with cooldown slot 1 ready. Enter lasts 0.25
            // seconds. Releasing aim inside that window starts StopAiming and ends here.
            if (aim_status != AimingStatus.None || !PossessController.current.CheckPossessAttackCoolDown(1)) yield break;

            aim_status = AimingStatus.Enter;
            _anim.ResetTrigger("Idle");
            _anim.SetTrigger("PossessAim");
            TroopUnitReferenceSpearMan.PunSpearPossess_StartAim_OthersJustPlayAnimation();

            float time_counter = 0.0f;
            while (time_counter < 0.25f)
            {
                time_counter += Time.deltaTime;
                if (PossessController.current.IsAiming)
                {
                    yield return null;
                }
                else
                {
                    StartCoroutine(StopAiming());
                    yield break;
                }
            }
            aim_status = AimingStatus.PreAim;
            // Entering PreAim slows the agent by the event's pre-attack factor; a base speed of 4
            // with a 0.5 factor gives 2.
            TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value * steady_attack_event.PreAttackAgentSpeedFix;

            yield break;
        }
        /// <summary>
        /// Restores the lowered possessed pose and normal speed. The state returns to None one
        /// frame after that. The component is checked across each frame wait in case it was
        /// destroyed meanwhile.
        /// </summary>
        public override IEnumerator StopAiming()
        {
            TroopUnitBattle_SpearMan battle = this;
            StopCoroutine(StartAiming());
            yield return null;
            if (null == battle)
                yield break;

            steady_attack_event.RestAnimationSetting();

            {
                _anim.speed = 1f;
                _anim.SetInteger("AttackIndex", 0);
                _anim.ResetTrigger("Attack");
                _anim.ResetTrigger("PossessAim");

                // Idle is triggered only for a living unit that is not possessed or whose
                // controller still allows aiming. Other clients are told to stop aiming in any
                // case.
                if (TroopUnitReference != null &&
                    TroopUnitReference.IsUnitAlive &&
                    (!TroopUnitReference.IsPossess ||
                    PossessController.current.CanAiming()))
                {
                    _anim.SetTrigger("Idle");
                }

                TroopUnitReferenceSpearMan.PunSpearPossess_StopAim_OthersJustPlayAnimation();
            }

            TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
            yield return null;
            if (null == battle)
                yield break;
            aim_status = AimingStatus.None;
        }

        public override IEnumerator PossessAimingAttack()
        {
            // Runs only from PreAim and while no possessed attack is active. While cooldown slot 1
            // recovers it keeps waiting, and it gives up if the attack input is released first.
            if (!(aim_status == AimingStatus.PreAim) || PossessController.current.IsAttack)
                yield break;

            while (!PossessController.current.CheckPossessAttackCoolDown(1))
            {
                if (PossessController.current.IsAttackInputReleased)
                    yield break;
                else
                    yield return null;
            }

            steady_attack_event.OnAttackTrigger += () =>
            {
            };
            // Each phase callback below overwrites its own event with an empty delegate when it
            // runs. It therefore fires once per registration and also drops anything else
            // subscribed to that event.
            steady_attack_event.OnPreAttack += () =>
            {
                steady_attack_event.OnPreAttack = () =>
                {
                };

                TroopUnitReference.Agent.speed = steady_attack_event.PreAttackAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                aim_status = AimingStatus.PreAim;
                TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            };

            // At the steady point the agent takes the steady speed factor. If the attack input is
            // still held, the animator is frozen at speed 0 until the loop below sees the release.
            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () =>
                {
                };
                aim_status = AimingStatus.Steady;
                TroopUnitReference.Agent.speed = steady_attack_event.SteadyAgentSpeedFix * TroopUnitReference.AgentSpeed.Value;
                if (!PossessController.current.IsAttackInputReleased)
                {
                    _anim.speed = 0;
                }
            };
            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () =>
                {
                };
                aim_status = AimingStatus.Shooting;

                // The single-box check's result is not used. The multi-target check takes its
                // count from the two-handed AOE ability for this unit. Each living target is
                // knocked back 1 unit over 0.3 seconds, takes piercing damage, is tinted white and
                // gets an UNDERATTACK message.
                MeeleWeaponDetection.CheckAttackBox();
                var targets = MeeleWeaponDetection.CheckAttackBoxMultiple(
                    AbilityTwohandedSwordPossessAOEAttack.GetAOETargetCount(TroopUnitReference));
                TroopUnitReference.UnitSound.PlaySound(SEStab);
                if (null != targets)
                {
                    bool awardKill = false;
                    for (int idx = 0; idx < targets.Count; ++idx)
                    {
                        if (null != targets[idx] && targets[idx].IsUnitAlive)
                        {
                            targets[idx].PunKnockBack((targets[idx].transform.position - transform.position),
                                1f, 0.3f, true, true);
                            targets[idx].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform,
                                DamageTypeEnum.PENETRATE);
                            if (!targets[idx].IsUnitAlive)
                            {
                                awardKill = true;
                            }

                            if (null != targets[idx].TroopUnitColor)
                                targets[idx].TroopUnitColor.Tint2White(PossessController.PossessAttackColorTintDuration);

                            //桶到了建筑物，建筑物受到攻击，需要加仇恨
                            BattleUtility.BattleMsg(targets[idx].gameObject, "UNDERATTACK", TroopUnitReference, null);
                        }
                    }

                    // Feedback is a kill if any target died, otherwise a hit. A non-null empty
                    // list still gives hit feedback and the camera kick. The cooldown starts
                    // whether anything was hit or not.
                    if (!awardKill)
                    {
                        UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                    }
                    else
                    {
                        UI_BattleUI_CrosshairController.current.KillDamageFeedBack();
                    }
                    // 相机后退
                    PossessCameraEffect.ImpulseDirection impulseDirection = PossessCameraEffect.ImpulseDirection.Forward;
                    PossessCameraEffect.current.SetImpulse(1, 1);
                    PossessCameraEffect.current.Impulse(PossessCameraEffect.current.Impulse_MeeleAttack, impulseDirection);
                    PossessCameraEffect.current.SetNoise(0.35f, 1.5f);
                    PossessCameraEffect.current.Noise(PossessCameraEffect.current.Noise_MeeleAttack, PossessCameraEffect.ImpulseDirection.Forward);
                }
                PossessController.current.StartPossessAttackCoolDown(1);
            };
            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () =>
                {
                };
                // After the stab, speed returns to normal. Holding attack while aiming rearms
                // PreAim and fires AttackTrigger for another round. Aiming alone keeps PreAim, and
                // anything else returns to None.
                TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
                if (!PossessController.current.IsAttackInputReleased
                    && PossessController.current.IsAiming)
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    aim_status = AimingStatus.PreAim;
                    PossessController.current.IsAttack = false;
                    steady_attack_event.AttackTrigger();
                }
                else if (PossessController.current.IsAiming)
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.PreAim;
                    PossessController.current.IsAttack = false;
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    aim_status = AimingStatus.None;
                    PossessController.current.IsAttack = false;
                }
            };

            // Starts the aimed attack locally and tells other clients to play only the preparation
            // animation.
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            PossessController.current.IsAttack = true;
            TroopUnitReference.AgentResetPath();
            _anim.SetTrigger("PossessAttack");
            _anim.SetInteger("AttackIndex", 1);
            _anim.SetTrigger("Attack");
            TroopUnitReferenceSpearMan.PunSpearPossess_AimAttack_Preparation_OthersJustPlayAnimation();
            aim_status = AimingStatus.PreAim;

            {
                PossessController.current.IsAttack = true;
                // Waits until the state leaves PreAim or aiming stops. When the input is released
                // after the Steady pause, the animator resumes and the thrust (AttackIndex 2) is
                // sent to all clients. IsAttack is always cleared and animator speed restored on
                // exit.
                while (aim_status != AimingStatus.None)
                {
                    if (!PossessController.current.IsAiming)
                    {
                        break;
                    }
                    else
                    {
                        if (aim_status == AimingStatus.Steady)
                        {
                            yield return null;
                            if (PossessController.current.IsAttackInputReleased)
                            {
                                _anim.speed = 1f;
                                _anim.SetInteger("AttackIndex", 2);
                                _anim.SetTrigger("Attack");
                                TroopUnitReferenceSpearMan.PunSpearPossess_AimAttack_OthersJustPlayAnimation();
                                break;
                            }
                        }
                        yield return null;
                    }

                }
                PossessController.current.IsAttack = false;
                _anim.speed = 1f;
            }
        }

        /// <summary>
        /// Taking control lowers the spear directly, skipping SetMode's slow override, and restores
        /// normal speed before the base possession starts.
        /// </summary>
        public override IEnumerator StartPossess()
        {
            ModeNotifier.Value = 0;
            TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Value;
            return base.StartPossess();
        }

        public override IEnumerator ExitPossess()
        {
            // Stops the named aiming coroutine and then resets the aim pose before the base exit
            // runs.
            StopCoroutine("StartAiming");
            StartCoroutine(StopAiming());
            return base.ExitPossess();
        }

        #endregion
        /// <summary>
        /// Switching schiltron on turns a MOVE unit into MOVEATTACK. Switching it off does the
        /// reverse and starts the easing that keeps schiltron speed for a short time.
        /// </summary>
        public void OnSchiltronMode(bool isSchiltronMode)
        {
            if (isSchiltronMode)
            {
                if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE)
                    TroopUnitReference.UnitCommand = TroopCommandEnum.MOVEATTACK;
            }
            else
            {
                if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVEATTACK)
                    TroopUnitReference.UnitCommand = TroopCommandEnum.MOVE;
                m_easeSchiltronModeSwitch.StartEasing(SchiltronSpeedDuratinAfterSwitchToNormalMode);
            }
        }

        public override void OnTroopSpecialStatusEnter(string statusName)
        {
            // In schiltron, or on entering "TroopOperator", the easing is cancelled and the stance
            // is set to 0 without notifying, so no broadcast happens. Speed follows the troop
            // agent when that is above zero, otherwise the unit's AgentSpeed.Org. The animator is
            // reset here directly.
            if (SchiltronMode || "TroopOperator" == statusName)
            {
                m_easeSchiltronModeSwitch.Cancel();
                ModeNotifier.ValueWithoutNotify = 0;
                if (TroopUnitReference.ParentTroop.Agent.speed > 0)
                {
                    TroopUnitReference.Agent.speed = TroopUnitReference.ParentTroop.Agent.speed;
                }
                else
                {
                    TroopUnitReference.Agent.speed = TroopUnitReference.AgentSpeed.Org;
                }
                _anim.SetInteger("AttackIndex", -1);
                _anim.ResetTrigger("Attack");
                _anim.SetBool("PrepareAttack", false);
                _anim.SetTrigger("Idle");
            }
        }
    }
}
