/*
 * Casts a multi-round arrow volley from an archer troop at a point on the ground. A player cast
 * runs OnTrigger to show the range indicator and target selector, and the selector's click reaches
 * InternalOnClick. A cast built from BoltTroopTriggerAbility parameters passes a range check in
 * BoltTriggerAbility and reaches the same method. InternalOnClick attaches one
 * Ability_ArcherArrowVolley_WorkerThread per unit; those workers report back through
 * AddWorkerThread, OnWorkerThreadStart and OnWorkerThreadFinished, which keep
 * ability_worker_threads and the troop's CurrentActionAbility in step. m_radius, changed by the
 * mouse wheel while aiming, sets how widely the arrows land.
 */
using Mivador.CommonInterface;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Core;

namespace Mivador.Unit
{
    public class Ability_ArcherArrowVolley : TroopAbilityUpgradableT<Ability_ArcherArrowVolley.Data>, ITroopAbilityWorkerThreadMgr, ITroopAbilityHasTargetSelector, IBoltTriggerAbility, ITroopAbilityRangeConstraint
    {
        /// <summary>
        /// Per-level tuning, fetched through DataByLevelStartFrom1 for the level being cast; the
        /// headers are the inspector labels.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            [HeaderAttribute("射击多少轮")]
            public int S_FireRound = 3;

            [HeaderAttribute("每只箭伤害倍率")]
            public float DamageTimes = 1f;

            /// <summary>
            /// Seconds between rounds. Below 1, each worker fires all rounds in one
            /// ArcherAttackWithoutIK call; at 1 or more it fires them one attack at a time (see the
            /// worker's CoTakeEffect).
            /// </summary>
            [HeaderAttribute("射击间隔 秒")]
            public float N_FireInterval = 0.3f;

            [HeaderAttribute("技能CD")]
            public float CD = 45f;

            /// <summary>
            /// Upper end of the landing scatter: InternalOnClick lerps from 0.5 up to this value by
            /// m_radius.
            /// </summary>
            [HeaderAttribute("弹着点误差")]
            public float MaxErrors = 1f;
        }

        /// <summary>
        /// Cast range in grid cells; MaxRange and the selector's distance constraint multiply it by
        /// the grid's x size, so 4 cells of width 2 give 8 world units.
        /// </summary>
        [HeaderAttribute("半径")]
        public int RadiusGridCount = 4;

        public GameObject PrefabRangeIndicator;

        [HeaderAttribute("箭预制体")]
        public GameObject ArrowPrefab;
        /// <summary>
        /// Range indicator instance, created on the first OnTrigger and reused afterwards; it has
        /// no parent, so OnDestroy destroys it explicitly.
        /// </summary>
        protected GameObject m_InstRangeIndicator;

        /// <summary>
        /// Troop of the current or latest cast; InternalOnClick reads its units and the worker
        /// callbacks clear its CurrentActionAbility.
        /// </summary>
        protected Troop _lastTroop;

        /// <summary>
        /// Workers that registered through AddWorkerThread and have not yet reported finished; an
        /// empty list means the volley is over (IsAllFinished).
        /// </summary>
        protected List<ITroopAbilityWorkerThread> ability_worker_threads = new();
        public float ZoomSpeed = 1f;
        /// <summary>
        /// Scatter factor used as the t of Mathf.Lerp, which clamps it, so only 0..1 matters;
        /// Update changes it from the mouse wheel and BoltTriggerAbility can set it from its second
        /// parameter.
        /// </summary>
        private float m_radius;

        protected override void Awake()
        {
            // includeInactive is true, so the selector is found even while it is inactive.
            var indicator = GetComponentInChildren<SelectTargetIndicator>(true);
            if (indicator != null)
            {
                indicator.OnClick += OnClick;
                // When aiming ends, the range indicator hides, camera zoom is turned back on and
                // the screen dim is lifted.
                indicator.OnInvisible += () =>
                {
                    if (null != m_InstRangeIndicator)
                    {
                        m_InstRangeIndicator.SetActive(false);
                    }
                    EnableZoomCamera(true);
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", false);
                };
                // While aiming, camera zoom is turned off and the screen dimmed; during this time
                // Update reads the mouse wheel into m_radius.
                indicator.OnVisible += () =>
                {
                    EnableZoomCamera(false);
                    Share<MessageCenter>.shared.SendMessage("WM.YSY.DIMSCREEN", true);
                };
                indicator.OnUpdate += (Troop t, Vector3 p) =>
                {
                    UpdateRangeIndicatorPos(t);
                };
            }

            base.Awake();
        }

        public override void Init()
        {
            base.Init();
            // The cooldown comes from the level data, so it follows AbilityLevel at
            // initialisation.
            this.CD = DataByLevelStartFrom1(this.AbilityLevel).CD;
        }

        private void Update()
        {
            // The radius changes only while a troop with units is aiming and the range indicator
            // is visible.
            if (null == _lastTroop || _lastTroop.Units.Count == 0) return;
            if (null == m_InstRangeIndicator || !m_InstRangeIndicator.activeSelf) return;
            TargetSelectIndicatorRangeScaleHelper.UpdateRangeByMouseWheel(ref m_radius, ZoomSpeed);
            // The helper receives 1 - m_radius, so a larger scatter factor is passed as a smaller
            // value: m_radius 0.25 gives 0.75.
            TargetSelectIndicatorRangeScaleHelper.ManualControlRange(gameObject, 1f - m_radius);
        }

        protected override object[] GetDescriptionParams()
        {
            var d = DataByLevelStartFrom1(this.AbilityLevel);
            return new object[] { d.S_FireRound, d.N_FireInterval };
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            // Any exception leaves the text built so far, possibly empty, instead of failing the
            // caller.
            var description = "";
            try
            {
                var d = DataByLevelStartFrom1(level);
                description = LocalizedDataDescription();
                // Placeholders {0} and {1} become the round count and the interval in red, e.g. 3
                // and 0.3 for default data; the cooldown line is appended after them.
                description = description.Replace("{0}", FormatColor(d.S_FireRound.ToString(), "#FF0000"));
                description = description.Replace("{1}", FormatColor(d.N_FireInterval.ToString(), "#FF0000"));

                description += CoolDownDescription(ActualCD(d.CD));
            }
            catch { }
            return description;
        }

        protected override void OnDestroy()
        {
            // The indicator was instantiated without a parent, so it does not go away with this
            // object and is destroyed here.
            if (null != m_InstRangeIndicator)
            {
                GameObject.Destroy(m_InstRangeIndicator);
                m_InstRangeIndicator = null;
            }
            base.OnDestroy();
        }

        private void OnClick(bool valid, Vector3 pos)
        {
            // Deselects the currently selected troop, fires the volley, then deselects the casting
            // troop as well.
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(Singleton<TroopMgr>.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Construct);
            InternalOnClick(valid, pos, AbilityLevel);
            DeSelTroop(_lastTroop);
        }

        void InternalOnClick(bool valid, Vector3 pos, int abilityLevelStartFrom1)
        {
            var d = DataByLevelStartFrom1(abilityLevelStartFrom1);
            // Nothing happens unless the click was valid, the troop still has units and level data
            // exists.
            if (valid && _lastTroop != null && _lastTroop.Units.Count > 0 && d != null)
            {
                // Marks the troop as busy with this ability; OnWorkerThreadFinished clears it when
                // the last worker reports.
                _lastTroop.CurrentActionAbility = this;
                foreach (var tu in _lastTroop.Units)
                {
                    // Worker components are reused across casts; a unit gets one the first time it
                    // casts.
                    var worker_thread = tu.GetComponent<Ability_ArcherArrowVolley_WorkerThread>();
                    if (worker_thread == null)
                    {
                        worker_thread = tu.gameObject.AddComponent<Ability_ArcherArrowVolley_WorkerThread>();
                    }
                    worker_thread.Ability = this;
                    worker_thread.WorkerThreadMgr = this;
                    // With MaxErrors 1, m_radius 0.5 gives 0.75 and m_radius 0 gives the 0.5
                    // floor.
                    float errors = Mathf.Lerp(0.5f, d.MaxErrors, m_radius);
                    // Damage per arrow is the unit's DefaultDamage times DamageTimes, e.g. 20 ×
                    // 1.5 = 30, and each unit aims at the clicked point plus its formation offset,
                    // so the impacts keep the troop's layout.
                    worker_thread.Damage = tu.DefaultDamage * d.DamageTimes;
                    worker_thread.TakeEffect(pos + tu.PositionOffsetInTroop, d.S_FireRound, ArrowPrefab, d.N_FireInterval, errors);
                }
                AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false);
            }
        }

        /// <summary>
        /// Cast range in world units; BoltTriggerAbility's distance check computes the same value.
        /// </summary>
        public float MaxRange => RadiusGridCount * GameUtility.GridSize.x;

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            _lastTroop = t;
            // The range indicator is created only once.
            if (m_InstRangeIndicator == null)
            {
                m_InstRangeIndicator = GameObject.Instantiate(PrefabRangeIndicator);
            }
            // Without a captain, neither the indicator nor the selector is shown.
            if (t.Captain != null)
            {
                m_InstRangeIndicator.transform.position = t.Captain.transform.position;
                m_InstRangeIndicator.SetActive(true);

                var selector = GetComponentInChildren<SelectTargetIndicator>(true);
                if (selector != null)
                {
                    float radiusInUnit = RadiusGridCount * GameUtility.GridSize.x;

                    // The selector is held within radiusInUnit of the troop owner, so the chosen
                    // point can't lie beyond the cast range.
                    selector.NormalizedMousePos = false;
                    selector.TroopOwner = t;
                    selector.DistanceConstraintBetweenTroopOwnerAndIndicator = true;
                    var d = DataByLevelStartFrom1(this.AbilityLevel);
                    selector.MaxDistanceConstraint = radiusInUnit;
                    selector.Show(t, t.Agent, false, radiusInUnit);

                    if (null != m_InstRangeIndicator)
                    {
                        m_InstRangeIndicator.SetActive(true);
                        UpdateRangeIndicatorPos(t);
                        // Animators on the indicator are frozen at speed 0, and its scale grows
                        // linearly with the range (MaxDistanceConstraint divided by 12.5).
                        foreach (var animator in m_InstRangeIndicator.GetComponentsInChildren<Animator>().EmptyIfNull())
                        {
                            animator.speed = 0f;
                        }

                        m_InstRangeIndicator.transform.localScale = Vector3.one * selector.MaxDistanceConstraint / 12.5f;
                    }
                }
            }
        }

        public override bool Interrupt()
        {
            bool interruptable = true;
            if (_lastTroop != null)
            {
                // First pass: if any worker refuses interruption, return false and leave every
                // worker running.
                foreach (var wt in ability_worker_threads)
                {
                    if (!wt.Interruptable)
                    {
                        interruptable = false;
                        return interruptable;
                    }
                }
                // Second pass stops workers from the end of the list. Non-null entries are not
                // removed here: the loop relies on each InterruptEffect calling
                // OnWorkerThreadFinished, which removes that worker. Null entries are removed
                // directly.
                while (ability_worker_threads.Count > 0)
                {
                    var wt = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (wt != null)
                    {
                        wt.InterruptEffect();
                    }
                    else
                    {
                        ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }
            }
            // With no troop cast yet there is nothing to stop, and the result is true.
            return interruptable;
        }

        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }

        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
            // Every worker reports when it starts firing; the Available check keeps later reports
            // from starting the cooldown while the ability is not available.
            if (Available)
            {
                StartCD(1);
            }
        }

        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            if (worker_thread == null || ability_worker_threads == null) return;
            // List.Remove ignores a worker that is not in the list. Death, an interrupt and the
            // coroutine's own end can each report, so repeated reports do no harm.
            ability_worker_threads.Remove(worker_thread);
            // The troop is released only when the last worker is gone and the troop is still on
            // this ability; the object cast makes this a reference comparison.
            if (ability_worker_threads.Count == 0 && _lastTroop != null && _lastTroop.CurrentActionAbility != null && (object)_lastTroop.CurrentActionAbility == this)
            {
                _lastTroop.CurrentActionAbility = null;
            }
        }

        private void UpdateRangeIndicatorPos(Troop t)
        {
            if (null != m_InstRangeIndicator)
            {
                if (t != null && t.Units.Count > 0)
                {
                    // The indicator follows the first unit and hides when the troop has no units
                    // left.
                    m_InstRangeIndicator.transform.position = t.Units[0].transform.position;
                }
                else
                {
                    m_InstRangeIndicator.SetActive(false);
                }
            }
        }
        /// <summary>
        /// True when no workers remain, and also when the list is null.
        /// </summary>
        public bool IsAllFinished => (ability_worker_threads?.Count ?? 0) == 0;

        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            // Params[0] is the target point and Params[1] the optional scatter factor.
            return BoltTriggerAbility(p.troop, p.abilityLevelStartFrom1, p.timeout, p.Params[0], p.Params[1], p.onFinished);
        }

        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, System.Action<bool> onFinished)
        {
            Vector3 pos = (Vector3)w;
            try
            {
                // A missing or non-float second parameter keeps the current m_radius.
                if (l != null) m_radius = (float)l;
            }
            catch { }
            
            // The cast fails without effect when the troop or its first unit is gone.
            if (null == t || t.Units.Count == 0 || null == t.Units[0])
            {
                Debug.LogError("All of troop's units are dead. Fail to trigger ability  Ability_ArcherArrowVolley(齐射)");
                return false;
            }
            float dist = (t.Units[0].transform.position - pos).magnitude;
            float MaxRange = RadiusGridCount * GameUtility.GridSize.x;
            // Distance is measured from the first unit, not the captain; a target 9 units away
            // with MaxRange 8 is rejected.
            if (dist > MaxRange)
            {
                Debug.LogError("Troop is too far away from the target position when casting Ability_ArcherArrowVolley(齐射)");
                return false;
            }
            // _lastTroop is set first because InternalOnClick reads it; this path skips
            // deselection, and the cooldown starts when workers report start.
            _lastTroop = t;
            InternalOnClick(true, pos, abilityLevelStartFrom1);
            return true;
        }
    }

}
