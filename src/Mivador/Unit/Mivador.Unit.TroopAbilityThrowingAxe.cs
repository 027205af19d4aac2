/*
 * Active throwing-axe ability for a troop. Init and Restore take the cooldown and use count from
 * the level data. Through RestoreAxes, they give every unit that many axes and store the damage
 * multiplier as a troop property. Triggering shows the direction indicator. A confirm from it, or
 * a call to BoltTriggerAbility with a direction, makes each living axe unit run a per-unit worker
 * component that throws toward a point 20 units along that direction. Workers add themselves to
 * ability_worker_threads and leave it when they finish or Interrupt stops them. Only a manual
 * confirm starts the cooldown and deselects the troop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mivador.AnimationEvent;

namespace Mivador.Unit
{
    public class TroopAbilityThrowingAxe : TroopAbilityUpgradableT<TroopAbilityThrowingAxe.Data>,
        ITroopAbilityWorkerThreadMgr, IBoltTriggerAbility
    {
        [Serializable]
        public class Data
        {
            [Header("使用次数")]
            public int MaxCount = 2;
            [Header("伤害倍率")]
            public float DamageTimes = 1f;
            [Header("技能 CD ")]
            public float CD = 5.0f;
        }

        /// <summary>
        /// Property key under which DamageTimes is stored on the troop.
        /// </summary>
        public const string TroopAbilityThrowingAxeTimesEntry = "TroopAbilityThrowingAxeTimesEntry";
        /// <summary>
        /// Troop from the latest OnTrigger or BoltTriggerAbility call. InternalOnClick and OnClick
        /// read it, so one of those calls must come first.
        /// </summary>
        private Troop _lastTroop;

        /// <summary>
        /// Workers still running; Interrupt and IsAllFinished depend on it.
        /// </summary>
        [NonSerialized]
        protected List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();

        private SelectTargetIndicator_AbilityThrowingAxe m_Indicator;

        public override void Init()
        {
            // Any exception here is swallowed, so fields assigned before the failing step keep
            // their new values.
            try
            {
                base.Init();
                var level = DataByLevelStartFrom1(AbilityLevel);
                CD = level.CD;
                MaxCount = level.MaxCount;
                Count = level.MaxCount;
                RestoreAxes();
            }
            catch
            {
            }
        }

        protected override object[] GetDescriptionParams()
        {
            var d = DataByLevelStartFrom1(AbilityLevel);

            return new object[]
            {
                d.MaxCount,
                d.DamageTimes,
                d.CD
            };
        }

        protected override void Awake()
        {
            // Searches inactive children too, because the indicator stays inactive until OnTrigger
            // enables it.
            m_Indicator = GetComponentInChildren<SelectTargetIndicator_AbilityThrowingAxe>(true);
            if (null != m_Indicator)
            {
                m_Indicator.OnClick += OnClick;
            }
        }

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            try
            {
                var data = DataByLevelStartFrom1(AbilityLevel);

                CD = data.CD;
                // Each unit's AxeCount is set to the ability's current Count, whereas RestoreAxes
                // uses the full MaxCount. If a unit is not a TroopUnitThrowingAxe, the as-cast
                // yields null and the assignment throws. The catch absorbs that, which ends the
                // loop at that unit.
                foreach (var i in TroopOwner.Units)
                {
                    var item = ((Component)i);
                    ((item as TroopUnitThrowingAxe)).AxeCount = Count;

                    item.GetComponent<ThrowingAxeAnimationEvent>().OnThrowShowAxe();
                }

                // Stores the multiplier under the key above, 1 by default.
                TroopOwner.AddProperty(TroopAbilityThrowingAxeTimesEntry, data.DamageTimes);
            }
            catch
            {
            }
        }

        protected void RestoreAxes()
        {
            try
            {
                var data = DataByLevelStartFrom1(AbilityLevel);

                CD = data.CD;
                MaxCount = data.MaxCount;
                foreach (var i in TroopOwner.Units)
                {
                    var item = ((Component)i);
                    ((item as TroopUnitThrowingAxe)).AxeCount = data.MaxCount;

                    item.GetComponent<ThrowingAxeAnimationEvent>().OnThrowShowAxe();
                }

                TroopOwner.AddProperty(TroopAbilityThrowingAxeTimesEntry, data.DamageTimes);
            }
            catch
            {
            }
        }

        public override void Restore()
        {
            if (!CanRestore)
            {
                return;
            }

            base.Restore();
            var level = DataByLevelStartFrom1(AbilityLevel);
            // Count is refilled before the axes are handed back to the units.
            Count = level.MaxCount;
            RestoreAxes();
        }

        private void InternalOnClick(bool valid, Vector3 dir)
        {
            // The indicator is hidden on both confirm and cancel.
            if (m_Indicator != null)
            {
                m_Indicator.gameObject.SetActive(false);
            }

            if (!valid)
            {
                return;
            }

            // For each living axe unit, reuses or adds a worker component on that unit, links it
            // to this ability and aims 20 units along dir from the unit's own position. For
            // example, a unit at (1,0,2) with dir (0,0,1) aims at (1,0,22). Units with no axes
            // left are skipped by the worker itself.
            foreach (var i in _lastTroop.Units)
            {
                if (!i.IsUnitAlive)
                {
                    continue;
                }

                var item = i as TroopUnitThrowingAxe;

                if (null == item)
                {
                    continue;
                }

                var worker_thread = item
                    .GetComponent<TroopAbilityThrowingAxe_WorkerThread>();

                if (null == worker_thread)
                {
                    worker_thread = item.gameObject
                        .AddComponent<TroopAbilityThrowingAxe_WorkerThread>();
                }

                worker_thread.WorkerThreadMgr = this;
                worker_thread.Ability = this;
                worker_thread.TakeEffect(i.transform.position + dir * 20f);
            }

            // The confirm sound plays after the loop, whether or not any unit threw.
            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false);
        }

        private void OnClick(bool valid, Vector3 dir)
        {
            InternalOnClick(valid, dir);

            if (!valid)
            {
                return;
            }

            // Cooldown, UI refresh and deselection happen only on a valid manual confirm.
            StartCD(1);
            _lastTroop.UpdateListAbilityInternalData();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", _lastTroop, null);

            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(
                _lastTroop,
                TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active
            );
        }

        public override void OnTrigger(Troop t)
        {
            // Stored before the base call and the null check, so a null troop also clears
            // _lastTroop.
            _lastTroop = t;
            base.OnTrigger(t);

            if (t == null)
            {
                return;
            }

            if (m_Indicator != null)
            {
                m_Indicator.OwnerTroop = t;
                // Starts at zero scale, so nothing shows until the indicator's Update finds a
                // surface under the cursor.
                m_Indicator.transform.localScale = Vector3.zero;
                m_Indicator.gameObject.SetActive(true);
            }
        }

        public override bool Interrupt()
        {
            // All or nothing: if any worker is not interruptable, it returns false and stops none
            // of them. With no last troop, it returns true without touching the list.
            bool ret = true;
            if (_lastTroop != null)
            {
                foreach (var i in ability_worker_threads)
                {
                    if (!i.Interruptable)
                    {
                        ret = false;
                        return ret;
                    }
                }

                // Stops workers from last to first. Null entries are simply dropped.
                while (ability_worker_threads.Count > 0)
                {
                    var i = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (i != null)
                    {
                        i.InterruptEffect();
                        // Remove drops one occurrence, so the count falls by one on each pass and
                        // the loop ends.
                        ability_worker_threads.Remove(i);
                    }
                    else
                    {
                        ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Workers call this when their throw coroutine begins.
        /// </summary>
        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }

        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
        }

        /// <summary>
        /// Workers call this when they finish, or when they skip because the unit has no axes left.
        /// </summary>
        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Remove(worker_thread);
        }

        /// <summary>
        /// True when no workers are listed; a null list also counts as finished.
        /// </summary>
        public bool IsAllFinished => (ability_worker_threads?.Count ?? 0) == 0;

        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            // Unpacks the trigger parameters; the first entry must be a boxed Vector3 direction.
            return BoltTriggerAbility(p.troop, p.abilityLevelStartFrom1, p.timeout, p.Params[0], p.Params[1],
                p.onFinished);
        }

        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            // Takes the level from the caller, reruns Init (which refills the counts), then throws
            // directly with valid set to true. This path shows no indicator, starts no cooldown
            // and deselects nothing. It always returns true.
            _lastTroop = t;
            var vDirection = (Vector3)w;
            AbilityLevel = abilityLevelStartFrom1;
            Init();
            InternalOnClick(true, vDirection.normalized);
            return true;
        }
    }
}
