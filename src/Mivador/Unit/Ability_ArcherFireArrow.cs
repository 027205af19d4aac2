/*
 * Runs an archer troop's aimed fire-arrow skill. Triggering it places a range indicator at the
 * captain and opens a target selector limited to RadiusGridCount grid cells. While the selector is
 * shown, the mouse wheel sets a 0–1 spread value. A valid click, or a Bolt network trigger, gives
 * each unit of the troop a worker component that fires the rounds. Workers report back here: a
 * start while the ability is Available begins the cooldown and the warning coroutine that alerts
 * units at the target cell. When the last worker finishes, the troop's current action ability is
 * cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Core;

namespace Mivador.Unit
{
    public class Ability_ArcherFireArrow : TroopAbilityUpgradableT<Ability_ArcherFireArrow.Data>, ITroopAbilityWorkerThreadMgr, ITroopAbilityHasTargetSelector, IBoltTriggerAbility, ITroopAbilityRangeConstraint
    {
        [Header("半径")]
        public int RadiusGridCount = 4;
        [Header("射击多少次")]
        public int ShootRound = 3;
        public GameObject PrefabRangeIndicator;
        [Header("点燃地面的特效预制体")]
        public GameObject PrefabIgniteGround;
        [Header("火箭预制体")]
        public GameObject FireArrowPrefab;
        /// <summary>
        /// Created on the first OnTrigger and reused after that; OnDestroy destroys it.
        /// </summary>
        protected GameObject m_InstRangeIndicator;

        /// <summary>
        /// The troop from the latest trigger or Bolt cast. The warning coroutine and Interrupt read
        /// it.
        /// </summary>
        protected Troop _lastTroop;
        /// <summary>
        /// Spread factor from 0 to 1, set by the mouse wheel in Update or by the Bolt radius
        /// parameter. InternalOnClick maps it linearly onto 0..MaxError of the shot error.
        /// </summary>
        private float m_radius = 0f;

        /// <summary>
        /// Workers add themselves through AddWorkerThread and are removed through
        /// OnWorkerThreadFinished. An empty list means the cast is over.
        /// </summary>
        protected List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();

        public float ZoomSpeed = 1f;

        /// <summary>
        /// The selector events are wired before base.Awake runs.
        /// </summary>
        protected override void Awake()
        {
            SelectTargetIndicator ind = base.GetComponentInChildren<SelectTargetIndicator>(true);
            if (ind != null)
            {
                ind.OnClick += OnClick;
                // When the selector hides, the range indicator is hidden, camera zoom is turned
                // back on and the screen dim is lifted.
                ind.OnInvisible += () =>
                {
                    if (null != m_InstRangeIndicator)
                    {
                        m_InstRangeIndicator.SetActive(false);
                    }
                    EnableZoomCamera(true);
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", false, null);
                };
                // Camera zoom is off while the selector is shown, the same period in which Update
                // reads the mouse wheel into m_radius.
                ind.OnVisible += () =>
                {
                    EnableZoomCamera(false);
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", true, null);
                };
                ind.OnUpdate += (Troop t, Vector3 p) =>
                {
                    UpdateRangeIndicatorPos(t);
                };
            }
            base.Awake();
        }

        /// <summary>
        /// Any exception, such as a missing level entry, is swallowed. In that case CD keeps its
        /// earlier value.
        /// </summary>
        public override void Init()
        {
            try
            {
                base.Init();
                int level = AbilityLevel;
                Data d = DataByLevelStartFrom1(level);
                CD = d.CD;
            }
            catch { }
        }

        protected override object[] GetDescriptionParams()
        {
            Ability_ArcherFireArrow.Data d = DataByLevelStartFrom1(AbilityLevel);
            return new object[] { d.FireRound, d.DamageTimes };
        }
        /// <summary>
        /// Fills {0} with rounds, {1} with ground-ignite duration and {2} with the damage
        /// multiplier, each in red, then appends the cooldown text. On an exception it returns
        /// whatever was built so far, which is empty if the data lookup failed.
        /// </summary>
        public override string DescriptionByLevelStartFrom1(int level)
        {
            string description = "";
            try
            {
                Ability_ArcherFireArrow.Data d = DataByLevelStartFrom1(level);
                description = LocalizedDataDescription();
                description = description.Replace("{0}", FormatColor(d.FireRound.ToString(), "#FF0000"));
                description = description.Replace("{1}", FormatColor(d.GroundIgnitedDuration.ToString(), "#FF0000"));
                description = description.Replace("{2}", FormatColor(d.DamageTimes.ToString(), "#FF0000"));
                description += CoolDownDescription(ActualCD(d.CD));
            }
            catch { }
            return description;
        }
        protected override void OnDestroy()
        {
            if (null != m_InstRangeIndicator)
            {
                GameObject.Destroy(m_InstRangeIndicator);
                m_InstRangeIndicator = null;
            }
            base.OnDestroy();
        }
        /// <summary>
        /// Keeps the indicator on the first unit, and hides it once the troop has no units.
        /// </summary>
        private void UpdateRangeIndicatorPos(Troop t)
        {
            if (null != m_InstRangeIndicator)
            {
                if (null != t && t.Units.Count > 0)
                {
                    m_InstRangeIndicator.transform.position = t.Units[0].transform.position;
                }
                else
                {
                    m_InstRangeIndicator.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Selection radius in world units. For example, the default 4 cells with a grid width of 2
        /// gives 8.
        /// </summary>
        public float MaxRange
        {
            get
            {
                return RadiusGridCount * GameUtility.GridSize.x;
            }
        }
        /// <summary>
        /// Casts at pos for every unit of _lastTroop. Each unit gets a worker, added if missing,
        /// with damage = DefaultDamage × DamageTimes. Error = MaxError × m_radius, so m_radius 0.5
        /// with MaxError 1 gives 0.5. Each unit aims at pos plus its formation offset.
        /// </summary>
        private void InternalOnClick(bool valid, Vector3 pos, int abilityLevel)
        {
            Ability_ArcherFireArrow.Data d = DataByLevelStartFrom1(abilityLevel);
            if (valid && _lastTroop != null && _lastTroop.Units.Count > 0)
            {
                //直接判定技能释放成功
                _lastTroop.CurrentActionAbility = this;
                foreach (var u in _lastTroop.Units)
                {
                    Ability_ArcherFireArrow_WorkerThread at = u.GetComponent<Ability_ArcherFireArrow_WorkerThread>();
                    if (at == null)
                    {
                        at = u.gameObject.AddComponent<Ability_ArcherFireArrow_WorkerThread>();
                    }
                    at.Ability = this;
                    at.WorkerThreadMgr = this;
                    at.Damage = d == null ? -1f : (u.DefaultDamage * d.DamageTimes);
                    float errors = Mathf.Lerp(0f, d.MaxError, m_radius);
                    at.TakeEffect(pos + u.PositionOffsetInTroop, d.FireRound, FireArrowPrefab, d.FireInterval, errors, true);
                }
                // Any earlier warning coroutine is stopped and replaced. The new one is only
                // created here; OnWorkerThreadStart starts it once a worker has finished turning.
                if (current_messager != null)
                {
                    StopCoroutine(current_messager);
                    sending_message = false;
                }
                current_messager = CoArrowAttackMessager(pos, d.FireInterval, d.FireRound);

                AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false);
                //隐藏指示器
                if (null != m_InstRangeIndicator)
                {
                    m_InstRangeIndicator.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Deselects the troop first, then casts at the current AbilityLevel.
        /// </summary>
        private void OnClick(bool valid, Vector3 pos)
        {
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(Singleton<TroopMgr>.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Construct);
            InternalOnClick(valid, pos, AbilityLevel);
        }

        /// <summary>
        /// Runs only while the troop has units and the indicator is visible. The indicator
        /// animators get 1 − m_radius as their motion time.
        /// </summary>
        private void Update()
        {
            if (null == _lastTroop || _lastTroop.Units.Count == 0)
            {
                return;
            }
            if (null == m_InstRangeIndicator || !m_InstRangeIndicator.activeSelf)
            {
                return;
            }
            TargetSelectIndicatorRangeScaleHelper.UpdateRangeByMouseWheel(ref m_radius, ZoomSpeed);
            TargetSelectIndicatorRangeScaleHelper.ManualControlRange(gameObject, 1f - m_radius);
        }
        #region ITroopAbilityTrigable IMPLEMENTATION
        /// <summary>
        /// Remembers the troop and sets up the indicator. Everything after instantiation needs a
        /// captain; without one the selector is never shown.
        /// </summary>
        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);

            _lastTroop = t;
            if (m_InstRangeIndicator == null)
            {
                m_InstRangeIndicator = GameObject.Instantiate(PrefabRangeIndicator);
            }
            if (null != t.Captain)
            {
                m_InstRangeIndicator.transform.position = t.Captain.transform.position;
                m_InstRangeIndicator.SetActive(true);
                SelectTargetIndicator selectIndicator = base.GetComponentInChildren<SelectTargetIndicator>(true);
                if (null != selectIndicator)
                {
                    float max_range = RadiusGridCount * GameUtility.GridSize.x;
                    selectIndicator.NormalizedMousePos = false;
                    selectIndicator.TroopOwner = t;
                    selectIndicator.DistanceConstraintBetweenTroopOwnerAndIndicator = true;
                    Ability_ArcherFireArrow.Data d = DataByLevelStartFrom1(AbilityLevel);
                    selectIndicator.MaxDistanceConstraint = max_range;
                    selectIndicator.Show(t, t.Agent, false, max_range);
                    if (null != m_InstRangeIndicator)
                    {
                        m_InstRangeIndicator.SetActive(true);
                        UpdateRangeIndicatorPos(t);
                        // Freezes the indicator's own animation playback.
                        foreach (var a in m_InstRangeIndicator.GetComponentsInChildren<Animator>().EmptyIfNull())
                        {
                            a.speed = 0;
                        }
                        // The indicator scale grows in proportion to the selector's maximum
                        // distance.
                        m_InstRangeIndicator.transform.localScale = Vector3.one * selectIndicator.MaxDistanceConstraint / 12.5f;
                    }
                }
                // Puts the animators into motion-time mode so that ManualControlRange in Update
                // drives them.
                TargetSelectIndicatorRangeScaleHelper.SwitchManualControlRangeMode(gameObject);
            }
        }

        #endregion

        /// <summary>
        /// Returns false, touching nothing, if any worker refuses interruption. Otherwise each
        /// worker is interrupted from the end of the list. The loop relies on InterruptEffect
        /// removing the worker through OnWorkerThreadFinished; null entries are removed directly.
        /// With no troop it returns true.
        /// </summary>
        public override bool Interrupt()
        {
            bool Interruptable = true;
            if (_lastTroop != null)
            {
                foreach (var ability_worker in ability_worker_threads)
                {
                    if (!ability_worker.Interruptable)
                    {
                        Interruptable = false;
                        return Interruptable;
                    }
                }

                while (ability_worker_threads.Count > 0)
                {
                    ITroopAbilityWorkerThread ability_worker = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (ability_worker != null)
                    {
                        ability_worker.InterruptEffect();
                        continue;
                    }
                    ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                }
            }
            return Interruptable;
        }

        #region 火箭攻击消息的延迟发送协程
        /// <summary>
        /// Each round checks a one-cell box at the target on the "Reveal" layer and sends
        /// WILLUNDERATTACK to every TroopUnit found, naming the troop's first unit as attacker. It
        /// then waits interval seconds frame by frame. It stops early if the troop is cleared.
        /// </summary>
        private IEnumerator CoArrowAttackMessager(Vector3 target_pos, float interval, int rounds)
        {
            sending_message = true;
            // Half the grid size as extents makes the box exactly one cell wide.
            Bounds detection_bounds = new Bounds { extents = GameUtility.GridSize / 2 };
            LayerMask detection_layermask = LayerMask.GetMask("Reveal");
            int rounds_counter = 0;
            while (rounds_counter < rounds)
            {
                if (_lastTroop == null)
                {
                    break;
                }
                Collider[] enemies = Physics.OverlapBox(target_pos, detection_bounds.extents, Quaternion.identity, detection_layermask);
                if (enemies.Length > 0)
                {
                    for (int i = 0; i < enemies.Length; i++)
                    {
                        TroopUnit tu = enemies[i].GetComponentInParent<TroopUnit>();
                        if (tu != null)
                        {
                            BattleUtility.BattleMsg(tu.gameObject, "WILLUNDERATTACK", _lastTroop.Units[0], null);
                        }
                    }
                }
                float interval_timecounter = 0f;
                while (interval_timecounter < interval)
                {
                    interval_timecounter += Time.deltaTime;
                    yield return null;
                }
                rounds_counter++;
            }
            sending_message = false;
        }
        /// <summary>
        /// Created per cast in InternalOnClick and started later by OnWorkerThreadStart.
        /// </summary>
        private IEnumerator current_messager;
        /// <summary>
        /// Set while the warning coroutine runs, so that several workers reporting start do not
        /// launch it twice.
        /// </summary>
        private bool sending_message = false;
        #endregion

        #region ITroopAbilityWorkerThreadMgr IMPLEMENTATION
        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }
        /// <summary>
        /// Each worker calls this after turning to face the target. StartCD(1) runs only while the
        /// ability is Available.
        /// </summary>
        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
            if (this.Available)
            {
                StartCD(1);
            }
            if (!sending_message && current_messager != null)
            {
                StartCoroutine(current_messager);
            }
        }
        /// <summary>
        /// When the last worker leaves, the troop's CurrentActionAbility is cleared, but only if it
        /// still points at this ability. The cast to Object makes it a Unity object identity
        /// comparison.
        /// </summary>
        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            if (worker_thread == null || ability_worker_threads == null)
            {
                return;
            }
            ability_worker_threads.Remove(worker_thread);
            if (ability_worker_threads.Count == 0 && _lastTroop != null)
            {
                if (_lastTroop.CurrentActionAbility != null && (Object)_lastTroop.CurrentActionAbility == this)
                {
                    _lastTroop.CurrentActionAbility = null;
                }
            }
        }
        public bool IsAllFinished
        {
            get
            {
                // A null list counts as finished.
                return (ability_worker_threads?.Count ?? 0) == 0;
            }
        }
        #endregion

        #region IBoltTriggerAbility Implementation
        /// <summary>
        /// Params[0] is the target position and Params[1] the optional spread radius.
        /// </summary>
        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            return BoltTriggerAbility(p.troop, p.abilityLevelStartFrom1, p.timeout, p.Params[0], p.Params[1], p.onFinished);
        }

        /// <summary>
        /// A radius that fails to cast to float is ignored, leaving the previous m_radius. The
        /// range check uses the first unit, not the captain. For example, a distance of 9 against a
        /// max range of 8 logs an error and returns false.
        /// </summary>
        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, System.Action<bool> onFinished)
        {
            Vector3 pos = (Vector3)w;
            try
            {
                if (null != l)
                {
                    m_radius = (float)l;
                }
            }
            catch { }
            if (null == t || t.Units.Count == 0 || null == t.Units[0])
            {
                Debug.LogError("All of troop's units are dead. Fail to trigger ability  Ability_ArcherArrowVolley(火箭)");
                return false;
            }
            float distance = (t.Units[0].transform.position - pos).magnitude;
            float max_range = RadiusGridCount * GameUtility.GridSize.x;
            if (distance > max_range)
            {
                Debug.LogError("Troop is too far away from the target position when casting Ability_ArcherArrowVolley(火箭)");
                return false;
            }
            _lastTroop = t;
            InternalOnClick(true, pos, abilityLevelStartFrom1);
            return true;
        }
        #endregion

        /// <summary>
        /// Per-level settings, read through DataByLevelStartFrom1.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            [Header("射击多少轮")]
            public int FireRound = 3;
            [Header("点燃地面多长时间")]
            public float GroundIgnitedDuration = 1f;
            /// <summary>
            /// Multiplies each unit's DefaultDamage.
            /// </summary>
            [Header("每只火箭伤害多少倍")]
            public float DamageTimes = 1f;
            [Header("技能CD")]
            public float CD = 45f;
            /// <summary>
            /// Upper end of the shot error; m_radius scales it from 0.
            /// </summary>
            [Header("射击误差")]
            public float MaxError = 1f;
            /// <summary>
            /// At 1 second or more, the worker fires one aimed attack per round. Below that, all
            /// rounds go to ArcherAttackWithoutIK.
            /// </summary>
            [Header("射击间隔(秒)")]
            public float FireInterval = 1.5f;
        }
    }

    /// <summary>
    /// Drives the Animators under an indicator object as a manual scale control.
    /// </summary>
    public static class TargetSelectIndicatorRangeScaleHelper
    {
        /// <summary>
        /// Sends the MotionTimeMode trigger to every Animator, inactive ones included. Exceptions
        /// are swallowed.
        /// </summary>
        public static void SwitchManualControlRangeMode(GameObject go)
        {
            try
            {
                Animator[] animators = go.GetComponentsInChildren<Animator>(true);
                foreach (var a in animators)
                {
                    a.SetTrigger("MotionTimeMode");
                }
            }
            catch { }
        }
        /// <summary>
        /// Only Animators whose own GameObject is active receive the MotionTime value.
        /// </summary>
        public static void ManualControlRange(GameObject go, float percent)
        {
            try
            {
                Animator[] animators = go.GetComponentsInChildren<Animator>(true);
                foreach (var a in animators)
                {
                    if (a.gameObject.activeSelf)
                    {
                        a.SetFloat("MotionTime", percent);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Adds scroll × deltaTime × ZoomSpeed × 10, then clamps to 0..1. For example, a scroll of
        /// 1 at a deltaTime of 0.02 with speed 1 adds 0.2. Returns true whether or not the wheel
        /// moved.
        /// </summary>
        public static bool UpdateRangeByMouseWheel(ref float radius, float ZoomSpeed)
        {
            if (Input.mouseScrollDelta.y != 0)
            {
                radius += (Input.mouseScrollDelta.y * Time.deltaTime * ZoomSpeed * 10f);
                radius = Mathf.Clamp01(radius);
            }
            return true;
        }
    }
}
