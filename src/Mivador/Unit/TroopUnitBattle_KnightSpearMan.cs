/*
 * Drives a mounted spearman unit in battle. Under AI control it sets its navigation agent's speed
 * from the distance left to its destination. It raises or lowers the spear through a small mode
 * value, and each change of that value plays an animation and is broadcast to other clients. A
 * coroutine loop detects targets and launches charging attacks unless the legion attack module is
 * handling them. When the player possesses the unit, Update instead starts or stops a lunge that
 * damages whatever the lunge detection box touches, and steers an aim-direction animator parameter
 * from the camera angle. Aiming runs through chained animation-event callbacks gated by the
 * possess controller's attack cooldown.
 */
namespace Mivador.Unit
{
    using Photon.Pun;
    using System.Collections;
    using UnityEngine;

    /// <summary>
    /// Acts as the battle brain for a TroopUnitKnightSpearMan: OnAwake casts TroopUnitReference to
    /// that type and registers itself on it, and the Pun methods called on that reference mirror
    /// spear mode, lunge and aim animations to other clients.
    /// </summary>
    public class TroopUnitBattle_KnightSpearMan : TroopUnitBattleMelee, ICavalryPossessMovement, IOnAbilityToggle
    {
        #region 音效
        [Header("架枪音效P1")]
        public TroopUnitSoundProfile SEPreAttack = new("Unit_QiangB", "Unit_QiangB_Atk_Stab_Down_P1");
        [Header("抬枪音效P1")]
        public TroopUnitSoundProfile SEPutDown = new("Unit_QiangB", "Unit_QiangB_Atk_Stab_Up_P1");
        [Header("突刺音效P1")]
        public TroopUnitSoundProfile SEStab = new("Unit_QiangQiB", "Unit_Unit_QiangQiB_Atk_Stab_DropIn_P1");
        #endregion

        #region 骑马移动
        [Header("行走时, x:最大速度; y:最大加速度 z:距离目的地距离，小于该距离进入行走模式")]
        public Vector3 Walk = Vector3.zero;
        [Header("高速冲锋时,:最大速度; y:最大加速度")]
        public Vector2 Rush = Vector2.zero;
        [Header("刹车时, x:最大速度; y:最大加速度 Z:刹车距离 (推荐 y >= 2x)")]
        public Vector3 Brake = Vector3.zero;

        /// <summary>
        /// These explicit interface properties read and write the same serialized fields, so
        /// movement code that only knows ICavalryPossessMovement tunes the values edited in the
        /// inspector.
        /// </summary>
        Vector3 ICavalryPossessMovement.Walk { get => Walk; set => Walk = value; }
        Vector2 ICavalryPossessMovement.Rush { get => Rush; set => Rush = value; }
        Vector3 ICavalryPossessMovement.Brake { get => Brake; set => Brake = value; }
        #endregion

        [Header("探测距离")]
        public float DetectRange = 12;
        /// <summary>
        /// 每隔x秒探测一次
        /// </summary>
        [Header("探测时间间隔,每(DetectInterval)秒探测一次")]
        public float DetectInterval = .5f;
        [Header("枪兵放下长枪，准备战斗的距离")]
        public float ReadyForBattleDistance = 6f;
        [Header("长矛矛头")]
        public Transform SpearHead;

        [Header("枪骑兵近战攻击判定模块")]
        [SerializeField]
        protected TroopUnitWeaponDetection MeeleWeaponDetection_Jab;
        [Header("长枪突刺攻击判定模块")]
        [SerializeField]
        protected TroopUnitWeaponDetection MeeleWeaponDetection_Lunge;
        [SerializeField]
        protected Vector2 PossessAttackAngleLimit = new(-45f, 45f);
        [SerializeField]
        protected float PossessAttackAngleAdjustSpeed = 3f;
        [SerializeField]
        private UnitAnimationSteadyAttackEvent steady_attack_event = null;
        /// <summary>
        /// Fraction of the agent's acceleration taken off its speed on each lunge hit; with speed
        /// 10 and acceleration 8, one hit leaves 10 - 8 * 0.45 = 6.4.
        /// </summary>
        private float lunge_speed_reduction = 0.45f;
        private bool isReadyForLunge = false;
        protected LegionModeAttackModule m_LegionModeAttackModule;
        /// <summary>
        /// Spear mode seen in this class: 0 spear raised (Idle), 1 spear lowered (PrepareAttack), 2
        /// while a charge attack runs, -1 after it ends. Only changes through Value reach the
        /// OnAwake handler.
        /// </summary>
        protected MivadorValueChangedNotifyInt ModeNotifier = new();
        protected bool _lastAttack = false;

        /// <summary>
        /// Debug信息
        /// </summary>
        public string DebugInfo;
        /// <summary>
        /// Restarted whenever UpdateSpearMode makes a mode decision; while it has not finished, a
        /// slow unit with its spear raised skips re-evaluation, which keeps the spear from flipping
        /// every frame.
        /// </summary>
        private LORVIRA.LORVIRAEase _easeSpearMode = new LORVIRA.LORVIRAEase();

        protected TroopUnitKnightSpearMan TroopUnitReferenceKnightSpear;

        /// <summary>
        /// Set by OnUnitNavigation and cleared by UpdateHorseSpeed the first time a computed path
        /// is available.
        /// </summary>
        private bool _horseSpeedFlag;
        private bool _horseWalkMode;
        /// <summary>
        /// Seconds with no nearby units; above 2 the spear is raised again. Switching to mode 1
        /// resets it.
        /// </summary>
        private float _timer;
        /// <summary>
        /// Unscaled seconds since the aim direction was last sent to other clients.
        /// </summary>
        private float m_lastReportAttackDirectionTimer;
        private TroopUnit m_SpearLungeAttack_lastTarget;
        /// <summary>
        /// Together with the last target, keeps a lunge from damaging the same unit more than once
        /// per AttackInterval.
        /// </summary>
        private float m_SpearLungeAttack_lastAttackTime;

        private void OnDrawGizmosSelected()
        {

            // Editor-only aid: draws a line from this unit to its current target while the object
            // is selected.
            if (this.IsTargetValid)
                Debug.DrawLine(this.TroopUnitReference.gameObject.transform.position, this.TargetSeeking.gameObject.transform.position);
        }

        /// <summary>
        /// Legion mode is tied to whether the troop is local; there is no separate toggle in this
        /// class.
        /// </summary>
        protected bool IsLegionMode => this.IsLocalTroop;

        public override void OverwriteBattleData(UnitBattleDataItem data)
        {
            // A null data item leaves all current battle values unchanged.
            if (data == null)
                return;

            this.AttackInterval = data.AttackInterval;
            this.StalemateDistance = data.StalemateDistance;
            // Averages the stalemate speed range, for example x 2 and y 4 give 3.
            this.StalemateSpeed = (data.StalemateSpeed.x + data.StalemateSpeed.y) / 2;
            this.DodgeSpeed = data.MeleeDodgeSpeed;
            this.AttackMoveSpeed = data.MeleeAttackMoveSpeed;

        }

        protected override void OnAwake()
        {
            // Turning positive attack mode off lets ShouldEnableLogionMode return true, so the
            // legion attack module can take over attacks.
            this.PositiveAttackMode = false;

            this.ModeNotifier.Value = 0;
            this.TroopUnitReferenceKnightSpear = this.TroopUnitReference as TroopUnitKnightSpearMan;
            this.m_LegionModeAttackModule = this.TroopUnitReferenceKnightSpear.GetComponentInChildren<LegionModeAttackModule>();
            // Plays the animation for the new spear mode and forwards the mode to other clients.
            // Dead units and units whose view this client does not control ignore the change.
            this.ModeNotifier.OnValueChanged += (_, newMode) =>
            {
                if (!this.TroopUnitReference.IsUnitAlive)
                    return;
                if (!this.TroopUnitReference.InChargeOfThisView)
                    return;

                switch (newMode)
                {
                    case 0:
                        this._anim.ResetTrigger("PrepareAttack");
                        this._anim.SetTrigger("Idle");
                        break;
                    case 1:
                        this._anim.ResetTrigger("Idle");
                        this._anim.SetTrigger("PrepareAttack");

                        // Lowering the spear restarts the idle countdown, so the spear stays down
                        // for at least 2 seconds without nearby units before UpdateSpearMode
                        // raises it.
                        this._timer = 0;
                        break;
                }
                (this.TroopUnitReference as TroopUnitKnightSpearMan).PunUnit_SpearMode_OthersPlayAnimation(newMode);
            };
            (this.TroopUnitReference as TroopUnitKnightSpearMan).Battle_KnightSpear = this;
        }
        protected override void AfterInit()
        {
        }

        private void UpdateHorseSpeed()
        {
            // Auto braking is wanted only when nothing is nearby or the spear is raised, so an
            // engaging horseman keeps full speed into contact.
            this.Agent.autoBraking = this._nearestUnits.Count == 0 || this.ModeNotifier.Value == 0;
            if (this.Agent.autoBraking && TroopUnitReference.TroopUnitStatus != TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK)
            {
                // Runs once per navigation order: after the new path is ready, the flag is
                // cleared.
                if (this._horseSpeedFlag && !this.Agent.pathPending && this.Agent.hasPath)
                {
                    if (this.Agent.remainingDistance < this.Walk.z + 4f)
                    {
                        this._horseWalkMode = true;
                    }
                    this._horseSpeedFlag = false;
                }
                this.Agent.updateRotation = true;
                // Picks a speed profile from the remaining distance. With Brake.z 3 and Walk.z 10,
                // a remaining distance of 2 brakes, 6 walks and 15 rushes. Acceleration is never
                // below the current speed, so a fast horse can still shed speed quickly: Brake.y 4
                // at velocity 9 gives acceleration 9.
                if (this.Agent.remainingDistance < this.Brake.z)
                {
                    this.Agent.speed = this.Brake.x;
                    this.Agent.acceleration = Mathf.Max(this.Brake.y, this.Agent.velocity.magnitude);
                }
                else if (this.Agent.remainingDistance < this.Walk.z)
                {
                    this.Agent.speed = this.Walk.x;
                    this.Agent.acceleration = Mathf.Max(this.Walk.y, this.Agent.velocity.magnitude);
                }
                else
                {
                    this.Agent.speed = this.Rush.x;
                    this.Agent.acceleration = Mathf.Max(this.Rush.y, this.Agent.velocity.magnitude);
                }
            }
            else
            {
                // While engaging or attacking, the agent is held at rush speed with no
                // distance-based slowdown.
                this.Agent.speed = this.Rush.x;
                this.Agent.acceleration = this.Rush.y;
            }

            // For a tight hold formation, with a radius above 0 and up to 5, a unit already inside
            // the radius is capped at walk speed so it does not overrun the position.
            if (TroopUnitReference.ParentTroop.HoldRadius > 0 && TroopUnitReference.ParentTroop.HoldRadius <= 5f && WithinTroopRadius(TroopUnitReference, TroopUnitReference.ParentTroop.HoldRadius))
            {
                this.Agent.speed = this.Walk.x;
            }
        }

        /// <summary>
        /// True only for a local troop whose command is neither STOPALLACTION nor finished, while
        /// positive attack mode is off. When true, CoBattle leaves attacks to the legion attack
        /// module.
        /// </summary>
        protected bool ShouldEnableLogionMode()
        {
            if (this.IsLocalTroop)
            {
                if (TroopUnitReference.UnitCommand == TroopCommandEnum.STOPALLACTION)
                {
                    return false;
                }
                else if (this.PositiveAttackMode) return false;
                else return this.IsLegionMode && !this.TroopUnitReference.TroopCommandFinished;
            }
            else return false;
        }
        private void UpdateSpearMode()
        {
            if (!TroopUnitReference.IsUnitAlive)
                return;

            // An unfinished local move order always raises the spear and disables legion attacks,
            // overriding any nearby enemies.
            if (IsLocalTroop && TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE && !TroopUnitReference.TroopCommandFinished)
            {
                this.ModeNotifier.Value = 0;
                this.m_LegionModeAttackModule?.EnableAttackModule(false);
                return;
            }
            // The legion attack module only attacks while the spear is lowered (mode 1) and legion
            // conditions hold, and it shares this unit's attack interval.
            this.m_LegionModeAttackModule?.EnableAttackModule(this.ShouldEnableLogionMode() && 1 == this.ModeNotifier.Value);
            if (this.m_LegionModeAttackModule != null)
                this.m_LegionModeAttackModule.AttackInterval = this.AttackInterval;

            if (!this._easeSpearMode.IsFinished)
            {
                // While the previous decision's ease runs, a raised spear on a unit no faster than
                // walk speed is left alone; a faster unit or a lowered spear is re-evaluated at
                // once.
                if (this.ModeNotifier.Value == 0 && this.Agent.velocity.sqrMagnitude <= this.Walk.x * this.Walk.x)
                {
                    return;
                }
            }
            this._easeSpearMode.Cancel();
            var preAttackCheck = false;
            // The troop's nearest target within ReadyForBattleDistance also counts as a reason to
            // lower the spear, even when no nearby unit is recorded yet.
            if (TroopUnitReference.ParentTroop.NearestTarget != null)
            {
                if ((GameUtility.HorizonOffset(TroopUnitReference.ParentTroop.NearestTarget.transform.position, transform.position).sqrMagnitude) <= ReadyForBattleDistance * ReadyForBattleDistance)
                {
                    preAttackCheck = true;
                }
            }
            if (this._nearestUnits.Count > 0 | (preAttackCheck))
            {
                //存在攻击目标存可以切换模式
                //当处于放下扛的过程中，不允许切换模式
                //当处于前冲的过程中，不允许切换模式
                if (this.ModeNotifier.Value != 2)//处于冲锋模式不允许切换模式
                {
                    var keepMode = false;
                    if (TargetSeeking != null)  //当发现可以攻击的单位
                    {
                        // A nearly stationary unit (speed at most 1 m/s) whose target is at least
                        // 6 m away keeps its current spear state and only restarts the ease.
                        if (Agent.velocity.sqrMagnitude <= 1f)  //并且处于静止状态
                        {
                            if (GameUtility.HorizonOffset(transform.position, TargetSeeking.transform.position).sqrMagnitude >= 6 * 6)  //并且和攻击单位之间的距离大于6米
                            {
                                _easeSpearMode.StartEasing(2, LORVIRA.LORVIRAEase.EaseType.linear, null);  //不允许切换模式
                                keepMode = true;
                            }
                        }

                    }

                    // The spear is not lowered again while the PrepareAttack animation state is
                    // playing. Resetting to 0 without notifying first means assigning 1 fires the
                    // handler even when the mode was already 1.
                    if (!keepMode && !this._anim.GetCurrentAnimatorStateInfo(0).IsName("PrepareAttack")) //如果不处于放下长枪的过程中，则允许切换模式
                    {
                        this._easeSpearMode.StartEasing(2, LORVIRA.LORVIRAEase.EaseType.linear, null);
                        this.ModeNotifier.ValueWithoutNotify = 0;
                        this.ModeNotifier.Value = 1;
                    }
                }
            }
            else
            {
                this._easeSpearMode.StartEasing(2, LORVIRA.LORVIRAEase.EaseType.linear, null);
            }
            // Counts time with no nearby units; any nearby unit resets the count, and the spear is
            // raised after more than 2 seconds.
            if (this._nearestUnits.Count == 0)
            {
                this._timer += Time.deltaTime;
            }
            else
            {
                this._timer = 0f;
            }
            if (this._timer > 2f)
            {
                this.ModeNotifier.Value = 0;
            }
        }
        private void Update()
        {
            // Nothing runs until the base battle component reports it is initialised.
            if (!IsInit())
                return;

            // On clients that do not control this unit, only the possessed aim direction is
            // smoothed toward the networked value, with factor deltaTime * 15 per frame.
            if (!TroopUnitReference.InChargeOfThisView)
            {
                if (this.TroopUnitReferenceKnightSpear.NetworkIsPossessMode)
                {
                    this._anim.SetFloat("PossessAttackDirecion", Mathf.Lerp(this._anim.GetFloat("PossessAttackDirecion"), this.TroopUnitReferenceKnightSpear.NetworkPossessAttackDirection, Time.deltaTime * 15f));
                }
                return;
            }

            if (!this.TroopUnitReference.IsPossess)
            {
                this.UpdateHorseSpeed();

                this.UpdateSpearMode();

                // While attacking, locked on or dodging and nearly stopped, the unit turns toward
                // its target at up to 720 degrees per second, and agent rotation is switched off
                // so the agent does not turn it back.
                if (TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK ||
                    TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.TARGET_LOCK ||
                    TroopUnitReference.TroopUnitStatus == TroopUnit.TroopUnitStatusEnum.DODGE)
                {
                    if (this.TargetSeeking != null)
                    {
                        if (TroopUnitReference.Agent.velocity.sqrMagnitude <= 1f)
                        {
                            BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 720f);
                            this.Agent.updateRotation = false;
                        }
                    }
                }

                // An idle unit with no path and no valid target faces its troop or the troop's
                // nearest target instead.
                if (!this.Agent.hasPath && !this.IsTargetValid)
                {
                    this.LookAtTroopOrTroopNearestTarget(720f);
                    return;
                }
            }

            else    //骑马类单位附身移动方式
            {
                //如果正在进入突刺状态,且 1:正在瞄准 或者 2:速度过低 , 那么退出突刺状态
                if (this.isReadyForLunge)
                {
                    // A lunge stops when speed falls below half of walk speed but starts only above
                    // full walk speed, so the gap between the two keeps the state from flickering near
                    // a single threshold.
                    if (this.Agent.velocity.magnitude < this.Walk.x / 2 || CurrentBaseT<LORVIRA.PossessController>.current.IsAiming)
                    {
                        this.StopLungeAttack();
                    }
                }
                //如果没有进入突刺状态, 不在瞄准且速度足够就进入突刺状态, 如果速度为0就收起长枪
                else
                {
                    // Aiming blocks lunging. Above walk speed a lunge starts; a full stop (0.01
                    // m/s or less) raises the spear.
                    if (!CurrentBaseT<LORVIRA.PossessController>.current.IsAiming)
                    {
                        var speed = this.Agent.velocity.magnitude;
                        if (speed > this.Walk.x)
                        {
                            this.StartLungeAttack();
                        }
                        else if (speed <= 0.01f)
                        {
                            this.ModeNotifier.Value = 0;
                        }
                    }
                }

                // Maps the signed horizontal angle between camera and unit facing onto the
                // PossessAttackAngleLimit range. With limits -45 and 45, an angle of 30 gives (30
                // + 45) / 90 = 0.83, an angle of 0 gives 0.5, and 60 is clamped to 1. The sign
                // comes from the 2D cross product, and the cosine is clamped to avoid NaN from
                // acos.
                if (this.isReadyForLunge || CurrentBaseT<LORVIRA.PossessController>.current.IsAiming)
                {
                    //获取屏幕的方向向量，投影到x-z 平面，算角度
                    var camDir = CurrentBaseT<LORVIRA.CameraController>.current.Cam.transform.forward;
                    var unitDir = this.TroopUnitReference.transform.forward;
                    var screenVec = new Vector2(camDir.x, camDir.z);
                    var unitVec = new Vector2(unitDir.x, unitDir.z);

                    //判断方向
                    var isClockWise = unitVec.x * screenVec.y - unitVec.y * screenVec.x;

                    //计算角度，并且调整到目标范围内
                    var unrestricted_direction = (Mathf.Acos(Mathf.Clamp((screenVec.x * unitVec.x + screenVec.y * unitVec.y) / (screenVec.magnitude * unitVec.magnitude), -1f, 1f)) * Mathf.Rad2Deg * (isClockWise < 0 ? -1f : 1f) - this.PossessAttackAngleLimit.x) / (this.PossessAttackAngleLimit.y - this.PossessAttackAngleLimit.x);
                    var pos_direction = Mathf.Clamp01(unrestricted_direction);

                    //计算平滑后角度，应用角度
                    var smooth_pos = Mathf.Lerp(this._anim.GetFloat("PossessAttackDirecion"), pos_direction, Time.deltaTime * this.PossessAttackAngleAdjustSpeed);
                    this._anim.SetFloat("PossessAttackDirecion", smooth_pos);

                    //角度同步
                    if (this.m_lastReportAttackDirectionTimer >= 0.08f)
                    {
                        TroopUnitReferenceKnightSpear.PunKnightSpearPossess_OthersUpdatePossessAttackDirection(smooth_pos);
                        this.m_lastReportAttackDirectionTimer = 0;
                    }
                    this.m_lastReportAttackDirectionTimer += Time.unscaledDeltaTime;
                }
            }
        }

        protected override void OnBattleMsg(string msg, System.Object w, System.Object l) { }

        /// <summary>
        /// Runs one charge attack: approach the target, drive past it, and if the target is in
        /// reach, fast enough and ahead, damage it. The unit status ends as NONE on a hit or
        /// timeout, or TARGET_ATTACK_FAIL otherwise.
        /// </summary>
        protected IEnumerator CoBattleAttack()
        {
            this._lastAttack = false;
            this.TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;

            // Lowers the spear unless it is already being lowered.
            if (!this._anim.GetCurrentAnimatorStateInfo(0).IsName("PrepareAttack"))
            {
                this.ModeNotifier.ValueWithoutNotify = 0;
                this.ModeNotifier.Value =  1;
            }
            // Hold formations pass an extra flag to MoveToTarget; the other arguments are shared
            // by both branches.
            var moveToTarget = TroopUnitReference.ParentTroop.HoldRadius > 0 ? MoveToTarget(4, 0.1f, -1, 1.5f, null, true) : MoveToTarget(4, 0.1f, -1, 1.5f);

            yield return moveToTarget;
            // A lost target or a timed-out approach sends the unit a short way ahead, 1 m in a
            // hold formation or 8 m otherwise, and ends the attack after a second.
            if (!this.IsTargetValid || moveToTarget.IsTimeOut)
            {
                float ahead_dis = TroopUnitReference.ParentTroop.HoldRadius > 0 ? 1 : 8;
                TroopUnitReference.SetDestination(transform.position + transform.forward * ahead_dis);
                yield return new WaitForSeconds(1f);
                this.TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                yield break;
            }
            // Marks the charge without firing the mode handler, so no animation is triggered, and
            // blocks spear-mode switching in UpdateSpearMode.
            this.ModeNotifier.ValueWithoutNotify = 2;
            var avoidancePriority = this.TroopUnitReference.Agent.avoidancePriority;
            // Lower avoidance priority values take precedence, so the charging unit pushes through
            // others. The saved value is restored when the attack ends.
            this.TroopUnitReference.Agent.avoidancePriority = 10;
            float ahead_distance = TroopUnitReference.ParentTroop.HoldRadius > 0 ? 1 : 8;
            // Keeps the horse moving forward through the target instead of stopping on it.
            TroopUnitReference.SetDestination(transform.position + transform.forward * ahead_distance);

            BattleUtility.BattleMsg(this.TargetSeeking.gameObject, "WILLUNDERATTACK", TroopUnitReference);

            this.DebugInfo = "攻击动画";
            if (TroopUnitReference.ParentTroop.HoldRadius > 0)
            {
                // Hold formations use attack animation 2 and wait 0.24 s before checking the hit;
                // others use animation 1 and check at once.
                this.TroopUnitReference.PunPlayAttackAnimation(2, RpcTarget.All);
                yield return new WaitForSeconds(0.24f);
            }
            else
            {
                this.TroopUnitReference.PunPlayAttackAnimation(1, RpcTarget.All);
            }

            var actTarget = this.TargetSeeking;
            bool successAttack = false;

            TroopUnitReference.UnitSound.PlaySound(SEWielding);
            if (actTarget != null)
            {
                if (actTarget.IsUnitAlive)
                {
                    // Reach is both radii plus 1.5 m; two units of radius 0.5 connect within 2.5 m
                    // between centres.
                    if ((TroopUnitReference.transform.position - actTarget.transform.position).magnitude <= TroopUnitReference.Radius + actTarget.Radius + 1.5f)
                    {                        
                        float velocity = Agent.velocity.magnitude;
                        Vector3 deltaPosition = (actTarget.transform.position - TroopUnitReference.transform.position).normalized;
                        if (TroopUnitReference.ParentTroop.HoldRadius > 0 && WithinTroopRadius(TroopUnitReference, TroopUnitReference.ParentTroop.HoldRadius))
                        {
                            // Inside a hold formation the unit is capped at walk speed, so Rush.y
                            // stands in for its speed to let the speed condition pass.
                            velocity = Rush.y;
                        }
                        // Needs more than walk speed and a target within about 45 degrees of the
                        // unit's facing (dot product above 0.7). A building can be hit at any
                        // speed.
                        bool conditionSpeed = velocity > Walk.x && Vector3.Dot(deltaPosition, TroopUnitReference.transform.forward) > .7f; // 速度要求
                        bool conditionCommandBuilding = actTarget.IsBuilding;  // 或者  攻击建筑物
                        bool condition = conditionCommandBuilding || conditionSpeed;
                        if (condition)
                        {
                            bool attackBuilding = actTarget != null ? actTarget.IsBuilding : false;
                            // A target whose troop has a TroopOperator is handled like a building
                            // for the step-away below.
                            if (null != actTarget && null != actTarget.ParentTroop && null != actTarget.ParentTroop.TroopOperator)
                            {
                                attackBuilding = true;
                            }
                            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
                            this._lastAttack = true;
                            BattleUtility.BattleMsg(this.TargetSeeking.gameObject, "UNDERATTACK", TroopUnitReference);

                            // Outside the attack interval the hit still counts as a success, but
                            // no damage is dealt. The knockback is scaled by at least 4, so a slow
                            // hit still pushes.
                            if (AttackIntervalConditionMatched)
                            {
                                actTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, Agent.velocity.normalized * Mathf.Max(velocity, 4), DamageTypeEnum.PENETRATE);
                                m_lastAttackTime = Time.time;
                            }
                            successAttack = true;
                            this._timer = 0f;
                            // Re-scans right after the hit, so the next loop iteration picks its
                            // target from fresh surroundings.
                            DetectTargetsV2(DetectRange);


                            if (attackBuilding && actTarget != null)
                            {
                                // Moves the unit a random 1 to 2 m plus the target's radius along
                                // the horizontal offset between the two, instead of leaving it
                                // pressed against the target.
                                var moveDir = GameUtility.HorizonOffset(TroopUnitReference.transform.position, actTarget.transform.position).normalized;
                                TroopUnitReference.Agent.SetDestination(transform.position + moveDir * (UnityEngine.Random.Range(1f, 2f) + actTarget.Radius));
                            }
                        }
                    }
                }
            }
            if (!successAttack)
            {
                this.TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK_FAIL;
            }

            // A one-second recovery in which the mode stays 2, then -1 frees UpdateSpearMode to
            // pick a new mode. The avoidance priority is restored here.
            yield return new WaitForSeconds(1);
            ModeNotifier.ValueWithoutNotify = -1;
            this.TroopUnitReference.Agent.avoidancePriority = avoidancePriority;
            this.DebugInfo = "攻击动画结束";
        }
        protected override void OnUnitHit()
        {
            // Deliberately does nothing, so this unit has no hit reaction from this hook.
            return;
        }

        protected override void OnUnitDeath(Vector3 velocity)
        {
            // Lets the parent troop rebuild its formation around the gap.
            this.TroopUnitReference.ParentTroop.UpdateTroopFormation();
        }
        /// <summary>
        /// Each new local navigation order restarts the battle loop and re-arms the one-time
        /// speed-profile check in UpdateHorseSpeed.
        /// </summary>
        protected override void OnUnitNavigation()
        {
            if (!IsLocalTroop)
                return;
            StartBattle();
            this._horseSpeedFlag = true;
            this._horseWalkMode = false;
        }


        /// <summary>
        /// Keeps the previous target unless the newly chosen one is no more than twice as far. With
        /// the old target at 3 m (squared 9), a new target at 7 m (squared 49, above 36) is
        /// rejected, while one at 5 m (squared 25) is accepted.
        /// </summary>
        protected override TroopUnit DispatchEnemies()
        {
            var prevTarget = TargetSeeking;
            base.DispatchEnemies();
            if (null != prevTarget && prevTarget.IsUnitAlive && IsTargetValid)
            {
                var prevDistance = (prevTarget.transform.position - TroopUnitReference.transform.position).sqrMagnitude;
                if ((TargetSeeking.transform.position - TroopUnitReference.transform.position).sqrMagnitude > 4 * prevDistance)
                {
                    TargetSeeking = prevTarget;
                }
            }

            return TargetSeeking;
        }

        protected void SetAllUnitsMode(int mode)
        {
            foreach (var u in TroopUnitReference.ParentTroop.Units)
            {
                var customUnit = u.TroopUnitBattle as TroopUnitBattle_SpearMan;
            }
        }


        /// <summary>
        /// Main AI loop, run only on the client that controls this unit: detect targets, let
        /// pending commands delay the loop, return to formation when there is no target, and
        /// otherwise attack once within ReadyForBattleDistance, unless legion mode handles it.
        /// </summary>
        protected override IEnumerator CoBattle()
        {
            while (!this.IsInit())
                yield return null;

            if (!this.TroopUnitReference.InChargeOfThisView)
                yield break;

            while (true)
            {
                this.DetectTargetsV2(this.DetectRange);
                // A positive delay means a command is being handled, so target logic waits that
                // long.
                var cmdDelay = this.HandleCommand(0.01f);
                if (cmdDelay > 0)
                {
                    yield return new WaitForSeconds(cmdDelay);
                    continue;
                }

                if (!this.IsTargetValid)
                {
                    this.Return2FormationPosIfNecessary(0.5f);
                    yield return new WaitForSeconds(0.1f);
                    continue;
                }

                // 优先级1. 距离目标大于准备战斗的距离时不发动攻击
                if ((this.TargetSeeking.AgentPosition - this.TroopUnitReference.AgentPosition).magnitude > this.ReadyForBattleDistance)
                {
                    yield return null;
                }
                // 优先级2. legion mode 下由legion mode发动攻击
                else if (this.ShouldEnableLogionMode())
                {
                    yield return null;
                }
                else
                {
                    // The loop raises priority to 10 for the attack and sets it to 50 afterwards,
                    // whatever value it had before.
                    this.Agent.avoidancePriority = 10;
                    yield return StartCoroutine(this.CoBattleAttack());
                    this.Agent.avoidancePriority = 50;
                }

                // 方阵模式下，离开方阵范围后回到部队终点
                if (TroopUnitReference.ParentTroop.HoldRadius > 0)
                {
                    if (!WithinTroopRadius(TroopUnitReference, TroopUnitReference.ParentTroop.HoldRadius))
                    {
                        TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination);
                        yield return new WaitForSeconds(0.5f);
                    }
                }
            }
        }

        #region 托管

        /// <summary>
        /// Possessed attacks here go through the aiming and lunge paths, so this coroutine ends at
        /// once.
        /// </summary>
        public override IEnumerator PossessAttack()
        {
            yield break;
        }
        #endregion

        #region 瞄准
        public override string CanNotAimReason()
        {
            if (!this.TroopUnitReference.IsInKnockDownStatus && !this.TroopUnitReference.IsInKnockBackStatus && !this.TroopUnitReference.Chaos)
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Knocked down, knocked back or chaotic units cannot aim; a missing unit reference does
        /// not block aiming.
        /// </summary>
        public override bool CanAiming()
        {
            if (this.TroopUnitReference != null)
            {
                if (this.TroopUnitReference.IsInKnockDownStatus || this.TroopUnitReference.IsInKnockBackStatus || this.TroopUnitReference.Chaos)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Starts one aiming round. The animation runs at 0.2 speed while winding up and is frozen
        /// at speed 0 at pre-attack (while cooldown 1 is not ready) or at the steady pose while
        /// still aiming. Each callback then clears itself, so it fires once per round.
        /// </summary>
        public override IEnumerator StartAiming()
        {
            //不瞄准的时候
            if (this.aim_status != AimingStatus.None || !CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown(1))
                yield break;

            // Aiming and lunging are exclusive.
            this.StopLungeAttack();

            steady_attack_event.RestAnimationSetting();
            // Retriggering the attack animation restarts the aiming coroutine for the next round.
            steady_attack_event.OnAttackTrigger += () =>
            {
                this.StopCoroutine(this.StartAiming());
                this.StartCoroutine(this.StartAiming());
            };

            steady_attack_event.OnPreAttack += () =>
            {
                steady_attack_event.OnPreAttack = () => { };
                this.aim_status = AimingStatus.PreAim;

                if (!CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown(1))
                {
                    this._anim.speed = 0f;
                }
            };

            steady_attack_event.OnSteady += () =>
            {
                steady_attack_event.OnSteady = () => { };
                this.aim_status = AimingStatus.Steady;

                if (CurrentBaseT<LORVIRA.PossessController>.current.IsAiming)
                {
                    this._anim.speed = 0f;
                }

                // With auto fire on, reaching the steady pose fires at once instead of waiting for
                // player input.
                if(PossessBehaviour.AutoFire)
                {
                    CurrentBaseT<LORVIRA.PossessController>.current.Attack();
                }
                
            };

            steady_attack_event.OnAttack += () =>
            {
                steady_attack_event.OnAttack = () => { };
                // 近战使用刺击的近战判定
                var actTargetList = this.MeeleWeaponDetection_Jab.CheckAttackBoxMultiple(1);

                TroopUnitReference.UnitSound.PlaySound(SEWielding);
                if (actTargetList != null)
                {
                    bool kill = false;
                    for (int i = 0; i < actTargetList.Count; i++)
                    {
                        if (actTargetList[i] != null && actTargetList[i].IsUnitAlive)
                        {
                            actTargetList[i].TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.PENETRATE);
                            if (!actTargetList[i].IsUnitAlive)
                            {
                                kill = true;
                            }
                            if (actTargetList[i].TroopUnitColor != null)
                            {
                                actTargetList[i].TroopUnitColor.Tint2White(LORVIRA.PossessController.PossessAttackColorTintDuration);
                            }
                            BattleUtility.BattleMsg(actTargetList[i].gameObject, "UNDERATTACK", TroopUnitReference);
                        }
                    }

                    if (!kill)
                    {

                        UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                    }
                    else
                    {
                        UI_BattleUI_CrosshairController.current.KillDamageFeedBack();
                    }
                }

                // 进入冷却
                CurrentBaseT<LORVIRA.PossessController>.current.StartPossessAttackCoolDown(1);
            };

            // Clears IsAttack, then chains another round while aiming continues and the cooldown
            // is ready; otherwise it restores normal animation speed and settings.
            steady_attack_event.OnAfterAttack += () =>
            {
                steady_attack_event.OnAfterAttack = () => { };
                CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = false;

                if (CurrentBaseT<LORVIRA.PossessController>.current.IsAiming && CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown(1))
                {
                    steady_attack_event.DebugText("Prepare for another round");
                    this.aim_status = AimingStatus.None;
                    steady_attack_event.AttackTrigger();
                }
                else
                {
                    steady_attack_event.DebugText("No need to continue attack");
                    this.aim_status = AimingStatus.None;
                    this._anim.speed = 1;
                    steady_attack_event.RestAnimationSetting();
                }
            };

            this._anim.SetBool("IsAiming", true);
            this._anim.SetTrigger("PrepareAimAttack");
            this._anim.speed = 0.2f;

            this.TroopUnitReferenceKnightSpear.PunKnightSpearPossess_StartAim_OthersJustPlayAnimation();


            // Polls each frame. Releasing aim stops aiming, and in PreAim the wind-up stays held
            // until the cooldown is ready and no attack is running.
            while (true)
            {
                if (!CurrentBaseT<LORVIRA.PossessController>.current.IsAiming)
                {
                    this._anim.speed = 1f;

                    this.StartCoroutine(this.StopAiming());
                    break;
                }

                if (this.aim_status == AimingStatus.PreAim)
                {
                    while (!CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown(1) || CurrentBaseT<LORVIRA.PossessController>.current.IsAttack)
                    {
                        if (CurrentBaseT<LORVIRA.PossessController>.current.IsAiming) yield return null;
                        else
                        {
                            this.StartCoroutine(this.StopAiming());
                            yield break;
                        }
                    }

                    this._anim.speed = 0.2f;
                }

                yield return null;
            }

        }

        public override IEnumerator StopAiming()
        {


            var battle = this;
            this.StopCoroutine(this.StartAiming());
            steady_attack_event.RestAnimationSetting();

            this._anim.ResetTrigger("PrepareAimAttack");
            this._anim.SetBool("IsAiming", false);
            if (this.TroopUnitReference != null)
            {
                // The Idle trigger is set only for a living unit that is either not possessed or
                // still allowed to aim by the possess controller.
                if (this.TroopUnitReference.IsUnitAlive && (!this.TroopUnitReference.IsPossess || CurrentBaseT<LORVIRA.PossessController>.current.CanAiming()))
                {
                    this._anim.SetTrigger("Idle");
                }

            }

            this.TroopUnitReferenceKnightSpear.PunKnightSpearPossess_StopAim_OthersJustPlayAnimation();


            //等待一帧后恢复动画速度与瞄准状态
            yield return null;
            // Unity's overloaded equality treats a destroyed component as null, so nothing is
            // reset after the component has been destroyed during the frame.
            if (null == battle) yield break;
            this._anim.speed = 1f;
            this.aim_status = AimingStatus.None;
        }

        /// <summary>
        /// Fires only from the steady pose with the cooldown ready. Clearing the path stops the
        /// horse, and speed 1 resumes the frozen animation into the strike, which raises OnAttack
        /// and then OnAfterAttack.
        /// </summary>
        public override IEnumerator PossessAimingAttack()
        {
            if (this.aim_status != AimingStatus.Steady || !CurrentBaseT<LORVIRA.PossessController>.current.CheckPossessAttackCoolDown(1))
                yield break;

            this.TroopUnitReferenceKnightSpear.PunKnightSpearPossess_AimAttack_OthersJustPlayAnimation();
            this.TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK;
            CurrentBaseT<LORVIRA.PossessController>.current.IsAttack = true;
            this.TroopUnitReference.AgentResetPath();
            this._anim.speed = 1f;
            yield break;
        }

        /// <summary>
        /// Sets the lunge flag before starting the detection coroutine, whose loop runs only while
        /// that flag is true.
        /// </summary>
        public void StartLungeAttack()
        {
            this._anim.SetBool("IsLunge", true);
            (this.TroopUnitReference as TroopUnitKnightSpearMan).PunUnitPossess_LungeAttack_OthersPlayAnimation(true);
            this.isReadyForLunge = true;
            this.StopCoroutine(this.SpearLungeAttack());
            this.StartCoroutine(this.SpearLungeAttack());
        }

        public void StopLungeAttack()
        {
            this._anim.SetBool("IsLunge", false);
            (this.TroopUnitReference as TroopUnitKnightSpearMan).PunUnitPossess_LungeAttack_OthersPlayAnimation(false);
            this.isReadyForLunge = false;
            this.StopCoroutine(this.SpearLungeAttack());
            // Restores the unit's base agent speed, undoing the per-hit slowdowns of the lunge.
            this.Agent.speed = this.TroopUnitReference.AgentSpeed.Value;
        }

        /// <summary>
        /// Runs each frame while lunging. A new or different live target is damaged at once; the
        /// same target again only after AttackInterval. Each hit shakes the camera, messages the
        /// target and slows the horse.
        /// </summary>
        public IEnumerator SpearLungeAttack()
        {
            this.DebugText("Start a new Lunge Attack detection!");
            while (this.isReadyForLunge)
            {
                var actTarget = this.MeeleWeaponDetection_Lunge.CheckAttackBox();
                if (null != actTarget && this.m_SpearLungeAttack_lastTarget == actTarget && Time.time - this.m_SpearLungeAttack_lastAttackTime < AttackInterval)
                {
                    yield return null;
                    continue;
                }
                if (actTarget != null && actTarget.IsUnitAlive)
                {
                    this.m_SpearLungeAttack_lastTarget = actTarget;
                    this.m_SpearLungeAttack_lastAttackTime = Time.time;
                    actTarget.TakeDamage(TroopUnitReference.DefaultDamage, TroopUnitReference.transform, DamageTypeEnum.PENETRATE);
                    if (actTarget.IsUnitAlive)
                    {

                        UI_BattleUI_CrosshairController.current.HitDamageFeedBack();
                    }
                    else
                    {
                        UI_BattleUI_CrosshairController.current.KillDamageFeedBack();
                    }
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetImpulse(1f, 1f);
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse(CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Impulse_MeeleAttack, LORVIRA.PossessCameraEffect.ImpulseDirection.Backward);
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.SetNoise(1f, 1f);
                    CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise(CurrentBaseT<LORVIRA.PossessCameraEffect>.current.Noise_MeeleAttack, LORVIRA.PossessCameraEffect.ImpulseDirection.Forward);
                    BattleUtility.BattleMsg(actTarget.gameObject, "UNDERATTACK", TroopUnitReference);
                    this.Agent.speed = Mathf.Max(0, this.Agent.speed - this.Agent.acceleration * this.lunge_speed_reduction);
                }
                yield return null;
            }
        }

        public override IEnumerator ExitPossess()
        {
            // Ends any lunge and aiming before the base class releases possession.
            StopLungeAttack();
            StartCoroutine(StopAiming());
            return base.ExitPossess();
        }

        void IOnAbilityToggle.OnAbilityToggle(string abilityClassName, bool isOn)
        {
            // Switching the legion mode ability on or off re-runs the navigation hook, restarting
            // the battle loop for the new mode.
            if (abilityClassName == nameof(AbilityKnightLegionMode))
            {
                OnUnitNavigation();
            }
        }
        #endregion
    }
}
