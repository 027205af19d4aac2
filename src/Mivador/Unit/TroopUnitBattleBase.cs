/*
 * Base MonoBehaviour for a unit's battle behaviour. In Awake it finds the owning TroopUnit, its
 * NavMeshAgent and its detection and battle managers, and hooks the unit's hit, death, navigation
 * and common events. Once the parent troop reports IsInit, it starts battle. Starting goes through
 * CoTryStartBattle, which waits until the unit is free to fight; Internal_StartBattle then runs
 * the virtual CoBattle loop, but only on the client in charge of the unit's PhotonView. Subclasses
 * fill in CoBattle and the On* hooks, and use the helpers here for detecting and choosing targets,
 * stalemate and evasion movement, facing, speed and troop commands. The helpers share
 * TargetSeeking and the cached _nearestUnits list, so detection has to run before the selection
 * and movement helpers read them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class TroopUnitBattleBase : MonoBehaviour, Mivador.Weapon.IWeaponAttackInterval, ITroopUnitBattle, IOverwriteBattleData
    {
        /// <summary>
        /// Explicit interface property that reads and writes the public AttackInterval field, so
        /// code holding only the weapon interface tunes the same value that
        /// AttackIntervalConditionMatched checks.
        /// </summary>
        float Mivador.Weapon.IWeaponAttackInterval.AttackInterval { get => AttackInterval; set => AttackInterval = value; }

        [HeaderAttribute("攻击时间间隔")]
        public float AttackInterval = 2f;
        [HeaderAttribute("对峙逃离距离")]
        public Vector2 StalemateDistance = new Vector2(0.5f, 1f);
        [HeaderAttribute("对峙时移动速度")]
        public float StalemateSpeed = 1f;
        [HeaderAttribute("闪躲时移动速度")]
        public float DodgeSpeed = 1.3f;
        [HeaderAttribute("攻击时移动速度")]
        public float AttackMoveSpeed = 4f;

        /// <summary>
        /// NonSerialized, so Unity neither saves nor shows this field; each instance starts from
        /// the initializer value true and changes only through SetPossitiveAttackMode.
        /// </summary>
        [NonSerialized]
        public bool PositiveAttackMode = true;
        /// <summary>
        /// 暂停战斗
        /// </summary>
        public bool PauseBattle { get; set; }

        [SerializeField]
        protected bool EnableDebugging = false;

        /// <summary>
        /// 战斗组件所属的兵
        /// </summary>
        public TroopUnit TroopUnitReference { get; protected set; }
        /// <summary>
        /// 兵的导航
        /// </summary>
        public NavMeshAgent Agent { get; protected set; }
        /// <summary>
        /// 寻路系统
        /// </summary>
        public UnitPathFinding PathFinding { get; protected set; }

        public TroopUnit TargetSeeking { get; set; }

        public TroopUnitDetectTargetsMgr DetectMgr { get; protected set; }
        public TroopUnitBattleMgr BattleMgr { get; protected set; }

        /// <summary>
        /// 战斗组件可见性事件监听
        /// </summary>
        protected MivadorValueChangedNotifyBool _targetSeekingValidChanged = new MivadorValueChangedNotifyBool();

        /// <summary>
        /// 缓存侦测到的敌人
        /// </summary>
        protected List<TroopUnit> _nearestUnits = new List<TroopUnit>();

        /// <summary>
        /// Handle of the running CoBattle coroutine, so Internal_StartBattle can stop the previous
        /// loop before starting a new one.
        /// </summary>
        protected Coroutine _lastBattle;
        // 瞄准状态
        public enum AimingStatus
        {
            None = 0,
            //心跳+注视
            Enter = 1,
            //预瞄准
            PreAim,
            //开镜
            Steady,
            //射击
            Shooting,
            //后坐力
            Kick
        }
        /// <summary>
        /// Current aiming phase. It is exposed through AimStatus and set back to None by
        /// ResetPossessStatus.
        /// </summary>
        protected AimingStatus aim_status = AimingStatus.None;
        /// <summary>
        /// Time.time of the last attack, read by AttackIntervalConditionMatched. It starts at 0, so
        /// with the default interval of 2 the first attack is allowed once Time.time reaches 2.
        /// </summary>
        protected float m_lastAttackTime = 0;

        public PhotonView View
        {
            // Dereferences TroopUnitReference without a null check, so it is only usable after
            // Awake has found the TroopUnit.
            get { return TroopUnitReference.m_view; }
        }
        public GameObject BattleGameObject
        {
            get { return gameObject; }
        }
        protected bool HasAbilityFaceEnemy
        {
            // True only when the parent troop exists and its ContainsProperty lookup finds
            // "KeyAbilityFaceEnemy"; with no parent troop it is false.
            get => TroopUnitReference.ParentTroop?.ContainsProperty("KeyAbilityFaceEnemy") ?? false;
        }
        protected bool AttackIntervalConditionMatched {
            // Example: AttackInterval 2, last attack at 10.0; at Time.time 11.5 the gap is 1.5 and
            // this is false, and from 12.0 on it is true.
            get => Time.time - m_lastAttackTime >= AttackInterval;
        }
        protected bool IsLocalTroop
        {
            // Null-conditional chain: a missing unit or troop counts as not local.
            get => TroopUnitReference?.ParentTroop?.IsLocalTroop ?? false;
        }

        /// <summary>
        /// True only when the parent troop has a non-null LockTargetUnits collection with at least
        /// one entry. Any missing link in the chain gives false.
        /// </summary>
        public bool ExecutingLockTargetAdvncedCommand()
        {
            if (null == TroopUnitReference) { return false; }
            if (null == TroopUnitReference.ParentTroop || null == TroopUnitReference.ParentTroop.LockTargetUnits) { return false; }
            if (TroopUnitReference.ParentTroop.LockTargetUnits.Count == 0) { return false; }
            return true;
        }
        /// <summary>
        /// Hook that always returns false here; subclasses override it to decide per destination.
        /// </summary>
        public virtual bool ShouldOnlyUpdateCommand(Vector3 destination)
        {
            return false;
        }
        public void SetPossitiveAttackMode(bool positiveAttackMode)
        {
            PositiveAttackMode = positiveAttackMode;
        }

        #region Battle Common Function

        /// <summary>
        /// 强行战斗
        /// </summary>
        public virtual void ForceStartBattle()
        {
            // Skips the waiting done by CoTryStartBattle and applies the start checks in
            // Internal_StartBattle at once.
            Internal_StartBattle();
        }
        /// <summary>
        /// Handle of the pending CoTryStartBattle. It is hosted on the shared CoroutineUtil rather
        /// than on this component, so StopAllCoroutines in StopBattle does not reach it, and it has
        /// to be stopped through this handle.
        /// </summary>
        protected Coroutine m_lastTryStartBattleCoroutine = null;
        public virtual void StartBattle()
        {
            // Stops any earlier pending attempt so that only one waiter exists; repeated
            // StartBattle calls restart the wait and do not stack.
            if (null != m_lastTryStartBattleCoroutine) { Singleton<CoroutineUtil>.shared.StopCoroutine(m_lastTryStartBattleCoroutine); }
            m_lastTryStartBattleCoroutine = Singleton<CoroutineUtil>.shared.StartCoroutine(CoTryStartBattle(), EnumLifeTime.LIFETIME_SCENE);
        }
        protected IEnumerator CoTryStartBattle()
        {
            while (true)
            {
                // A missing or dead unit ends the attempt without starting battle; the handle is
                // then left set until the next StartBattle or StopBattle.
                if (null == TroopUnitReference || !TroopUnitReference.IsUnitAlive) { yield break; }
                // With no agent the wait ends and battle starts right away; the conditions below
                // are only polled when an agent exists.
                if (null == TroopUnitReference.Agent) { break; }
                // Polls once per frame while this component is disabled, the unit's agent is
                // stopped, it is carrying an item, or it is in chaos.
                if (!enabled || TroopUnitReference.AgentIsStopped) { yield return null; continue; }
                if (null != TroopUnitReference.CarryingItem) { yield return null; continue; }
                if (null != TroopUnitReference && TroopUnitReference.Chaos) { yield return null; continue; }
                break;
            }
            // Reached only after the loop breaks, so the start checks run on the first frame with
            // no blocking condition.
            Internal_StartBattle();
            m_lastTryStartBattleCoroutine = null;
        }
        /// <summary>
        /// Refuses to start for operator, possessed or inactive units. Otherwise it makes sure this
        /// object is active, clears the pause and any chaos state, and then either starts CoBattle
        /// (on the owning client) or disables the agent (on other clients).
        /// </summary>
        protected virtual void Internal_StartBattle()
        {
            if (null != TroopUnitReference && TroopUnitReference.IsOperator) { return; }
            if (null != TroopUnitReference && TroopUnitReference.IsPossess) { return; }
            // Checks the TroopUnit's own GameObject; activating this battle object below would not
            // help if the unit itself is inactive.
            if (null != TroopUnitReference && !(TroopUnitReference).gameObject.activeSelf) { return; } //如果是关闭物体，那就不能启动战斗！
            if (null == gameObject) { return; }

            gameObject?.SetActive(true);
            PauseBattle = false;

            // Reads chaos before clearing it, so the network broadcast below goes out only when
            // the unit really was in chaos and has a TroopUnitChaos component.
            var chaos = TroopUnitReference.Chaos;
            TroopUnitReference.Chaos = false;
            var chaoscomp = TroopUnitReference.GetComponent<TroopUnitChaos>();
            if (null != chaoscomp && chaos)
            {
                TroopUnitReference.PunChaosStatus(false, 0, -1, Photon.Pun.RpcTarget.All);
            }

            // Checked after SetActive(true), because an inactive parent still keeps this object
            // out of the hierarchy and a coroutine cannot be started on it.
            if (!gameObject.activeInHierarchy) { return; }

            // Only the client in charge of this view runs the battle coroutine and drives the
            // agent. On other clients the agent is turned off.
            if (TroopUnitReference.InChargeOfThisView)
            {
                if (null != TroopUnitReference.Agent) { TroopUnitReference.Agent.enabled = true; }
                TroopUnitReference.AgentIsStopped = false;
                // Stops the previous battle loop first, so that two CoBattle instances never run
                // on the same unit.
                if (null != _lastBattle) { StopCoroutine(_lastBattle); }
                _lastBattle = StartCoroutine(CoBattle());
            }
            else
            {
                if (null != TroopUnitReference.Agent) { TroopUnitReference.Agent.enabled = false; }
            }
        }
        /// <summary>
        /// StopAllCoroutines ends CoBattle and any other coroutine started on this component,
        /// including CoAfterInit, so a stop during initialization also cancels the automatic
        /// StartBattle.
        /// </summary>
        public virtual void StopBattle(bool disableGameObject = false)
        {
            StopAllCoroutines();
            if (null != m_lastTryStartBattleCoroutine) { Singleton<CoroutineUtil>.shared.StopCoroutine(m_lastTryStartBattleCoroutine); m_lastTryStartBattleCoroutine = null; }
            // Leaves the agent unstopped after battle ends; the battle loop no longer drives it
            // once stopped.
            TroopUnitReference.AgentIsStopped = false;
            if (disableGameObject)
            {
                gameObject.SetActive(false);
            }
            _lastBattle = null;
        }
        /// <summary>
        /// Public entry that forwards a message and two optional arguments to the virtual
        /// OnBattleMsg, which does nothing in this class.
        /// </summary>
        public void BattleMsg(string msg, object w = null, object l = null)
        {
            OnBattleMsg(msg, w, l);
        }
        #endregion

        #region 事件注册
        /// <summary>
        /// Order matters here. The component references are resolved first, then this component
        /// registers itself on the unit and subscribes to its events, then the OnAwake hook runs.
        /// CoAfterInit then defers AfterInit and the first StartBattle until IsInit passes.
        /// </summary>
        protected virtual void Awake()
        {
            TroopUnitReference = GetComponentInParent<TroopUnit>();
            PathFinding = GetComponentInParent<UnitPathFinding>();
            Agent = GetComponentInParent<NavMeshAgent>();
            _anim = (TroopUnitReference)?.GetComponent<Animator>();
            DetectMgr = TroopUnitReference?.DetectMgr;
            BattleMgr = TroopUnitReference?.BattleMgr;
            // TroopUnitReference is dereferenced without a null check, so a TroopUnit has to exist
            // on this object or one of its parents.
            TroopUnitReference.TroopUnitBattle = this;
            RegisterCallback();
            OnAwake();
            StartCoroutine(CoAfterInit());
        }
        /// <summary>
        /// Unsubscribes before the OnDestruction hook, so unit events no longer reach this
        /// destroyed component.
        /// </summary>
        protected virtual void OnDestroy()
        {
            UnRegisterCallback();
            OnDestruction();
        }
        IEnumerator CoAfterInit()
        {
            // Polled once per frame until the unit and its parent troop exist and the troop
            // reports IsInit.
            yield return new WaitUntil(() => IsInit());
            AfterInit();
            StartBattle();
        }
        protected void RegisterCallback()
        {
            // Both registration methods skip silently when no TroopUnit was found. They subscribe
            // and unsubscribe the same four handlers, so the two calls pair up.
            if (null == TroopUnitReference) { return; }
            TroopUnitReference.OnUnitHitEvent += OnUnitHit;
            TroopUnitReference.OnUnitDeath += OnUnitDeath;
            TroopUnitReference.OnUnitNavigation += OnUnitNavigation;
            TroopUnitReference.OnCommonEvent += OnUnitCommonEvent;
        }
        protected void UnRegisterCallback()
        {
            if (null == TroopUnitReference) { return; }
            TroopUnitReference.OnUnitHitEvent -= OnUnitHit;
            TroopUnitReference.OnUnitDeath -= OnUnitDeath;
            TroopUnitReference.OnUnitNavigation -= OnUnitNavigation;
            TroopUnitReference.OnCommonEvent -= OnUnitCommonEvent;
        }
        #endregion

        #region Battle Util Function

        /// <summary>
        /// Virtual, so subclasses can replace the serialized StalemateSpeed with a value worked out
        /// at runtime.
        /// </summary>
        protected virtual float CurStalemateSpeed
        {
            get => StalemateSpeed;
        }
        /// <summary>
        /// Picks the agent speed from the unit status. TARGET_LOCK uses the stalemate speed while
        /// the target is within the stalemate distance; TARGET_ATTACK uses AttackMoveSpeed while
        /// the target is inside the radar. Every other case restores the original speed from
        /// AgentSpeed.Org.
        /// </summary>
        protected virtual void UpdateSpeed()
        {
            if (null == TroopUnitReference) { return; }
            if (TroopUnitReference.IsPossess) { return; } //附体状态不处理速度！
            if (PauseBattle) { return; } //战斗暂停中跳过！

            if (TroopUnit.TroopUnitStatusEnum.TARGET_LOCK == TroopUnitReference.TroopUnitStatus)
            {
                // Uses the y component of CurStalemateDistance, the troop override or the
                // serialized default.
                if (TargetWithinDistance(TargetSeeking, CurStalemateDistance.y))
                {
                    TroopUnitReference.SetAgentSpeed(CurStalemateSpeed);
                }
                else
                {
                    TroopUnitReference.SetAgentSpeed(TroopUnitReference.AgentSpeed.Org);
                }
            }
            else if (TroopUnit.TroopUnitStatusEnum.TARGET_ATTACK == TroopUnitReference.TroopUnitStatus)
            {
                if (TargetWithinRadar())
                {
                    TroopUnitReference.SetAgentSpeed(AttackMoveSpeed);
                }
                else
                {
                    TroopUnitReference.SetAgentSpeed(TroopUnitReference.AgentSpeed.Org);
                }
            }
            else
            {
                TroopUnitReference.SetAgentSpeed(TroopUnitReference.AgentSpeed.Org);
            }
        }
        /// <summary>
        /// Restores the original speed only when this component found a NavMeshAgent in Awake.
        /// </summary>
        protected void SetAgentSpeed2MoveSpeed()
        {
            if (null != Agent)
            {
                TroopUnitReference.SetAgentSpeed(TroopUnitReference.AgentSpeed.Org);
            }
        }

        /// <summary>
        /// 目标是否比雷达半径小
        /// </summary>
        /// <returns></returns>
        protected bool TargetWithinRadar()
        {
            // False when there is no detection manager or no living target. Otherwise the radar
            // test is left to DetectMgr.
            if (null == DetectMgr) { return false; }
            if (null == TargetSeeking || !TargetSeeking.IsUnitAlive) { return false; }
            return DetectMgr.TargetWithinRadar(TargetSeeking);
        }
        protected void SetAgentSpeedIfTargetWithinRadar(float speed)
        {
            if (null == DetectMgr) { return; }
            if (null == TargetSeeking || !TargetSeeking.IsUnitAlive) { return; }
            // Does the radar test here as a squared distance between agent positions, to avoid a
            // square root. Example: radar 10 and a target 8 away gives 64 < 100, so the speed is
            // set. Outside the radar the speed is left unchanged.
            if ((TargetSeeking.AgentPosition - TroopUnitReference.AgentPosition).sqrMagnitude < DetectMgr.RadarRadius * DetectMgr.RadarRadius)
            {
                TroopUnitReference.SetAgentSpeed(speed);
            }
        }

        protected Vector2 CurStalemateDistance
        {
            // Reads "StalemateDistance" from the parent troop's properties and passes the
            // serialized field as the fallback value. ParentTroop has to be set.
            get => TroopUnitReference.ParentTroop.Property("StalemateDistance", StalemateDistance);
        }
        protected bool HasEnemies()
        {
            // Only reports on the cached list; it does not run detection.
            return !_nearestUnits.IsNullOrEmpty();
        }

        protected virtual bool IsInit()
        {
            // True only when the unit exists, its parent troop exists and that troop's IsInit is
            // true.
            return !(TroopUnitReference == null ||
                TroopUnitReference.ParentTroop == null ||
                !TroopUnitReference.ParentTroop.IsInit);
        }
        protected virtual void OnAwake()
        {
        }
        protected virtual void OnDestruction()
        {
        }
        protected virtual void AfterInit()
        { }
        protected virtual void OnUnitCommonEvent(string eventName, object w, object l)
        {
        }
        protected virtual void OnUnitDeath(Vector3 velocity)
        {
        }
        protected virtual void OnUnitHit() { }
        protected virtual void OnBattleMsg(string msg, object w, object l)
        {

        }
        protected virtual void OnUnitNavigation()
        {
            // For local troops, a navigation event on the unit drops the current target, so battle
            // logic picks a new one after the move.
            if (null != TroopUnitReference && null != TroopUnitReference.ParentTroop && TroopUnitReference.ParentTroop.IsLocalTroop)
            {
                TargetSeeking = null;
            }
        }
        protected virtual void DetectTargets()
        {
            DoDetectTargets();
        }
        /// <summary>
        /// Replaces the cached list with the detection manager's result and takes the first entry
        /// as the target, or null when nothing was found.
        /// </summary>
        protected void DoDetectTargets()
        {
            _nearestUnits = DetectMgr.DetectTargets();
            TargetSeeking = _nearestUnits.Count > 0 ? _nearestUnits[0] : null;
        }
        protected void DetectTargets(float range)
        {
            // Treats range as a maximum distance with a minimum of 0.
            DetectTargets(0, range);
        }
        /// <summary>
        /// Runs the virtual DetectTargets, then removes in place every unit that is null, dead, or
        /// outside the distance band. It compares squared distances between agent positions, and
        /// both bounds are inclusive. Example: min 2, max 10 keeps squared distances 4 through 100.
        /// </summary>
        protected void DetectTargets(float distanceMin, float distanceMax)
        {
            // The base DetectTargets sets TargetSeeking before the band filter below runs, so
            // TargetSeeking keeps that earlier choice.
            DetectTargets();
            var distanceMinSqrMag = distanceMin * distanceMin;
            var distanceMaxSqrMag = distanceMax * distanceMax;
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            for (var i = _nearestUnits.Count - 1; i >= 0; --i)
            {
                var unit = _nearestUnits[i];
                if (null == unit || !unit.IsUnitAlive) { _nearestUnits.RemoveAt(i); }
                else
                {
                    var sqrmag = (unit.AgentPosition - TroopUnitReference.AgentPosition).sqrMagnitude;
                    if (sqrmag < distanceMinSqrMag || sqrmag > distanceMaxSqrMag)
                    {
                        _nearestUnits.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// Linear scan for the living unit with the smallest squared distance from this component's
        /// transform. It returns null when the cache is empty or holds only null or dead units.
        /// </summary>
        protected virtual TroopUnit NearestEnemy()
        {
            if (!HasEnemies()) { return null; }

            var shortestDistance = float.PositiveInfinity;
            TroopUnit nearestTank = null;
            for (var i = 0; i < _nearestUnits.Count; ++i)
            {
                var single = _nearestUnits[i];
                if (null == single || !single.IsUnitAlive) { continue; }
                var distance = (single.AgentPosition - transform.position).sqrMagnitude;
                if (distance < shortestDistance)
                {
                    nearestTank = single;
                    shortestDistance = distance;
                }
            }
            return nearestTank;
        }

        protected TroopUnit _targetAttack = null;
        /// <summary>
        /// Picks the cached enemy that the fewest members of the troop are currently attacking, so
        /// attacks spread across targets. It stores that enemy in _targetAttack and TargetSeeking.
        /// With an empty cache it returns null and leaves TargetSeeking as it was.
        /// </summary>
        protected virtual TroopUnit DispatchEnemies()
        {
            // Cleared first, because the troop's Units list includes this unit; clearing keeps
            // this unit's previous choice out of the counts below.
            _targetAttack = null;
            if (!HasEnemies()) { return null; }

            // Maps each target to the number of troop members whose _targetAttack is currently
            // that unit.
            var cache = new Dictionary<TroopUnit, int>();
            foreach (var item in TroopUnitReference.ParentTroop.Units)
            {
                if (item == null || item.TroopUnitBattle == null) { continue; }
                var item_target = item.TroopUnitBattle._targetAttack;
                if (item_target == null) { continue; }
                if (cache.ContainsKey(item_target))
                {
                    cache[item_target] = cache[item_target] + 1;
                }
                else
                {
                    cache[item_target] = 1;
                }
            }
            var list = new List<TroopUnit>();
            list.AddRange(_nearestUnits);
            var counta = 0;
            var countb = 0;
            // Sorts ascending by attacker count, so list[0] has the fewest attackers. Example: A
            // has 2 attackers, B has 0 and C has 1, giving B, C, A and choosing B. List.Sort is
            // not stable, so the order among units with equal counts is not fixed.
            list.Sort((TroopUnit a, TroopUnit b) =>
            {
                counta = cache.ContainsKey(a) ? cache[a] : 0;
                countb = cache.ContainsKey(b) ? cache[b] : 0;
                if (counta == countb)
                {
                    return 0;
                }
                return counta >= countb ? 1 : -1;
            });
            _targetAttack = list[0];
            TargetSeeking = _targetAttack;
            return _targetAttack;
        }
        /// <summary>
        /// 观测方向目标距离
        /// </summary>
        /// <returns></returns>
        protected float DistanceFromTarget()
        {
            // Returns positive infinity for an invalid target, so comparisons against a maximum
            // never pass. Otherwise it returns the full 3D distance between the two transforms.
            if (!IsTargetValid) { return float.PositiveInfinity; }
            return (TroopUnitReference.transform.position - TargetSeeking.transform.position).magnitude;
        }

        /// <summary>
        /// Returns a point on the line from the target through this unit, at the given distance
        /// from the target. Example: target at origin, unit at (3,0,4), distance 2: the direction
        /// is (0.6,0,0.8), so the result is (1.2,0,1.6). With no living target it returns this
        /// object's position.
        /// </summary>
        protected Vector3 SuggestStalementDestination(TroopUnit tu, float distance)
        {
            Vector3 suggestPos = transform.position;
            if (tu != null && tu.IsUnitAlive)
            {
                var dir = (TroopUnitReference.AgentPosition - tu.AgentPosition).normalized;
                suggestPos = tu.AgentPosition + dir * distance;
                // When the troop has a hold radius and the suggested point lies on or outside that
                // circle around the troop's destination, it is replaced by a random point at a
                // random angle, between half the radius and the full radius from the destination.
                if (null != TroopUnitReference.ParentTroop && TroopUnitReference.ParentTroop.HoldRadius > 0)
                {
                    float holdRadius = TroopUnitReference.ParentTroop.HoldRadius;
                    if ((TroopUnitReference.ParentTroop.Destination - suggestPos).sqrMagnitude >= holdRadius * holdRadius)
                    {
                        suggestPos = TroopUnitReference.ParentTroop.Destination + Quaternion.Euler(0, UnityEngine.Random.Range(0f, 360f), 0) * Vector3.forward * UnityEngine.Random.Range(holdRadius / 2, holdRadius);
                    }
                }
            }
            return suggestPos;
        }
        protected bool TargetWithinDistance(TroopUnit tu, float distance)
        {
            if (null == tu || !tu.IsUnitAlive) { return false; }
            // The threshold is twice the given distance plus both unit radii. Example: distance 1
            // and radii 0.5 each give 3, so the check passes within 3 units (squared 9).
            float d = distance + tu.Radius + TroopUnitReference.Radius + distance;
            return (TroopUnitReference.transform.position - tu.transform.position).sqrMagnitude <= d * d;
        }
        protected void SetUnitStatus(TroopUnit.TroopUnitStatusEnum status)
        {
            TroopUnitReference.TroopUnitStatus = status;
        }
        /// <summary>
        /// False when there is no valid target. Otherwise the position test is left to
        /// GameUtility.WithinRect, with a vertical allowance of 0.5 by default.
        /// </summary>
        protected virtual bool TargetWithinRect(float horizontalDistance, float verticalDistance = 0.5f)
        {
            return IsTargetValid && GameUtility.WithinRect(TroopUnitReference.transform.position, TargetSeeking.transform.position, horizontalDistance, verticalDistance);
        }
        protected virtual void LookAtTroopUnitTarget(float angularSpeed = 720f)
        {
            LookAtTroopUnitTarget(TargetSeeking, angularSpeed);
        }
        /// <summary>
        /// Ignores null or dead targets. After turning the unit toward the target it turns off the
        /// agent's own rotation, so the NavMeshAgent does not turn the unit back toward its path.
        /// </summary>
        protected virtual void LookAtTroopUnitTarget(TroopUnit target, float angularSpeed)
        {
            if (null == target || !target.IsUnitAlive) { return; }
            BattleUtility.FaceTarget(TroopUnitReference.gameObject, target.gameObject, angularSpeed);
            Agent.updateRotation = false;
        }

        /// <summary>
        /// Without a living troop-level nearest target, it slowly turns toward the troop's face
        /// target, then toward its face position if that is valid, and otherwise toward the troop's
        /// own rotation. The Lerp factor 2*deltaTime closes about 3% of the gap per frame at 60
        /// fps.
        /// </summary>
        protected virtual void LookAtTroopOrTroopNearestTarget(float angularSpeed = 720f)
        {
            if (null == TroopUnitReference?.ParentTroop) { return; }
            if (null == TroopUnitReference.ParentTroop.NearestTarget || !TroopUnitReference.ParentTroop.NearestTarget.IsUnitAlive)
            {
                var lookRotation = TroopUnitReference.ParentTroop.transform.rotation;
                if (null != TroopUnitReference.ParentTroop.TroopFaceTarget)
                {
                    // x0z flattens the direction to the horizontal plane, so the look rotation
                    // only turns around the vertical axis.
                    lookRotation = Quaternion.LookRotation((TroopUnitReference.ParentTroop.TroopFaceTarget.position - TroopUnitReference.ParentTroop.transform.position).x0z());
                }
                else if (TroopUnitReference.ParentTroop.TroopFacePositionValid)
                {
                    lookRotation = Quaternion.LookRotation((TroopUnitReference.ParentTroop.TroopFacePosition - TroopUnitReference.ParentTroop.transform.position).x0z());
                }
                TroopUnitReference.transform.rotation = Quaternion.Lerp(
                    TroopUnitReference.transform.rotation, lookRotation,
                    2 * Time.deltaTime);
                Agent.updateRotation = false;
            }
            else
            {
                BattleUtility.FaceTarget(TroopUnitReference.gameObject, TroopUnitReference.ParentTroop.NearestTarget.gameObject, angularSpeed);
                Agent.updateRotation = false;
            }
        }
        public virtual void OnTroopSpecialStatusEnter(string statusName) { }

        /// <summary>
        /// Checks that the target is alive and that the troop is enabled with battle enabled.
        /// Targets that allies may lock and attack are accepted even when they cannot be detected.
        /// This getter also calls IsLockedByTroop on them, ignores its result, and returns true.
        /// </summary>
        public bool IsTargetValid
        {
            get
            {
                if (null == TargetSeeking || !TargetSeeking.IsUnitAlive) { return false; }
                if (null != TroopUnitReference.ParentTroop && false == TroopUnitReference.ParentTroop.enabled) { return false; }
                if (null != TroopUnitReference.ParentTroop && false == TroopUnitReference.ParentTroop.BattleEnable) { return false; }

                if (TargetSeeking.CanBeLockedAndAttackedByAllies)
                {
                    TargetSeeking.IsLockedByTroop(TroopUnitReference.ParentTroop);
                    return true;
                }

                if (!TargetSeeking.CanBeDetected) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Compares squared distances, so a tolerance of 0.5 accepts any position within 0.5 units
        /// of the unit's desired destination.
        /// </summary>
        protected virtual bool IsWithinTroopFormation(float tolerance)
        {
            return (TroopUnitReference.transform.position - TroopUnitReference.DesiredAgentDestination).sqrMagnitude <= tolerance * tolerance;
        }
        /// <summary>
        /// Returns false when the unit is already within tolerance of its formation slot, or when
        /// its agent is already headed to the troop destination plus this unit's offset. Otherwise
        /// it resets the status to NONE, sends the unit to the troop destination and returns true.
        /// </summary>
        protected virtual bool Return2FormationPosIfNecessary(float tolerance)
        {
            if (IsWithinTroopFormation(tolerance)) { return false; }

            if (null != TroopUnitReference.Agent)
            {
                if ((TroopUnitReference.Agent.destination - TroopUnitReference.ParentTroop.Destination - TroopUnitReference.PositionOffsetInTroop).magnitude < tolerance)
                {
                    return false;
                }
            }
            TroopUnitReference.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NONE;
            TroopUnitReference.SetDestination(TroopUnitReference.ParentTroop.Destination, true, true, false);
            return true;
        }
        /// <summary>
        /// Overload that does not require facing the target before the approach counts as finished.
        /// </summary>
        protected virtual WaitForTimeOut MoveToTarget(float duration, float interval, float moveSpeed, float stopDistance, System.Action timeout = null)
        {
            return MoveToTarget(duration, interval, moveSpeed, stopDistance, timeout, false);
        }
        /// <summary>
        /// Builds a WaitForTimeOut that chases the chosen target for up to duration seconds. The
        /// interval callback re-dispatches targets and re-paths. The every-frame callback checks
        /// arrival. The optional timeout action is attached to OnTimeOut.
        /// </summary>
        protected virtual WaitForTimeOut MoveToTarget(float duration, float interval, float moveSpeed, float stopDistance, System.Action timeout, bool mustfaceTarget)
        {
            WaitForTimeOut move2Target = new WaitForTimeOut(duration, interval);
            if (null != timeout)
            {
                move2Target.OnTimeOut += timeout;
            }
            move2Target.CallbackInterval += () =>
            {
                // Re-runs the least-attacked selection on every interval, so the chased target can
                // change during the approach.
                DispatchEnemies();
                if (!IsTargetValid) { return false; }
                // While on an off-mesh link the callback returns true without re-pathing or
                // changing speed.
                if (Agent.isOnOffMeshLink) { return true; }
                if (moveSpeed > 0)
                {
                    TroopUnitReference.UpdateUnitSpeed(moveSpeed);
                }
                var standing_dis = (Agent.transform.position - TargetSeeking.AgentPosition).magnitude;
                var destination_dis = (Agent.destination - TargetSeeking.AgentPosition).magnitude;
                var moveDelta = (Agent.transform.position - TargetSeeking.AgentPosition).normalized;
                // Re-paths only when the current destination has drifted from the target by at
                // least a third of the unit's distance to it. Example: 9 away with the destination
                // 3 from the target gives 3 >= 3, so it re-paths. The goal sits one target radius
                // in front of the target on this unit's side.
                if (destination_dis >= standing_dis / 3)
                {
                    // For units in the local player's group the path is computed at once and
                    // assigned with SetPath. Other units just set agent.destination.
                    if (Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID == TroopUnitReference.GroupID)
                    {
                        NavMeshPath path = new NavMeshPath();
                        Agent.CalculatePath(TargetSeeking.AgentPosition + moveDelta * TargetSeeking.Radius, path);
                        Agent.SetPath(path);
                    }
                    else
                    {
                        Agent.destination = TargetSeeking.AgentPosition + moveDelta * TargetSeeking.Radius;
                    }
                }
                return true;
            };
            move2Target.CallbackEveryFrame += () =>
            {
                if (Agent.isOnOffMeshLink) { return true; }
                // When the target has become invalid, it runs the interval callback at once to
                // pick a new target, and gives up only if that also fails.
                if (!IsTargetValid) { move2Target.CallbackInterval(); }
                if (!IsTargetValid) { return false; }
                // Arrival is measured between agent positions against both radii plus
                // stopDistance, using squared distances.
                float d = TroopUnitReference.Radius + TargetSeeking.Radius + stopDistance;
                if ((TroopUnitReference.AgentPosition - TargetSeeking.AgentPosition).sqrMagnitude <= d * d)
                {
                    if (mustfaceTarget)
                    {
                        BattleUtility.FaceTarget(TroopUnitReference.gameObject, TargetSeeking.gameObject, 720);
                        Agent.updateRotation = false;
                        // With mustfaceTarget, arrival also needs the unit's forward and the
                        // horizontal direction to the target to have a dot product above 0.8,
                        // which is within about 37 degrees. Until then it keeps rotating at 720.
                        if (Vector3.Dot(GameUtility.HorizonOffset(TargetSeeking.transform.position, transform.position).normalized, transform.forward) > 0.8f)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            };
            return move2Target;
        }
        /// <summary>
        /// Hook for subclasses: return true and set ret to take over HandleCommand's result for the
        /// current troop command. The base returns false with ret set to 0.
        /// </summary>
        protected virtual bool DescendantOverrideHandleCommand(TroopCommandEnum command, out float ret)
        {
            ret = 0;
            return false;
        }

        /// <summary>
        /// False when the unit has no Ammo component or it reports no ammo.
        /// </summary>
        protected bool HasAmmo()
        {
            var ammo = TroopUnitReference.GetComponent<Ammo>();
            if (ammo == null || !ammo.HasAmmo())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ammo is always assigned: it starts as the given default and is replaced through
        /// Ammo.GetAmmo only when ammo is available. The return value says whether the swap
        /// happened.
        /// </summary>
        protected bool GetAmmo(GameObject @default, out GameObject ammo)
        {
            var src = TroopUnitReference.GetComponent<Ammo>();
            ammo = @default;
            if (src == null || !src.HasAmmo())
            {
                return false;
            }
            ammo = Ammo.GetAmmo(src, @default);
            return true;
        }
        /// <summary>
        /// Same pattern as GetAmmo, but the result comes from Ammo.GetFakeAmmo.
        /// </summary>
        protected bool GetFakeAmmo(GameObject @default, out GameObject fakeammo)
        {
            var src = TroopUnitReference.GetComponent<Ammo>();
            fakeammo = @default;
            if (src == null || !src.HasAmmo())
            {
                return false;
            }
            fakeammo = Ammo.GetFakeAmmo(src, @default);
            return true;
        }

        /// <summary>
        /// Advances the unit's MOVE or MOVEATTACK command. It returns a loop delay: 0.1 while
        /// paused, in a tent or still moving, and -1 when there is no command, it has finished, or
        /// enemies take over in MOVEATTACK. A subclass hook may supply its own value first.
        /// tolerance is compared with squared distances, so the default means about 0.1 units.
        /// </summary>
        protected virtual float HandleCommand(float tolerance = 0.010000001f)
        {
            if (PauseBattle) { return 0.1f; }
            if (null != TroopUnitReference.ParentTroop && null != TroopUnitReference.ParentTroop._inTent) { return 0.1f; }
            if (DescendantOverrideHandleCommand(TroopUnitReference.ParentTroop.TroopCommand.Command, out var ret)) { return ret; }
            if (TroopUnitReference.TroopCommandFinished) { return -1; }
            if (TroopCommandEnum.NONE == TroopUnitReference.UnitCommand) { return -1; }
            // The safety timer is reset while the agent is more than one grid cell from its
            // destination or still computing a path. diff therefore measures how long the agent
            // has been close to its goal or without a pending path.
            var tempSize = GameUtility.GridSize.x;
            if (null != TroopUnitReference.Agent && TroopUnitReference.Agent.enabled)
            {
                if (TroopUnitReference.Agent.remainingDistance > tempSize)
                {
                    _commandSafetyTimer = CurrentBaseT<GameServiceMgr>.current.Timer;
                }
                if (TroopUnitReference.Agent.pathPending)
                {
                    _commandSafetyTimer = CurrentBaseT<GameServiceMgr>.current.Timer;
                }
            }
            var diff = CurrentBaseT<GameServiceMgr>.current.Timer - _commandSafetyTimer;
            float loopDelay = 0.1f;
            string commandId = TroopUnitReference.ParentTroop.TroopCommand.CommandID;
            if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVE)
            {
                var dest = TroopUnitReference.DesiredAgentDestination;
                if (null != TroopUnitReference.Agent && TroopUnitReference.Agent.enabled)
                {
                    // Re-issues the desired destination only when the agent's destination has
                    // drifted beyond tolerance, so a path is not recomputed on every call.
                    if ((dest - TroopUnitReference.Agent.destination).sqrMagnitude > tolerance)
                    {
                        TroopUnitReference.SetDestination(dest, false, true, false);
                    }
                }
                var positon = TroopUnitReference.AgentPosition;

                bool movecompleted = (positon - (null != TroopUnitReference.Agent ? TroopUnitReference.Agent.destination : dest)).sqrMagnitude <= tolerance;

                // A remote troop's move ends after more than 3 seconds of diff even without
                // arriving exactly. Any troop's move ends once the agent is within tolerance of
                // its destination.
                if ((!IsLocalTroop && diff > 3f) || movecompleted)
                {
                    TroopUnitReference.UnitCommand = TroopCommandEnum.NONE;
                    TroopUnitReference.TroopCommandFinished = true;
                    return -1;
                }
                else
                {
                    loopDelay = 0.1f;
                }
                return loopDelay;
            }
            else if (TroopUnitReference.UnitCommand == TroopCommandEnum.MOVEATTACK)
            {
                var dest = TroopUnitReference.DesiredAgentDestination;
                // Moves only while nothing is cached as detected. Once enemies are present it
                // returns -1 (unless the arrival check below finishes the command first), leaving
                // the fighting to the battle loop.
                if (_nearestUnits.Count == 0)
                {
                    if (null != TroopUnitReference.Agent && TroopUnitReference.Agent.enabled)
                    {
                        if ((dest - TroopUnitReference.Agent.destination).sqrMagnitude > tolerance)
                        {
                            var isLocalGroup = TroopUnitReference.GroupID == Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
                            TroopUnitReference.SetDestination(dest, false, true, isLocalGroup);
                        }
                    }
                    // With no enemies, the move-attack also ends after more than 3 seconds of
                    // diff, even for local troops.
                    if (diff > 3f)
                    {
                        TroopUnitReference.UnitCommand = TroopCommandEnum.NONE;
                        TroopUnitReference.TroopCommandFinished = true;
                        loopDelay = -1;
                    }
                    else
                    {
                        loopDelay = 0.1f;
                    }
                }
                else
                {
                    loopDelay = -1;
                }

                if (null != TroopUnitReference.Agent && TroopUnitReference.Agent.enabled)
                {
                    // Arrival needs all three: within 0.5 units of the desired destination
                    // (squared 0.25), less than 0.1 remaining path distance, and the troop command
                    // ID unchanged since this call began.
                    if ((TroopUnitReference.AgentPosition - dest).sqrMagnitude <= 0.25f
                        && TroopUnitReference.Agent.remainingDistance < 0.1f
                        && commandId == TroopUnitReference.ParentTroop.TroopCommand.CommandID)
                    {
                        TroopUnitReference.UnitCommand = TroopCommandEnum.NONE;
                        TroopUnitReference.TroopCommandFinished = true;
                        return -1;
                    }
                }
            }

            return loopDelay;
        }

        protected void DebugText(string text)
        {
            if (EnableDebugging)
            {
                Debug.Log(text);
            }
        }
        #endregion

        #region 闪避敌人逻辑
        protected virtual void DetectTargetsRange(float range)
        {
            DetectTargets(range);
        }
        /// <summary>
        /// Looks for a reachable point around the target to step to: two sweeps of up to six
        /// 30-degree steps each, one turning one way and one the other, both starting at
        /// stalemateAngle. It then moves to the side found in fewer steps, with ties going to the
        /// second side. The agent speed is set to stalemateSpeed whatever happens. TargetSeeking
        /// has to be set.
        /// </summary>
        protected void EvadeNearbyEnemies(float stalemateAngle, float stalemateSpeed, float distance)
        {
            var originAngle = stalemateAngle;
            Vector3 posLeft = Vector3.positiveInfinity;
            Vector3 posRight = Vector3.positiveInfinity;
            var canRun2Left = false;
            var canRun2Right = false;
            var leftDistance = 0.0f;
            var rightDistance = 0.0f;
            for (int i = 0; i < 6; i++)
            {
                // Sample radius: at least distance+2 from the target, plus 0.1, and at most radar
                // radius minus 2.5. Example: distance 3, current gap 4, radar 10 gives
                // max(4,5)+0.1 = 5.1, capped at 7.5, so 5.1.
                var d = Mathf.Max(DistanceFromTarget(), distance + 2f) + 0.1f;
                d = Mathf.Min(d, DetectMgr.RadarRadius - 2.5f);
                var cross_left = GameUtility.HorizonOffset(TroopUnitReference.transform.position, TargetSeeking.transform.position).normalized;
                var pos = TargetSeeking.transform.position + Quaternion.Euler(0, originAngle, 0) * cross_left * d;
                pos.y = GameUtility.NormalizePositionV3(pos).y;
                NavMeshHit hit;
                // A candidate is accepted only if the NavMesh has a point within 2 units of it,
                // that point is at least distance horizontally from the target, within half a grid
                // cell of this unit's height, and inside the hold radius.
                if (NavMesh.SamplePosition(pos, out hit, 2f, Agent.areaMask))
                {
                    if (GameUtility.HorizonOffset(TargetSeeking.transform.position, hit.position).sqrMagnitude >= distance * distance
                        && Mathf.Abs(transform.position.y - hit.position.y) < GameUtility.GridSize.y / 2
                        && PositionWithinHoldRadius(hit.position))
                    {
                        posLeft = hit.position;
                        canRun2Left = true;
                        break;
                    }
                }
                // leftDistance and rightDistance grow by 30 for each failed step, so they count
                // how far each sweep had to turn before finding a point.
                leftDistance += 30f;
                originAngle += 30f;
            }
            originAngle = stalemateAngle;
            for (int i = 0; i < 6; i++)
            {
                var d = Mathf.Max(DistanceFromTarget(), distance + 2f) + 0.1f;
                d = Mathf.Min(d, DetectMgr.RadarRadius - 2.5f);
                var cross_right = GameUtility.HorizonOffset(TroopUnitReference.transform.position, TargetSeeking.transform.position).normalized;
                var pos = TargetSeeking.transform.position + Quaternion.Euler(0, originAngle, 0) * cross_right * d;
                pos.y = GameUtility.NormalizePositionV3(pos).y;
                NavMeshHit hit;
                if (NavMesh.SamplePosition(pos, out hit, 2f, Agent.areaMask))
                {
                    if (GameUtility.HorizonOffset(TargetSeeking.transform.position, hit.position).sqrMagnitude >= distance * distance
                        && Mathf.Abs(transform.position.y - hit.position.y) < GameUtility.GridSize.y / 2
                        && PositionWithinHoldRadius(hit.position))
                    {
                        posRight = hit.position;
                        canRun2Right = true;
                        break;
                    }
                }
                originAngle -= 30f;
                rightDistance += 30f;
            }

            if (canRun2Left && !canRun2Right)
            {
                TroopUnitReference.SetDestinationIfNecessaryRangerUnitVersion(posLeft, DetectMgr.RadarRadius);
            }

            if (canRun2Right && !canRun2Left)
            {
                TroopUnitReference.SetDestinationIfNecessaryRangerUnitVersion(posRight, DetectMgr.RadarRadius);
            }

            if (canRun2Left && canRun2Right)
            {
                // The strict comparison means that when both sides needed the same number of
                // steps, the second sweep's point is used.
                TroopUnitReference.SetDestinationIfNecessaryRangerUnitVersion(leftDistance < rightDistance ? posLeft : posRight, DetectMgr.RadarRadius);
            }

            // When neither sweep found a point and a hold radius is set, it tries one random point
            // within the hold radius around this unit. The point is kept only if it lands on the
            // NavMesh at a similar height.
            if (!canRun2Left && !canRun2Right && TroopUnitReference.ParentTroop.HoldRadius > 0)
            {
                var rPos = UnityEngine.Random.insideUnitCircle * TroopUnitReference.ParentTroop.HoldRadius;
                NavMeshHit hit;
                if (NavMesh.SamplePosition(transform.position + new Vector3(rPos.x, 0, rPos.y), out hit, 2f, Agent.areaMask)
                    && Mathf.Abs(transform.position.y - hit.position.y) < GameUtility.GridSize.y / 2)
                {
                    TroopUnitReference.SetDestinationIfNecessaryRangerUnitVersion(hit.position, DetectMgr.RadarRadius);
                }
            }

            TroopUnitReference.SetAgentSpeed(stalemateSpeed);
        }
        /// <summary>
        /// Measures from the parent troop agent's destination, not from ParentTroop.Destination,
        /// and the boundary itself counts as outside.
        /// </summary>
        protected bool PositionWithinHoldRadius(UnityEngine.Vector3 pos)
        {
            var holdRadius = TroopUnitReference.ParentTroop.HoldRadius;
            // A hold radius of zero or less means unlimited.
            if (holdRadius <= 0f)
            {
                return true;
            }
            return (pos - TroopUnitReference.ParentTroop.Agent.destination).sqrMagnitude < holdRadius * holdRadius;
        }
        #endregion

        /// <summary>
        /// Virtual hook with an empty body; subclasses override it to apply UnitBattleDataItem
        /// values.
        /// </summary>
        public virtual void OverwriteBattleData(UnitBattleDataItem data)
        {
        }

        /// <summary>
        /// 附魔状态切换后刷新的逻辑，包括继续战斗/退出战斗后恢复之类
        /// </summary>
        public void ResetPossessStatus()
        {
            // Acts only when a PossessController exists and its possessed unit is this unit. Other
            // units keep their aiming state.
            if (null == CurrentBaseT<LORVIRA.PossessController>.current) { return; }
            if (CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit != TroopUnitReference) { return; }
            aim_status = AimingStatus.None;
            try
            {
                // Exceptions thrown while stopping the named possess coroutines are caught and
                // ignored, so the aim reset above still takes effect.
                StopCoroutine("PossessAttack");
                StopCoroutine("PossessAimingAttack");
            }
            catch (System.Exception) { }
        }

        public virtual IEnumerator StartAiming()
        {
            yield break;
        }

        public virtual IEnumerator StopAiming()
        {
            yield break;
        }
        public AimingStatus AimStatus
        {
            set
            {
                aim_status = value;
            }

            get
            {
                return aim_status;
            }
        }

        /// <summary>
        /// False while the unit is knocked down, knocked back or in chaos; true when no TroopUnit
        /// was found.
        /// </summary>
        public virtual bool CanAiming()
        {
            if (null != TroopUnitReference)
            {
                if (TroopUnitReference.IsInKnockDownStatus ||
                    TroopUnitReference.IsInKnockBackStatus ||
                    TroopUnitReference.Chaos)
                {
                    return false;
                }
            }
            return true;
        }

        public virtual string CanNotAimReason()
        {
            return "";
        }

        public virtual IEnumerator PossessAttack()
        {
            yield break;
        }

        public virtual IEnumerator PossessAimingAttack()
        {
            yield break;
        }

        /// <summary>
        /// The base returns -1 for any input; subclasses override it with their own attack type
        /// codes.
        /// </summary>
        public virtual int CheckAttackType(int input_option)
        {
            return -1;
        }

        public virtual void PossessAttack(int attack_option)
        {

        }

        public virtual void PrepareAttackFinished()
        {

        }

        public virtual IEnumerator PossessMeeleAttack()
        {
            yield break;
        }

        public virtual IEnumerator PossessRangeAttack()
        {
            yield break;
        }

        /// <summary>
        /// Turns possess mode on through the unit's networked call, then restores the original
        /// agent speed. Any exception from restoring the speed is swallowed, so the coroutine still
        /// ends normally.
        /// </summary>
        public virtual IEnumerator StartPossess()
        {            
            TroopUnitReference.PunSetPossessMode(true);
            try
            {
                TroopUnitReference.SetAgentSpeed(TroopUnitReference.AgentSpeed.Org);
            }
            catch (System.Exception) { }
            yield break;
        }

        public virtual IEnumerator ExitPossess()
        {
            TroopUnitReference.PunSetPossessMode(false);
            yield break;
        }

        public IEnumerator ReplacePreAttack;
        public IEnumerator ReplaceMeleeAttack;
        public IEnumerator ReplaceRangeAttack;
        public IEnumerator ReplaceBuildingAttack;
        public IEnumerator ReplaceAfterAttack;
        public IEnumerator ReplaceSiegeAttack;
        protected Animator _anim;

        /// <summary>
        /// Main battle loop started by Internal_StartBattle on the owning client. The base ends at
        /// once, so subclasses have to override it to fight.
        /// </summary>
        protected virtual IEnumerator CoBattle()
        {
            yield break;
        }
        public bool CombatV2;

        /// <summary>
        /// Game timer value from the last time HandleCommand saw the agent still travelling;
        /// HandleCommand's diff is measured from it.
        /// </summary>
        float _commandSafetyTimer;

        /// <summary>
        /// Turns toward a world position and turns off the agent's rotation, so the NavMeshAgent
        /// does not undo the facing.
        /// </summary>
        public virtual void LookAtTargetPos(Vector3 position, float angularSpeed)
        {
            BattleUtility.FaceTarget(TroopUnitReference.gameObject, position, angularSpeed);
            Agent.updateRotation = false;
        }

        /// <summary>
        /// The base only turns off the agent's rotation; subclasses override it to do the aimed
        /// turn.
        /// </summary>
        protected virtual void LookAtTargetPosWithAim(Vector3 position, float angularSpeed)
        {
            Agent.updateRotation = false;
        }

    }
}
