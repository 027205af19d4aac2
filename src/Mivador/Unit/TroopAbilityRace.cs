/*
 * Upgradable active ability that speeds up a troop for a time. The troop object and each living
 * unit get a TroopAbilityRace_WorkerThread, added if missing, which applies the boost and later
 * removes it. OnTrigger is the local path, with sound, cooldown, UI refresh and deselection.
 * InternalDoTriggerAbility is the reduced path behind both BoltTriggerAbility entry points, which
 * apply the effect for a given level and report success at once. EffectValue is a percentage and
 * is divided by 100 before use.
 */
using System;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class TroopAbilityRace : TroopAbilityUpgradableT<TroopAbilityRace.Data>, IBoltTriggerAbility
    {
        protected override object[] GetDescriptionParams()
        {
            var data = DataByLevelStartFrom1(AbilityLevel);
            return new object[] {
                data.EffectDuration,
                data.EffectValue
            };
        }
        public override void Init()
        {
            base.Init();
            // The cooldown and the title with its level suffix are fixed from the level current at
            // Init.
            CD = DataByLevelStartFrom1(AbilityLevel).CD;
            Title = this.LocalizedDataTitle() + AbilityLevelTitle(AbilityLevel);
        }

        /// <summary>
        /// Fills {0} with the duration and {1} with the rounded value, both in red, then appends
        /// the cooldown text. Example: duration 5 and value 30.6 give "5" and "31". On an
        /// exception, it returns whatever finalVal held by then, which is empty if the failure came
        /// before the first assignment.
        /// </summary>
        public override string DescriptionByLevelStartFrom1(int level)
        {
            string finalVal = "";
            try {
                var desRaw = this.LocalizedDataDescription();
                var d = DataByLevelStartFrom1(level);
                finalVal = desRaw.Replace("{0}", FormatColor(d.EffectDuration.ToString(), "#FF0000"))
                    .Replace("{1}", FormatColor(Mathf.RoundToInt(d.EffectValue).ToString(), "#FF0000"))
                    ;
                finalVal = finalVal + CoolDownDescription(ActualCD(d.CD));
            }
            catch
            {
            }
            return finalVal;
        }

        public override void OnTrigger(Troop t)
        {
            // The base trigger runs only in RTS mode, but the effect applies
            // in every mode.
            if(TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS) {
                base.OnTrigger(t);
            }
            if(t == null) {
                return;
            }

            // The troop-level worker changes the troop agent's speed, while unit workers change
            // each unit's own speed.
            var wtCaptain = t.GetComponent<TroopAbilityRace_WorkerThread>();
            if(wtCaptain == null) {
                wtCaptain = t.gameObject.AddComponent<TroopAbilityRace_WorkerThread>();
            }
            var d = DataByLevelStartFrom1(AbilityLevel);
            {
                // Example: EffectValue 30 passes 0.3, a 30% boost.
                wtCaptain.TakeEffectOnTroop(d.EffectDuration, d.EffectValue / 100f);
            }
            for (int i = 0; i < t.Units.Count; ++i)
            {
                UnitTriggerAbility(t.Units[i]);
            }
            // The possessed unit, if any, is triggered as well. If it is also in Units, its worker
            // restarts the effect instead of stacking it.
            if(LORVIRA.PossessController.HasPossessUnit(t, out TroopUnit pt)) {
                UnitTriggerAbility(pt);
            }
            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false);
            StartCD(1);
            t.UpdateListAbilityInternalData();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
        }
        /// <summary>
        /// Dead units are skipped; a living unit gets or reuses a worker and shows the start visual
        /// effect.
        /// </summary>
        void UnitTriggerAbility(TroopUnit tu) {
            if(!tu.IsUnitAlive)
            {
                return;
            }
            var wt = tu.GetComponent<TroopAbilityRace_WorkerThread>();
            if(wt == null) {
                wt = tu.gameObject.AddComponent<TroopAbilityRace_WorkerThread>();
            }
            var d = DataByLevelStartFrom1(AbilityLevel);
            {
                wt.TakeEffectOnUnit(d.EffectDuration, d.EffectValue / 100f, d);
            }
            this.ShowActiveSkillStartStageVisualEffect(tu);
        }
        /// <summary>
        /// Applies the same effect as OnTrigger for an explicit level. It has no base trigger,
        /// cooldown, possessed-unit handling, UI update or deselection, but it still plays the
        /// confirm sound.
        /// </summary>
        void InternalDoTriggerAbility(Troop t, int levelStartFrom1)
        {
            if(null == t) {
                return;
            }
            var wtCaptain = t.GetComponent<TroopAbilityRace_WorkerThread>();
            if(wtCaptain == null) {
                wtCaptain = t.gameObject.AddComponent<TroopAbilityRace_WorkerThread>();
            }
            var d = DataByLevelStartFrom1(levelStartFrom1);
            {
                wtCaptain.TakeEffectOnTroop(d.EffectDuration, d.EffectValue / 100f);
            }
            for(int i = 0; i < t.Units.Count; ++i) {
                var tu = t.Units[i];
                if(!tu.IsUnitAlive) {
                    continue;
                }
                var wt = tu.GetComponent<TroopAbilityRace_WorkerThread>();
                if(wt == null) {
                    wt = tu.gameObject.AddComponent<TroopAbilityRace_WorkerThread>();
                }
                var da = DataByLevelStartFrom1(levelStartFrom1);
                {
                    wt.TakeEffectOnUnit(da.EffectDuration, da.EffectValue / 100f, da);
                }
                this.ShowActiveSkillStartStageVisualEffect(tu);
            }
            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false);
        }

        /// <summary>
        /// No pending work is kept, so the ability always reports finished.
        /// </summary>
        public bool IsAllFinished => true;

        /// <summary>
        /// Both overloads apply the effect synchronously, then call onFinished(true); timeout, w
        /// and l play no part.
        /// </summary>
        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p) {
            this.InternalDoTriggerAbility(p.troop, p.abilityLevelStartFrom1);
            p.onFinished?.Invoke(true);
            return true;
        }
        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished) {
            this.InternalDoTriggerAbility(t, abilityLevelStartFrom1);
            onFinished?.Invoke(true);
            return true;
        }
        /// <summary>
        /// EffectValue is a percentage. PrefabVisualEffect only decides whether the unit worker
        /// sends the race status call.
        /// </summary>
        [Serializable]
        public class Data
        {
            public float EffectValue;
            public float EffectDuration;
            public float CD;
            public GameObject PrefabVisualEffect;
        }
    }
}
