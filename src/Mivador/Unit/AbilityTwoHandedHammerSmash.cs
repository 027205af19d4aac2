/*
 * Gives a troop a timed hammer-smash buff. Triggering reads the Data for the chosen level, sets
 * the cooldown from it, and hands each live unit of the troop its own copy of that Data under one
 * property key. A possessed unit, if there is one, gets a copy too, stamped with the start time
 * and a zeroed hit counter. Hammer units also show a hand effect for EffectDuration. OnTrigger
 * then starts the cooldown, refreshes the troop's ability data, notifies the UI and deselects the
 * troop, while the two Bolt entry points run only the shared trigger step.
 */
using LORVIRA;
using System;
using UnityEngine;
namespace Mivador.Unit
{
    public class AbilityTwoHandedHammerSmash : TroopAbilityUpgradableT<AbilityTwoHandedHammerSmash.Data>,
        IBoltTriggerAbility
    {
        /// <summary>
        /// Per-level settings, one entry per ability level; the two NonSerialized fields are
        /// runtime state that only the per-unit clones use.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            public float DamageIncrement;   // 战斗动态中的攻击力增益，永久，非时效，原本的技能效果
            public float DamageRadius;      // AOE 半径
            public float EffectDuration;    // 攻击力增益后，攻击时有效的 AOE 效果的持续性时间 
            public int MaxHitCount;         // AOE 生效时，最大命中目标数量
            public float CD;                // 技能CD

            [System.NonSerialized]
            public int RuntimeHitCount;
            [System.NonSerialized]
            public float StartTime; // 作用于单位上时，单位触发效果的绝对时间
            /// <summary>
            /// Shallow copy; every field is a value type, so a unit's copy can change
            /// RuntimeHitCount and StartTime without touching the shared level entry.
            /// </summary>
            public Data Clone()
            {
                return this.MemberwiseClone() as Data;
            }
        }

        /// <summary>
        /// Property key under which UnitTriggerAbility attaches the Data copy to each unit.
        /// </summary>
        public const string KeyAbilityTwoHandedHammerSmash = "KeyAbilityTwoHandedHammerSmash";

        protected override object[] GetDescriptionParams()
        {
            Data data = DataByLevelStartFrom1(AbilityLevel);
            // The order must match the {0}..{4} placeholders that DescriptionByLevelStartFrom1
            // fills.
            return new object[] { data.EffectDuration, data.MaxHitCount, data.DamageRadius, data.DamageIncrement, data.CD };
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            string _result = "";

            // Any exception stops the replacements and returns whatever _result held at that
            // point, which is the empty string if the data lookup itself failed.
            try
            {
                var data = DataByLevelStartFrom1(level);

                _result = LocalizedDataDescription();
                _result = _result.Replace("{0}", FormatColor(data.EffectDuration.ToString(), "#FF0000"));
                _result = _result.Replace("{1}", FormatColor(data.MaxHitCount.ToString(), "#FF0000"));
                _result = _result.Replace("{2}", FormatColor(data.DamageRadius.ToString(), "#FF0000"));
                _result = _result.Replace("{3}", FormatColor(data.DamageIncrement.ToString(), "#FF0000"));
                _result = _result.Replace("{4}", FormatColor(data.CD.ToString(), "#FF0000"));
            }
            catch
            {

            }
            return _result;
        }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            // base.OnTrigger still runs for a null troop; only the ability-specific work is
            // skipped.
            if (t == null)
            {
                return;
            }

            // Uses the ability's current level, while the Bolt entry points use a level passed in
            // with the call.
            InternalOnTrigger(t, AbilityLevel);
            StartCD(1);
            t.UpdateListAbilityInternalData();
            // 发送添加技能消息
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
        }

        private void InternalOnTrigger(Troop t, int levelStartFrom1)
        {
            var data = DataByLevelStartFrom1(levelStartFrom1);
            // The cooldown is read from the level data on every trigger, so a higher level's CD
            // applies from the next activation.
            DataCD = CD = data.CD;
            foreach (TroopUnit tu in t.Units)
            {
                UnitTriggerAbility(tu, data);
                //和手上的特效显示
                TroopUnitTwoHandedHammer th = tu as TroopUnitTwoHandedHammer;
                if (th != null)
                {
                    // The hand effect lasts EffectDuration, the same window that is stored in the
                    // unit's Data.
                    th.PunHammerShowEffectOnHandWhenSmashEnabled(data.EffectDuration);
                }
            }

            TroopUnit tuPossess;
            // A possessed unit, if HasPossessUnit reports one, gets the same buff and hand effect
            // as the listed units.
            if (PossessController.HasPossessUnit(t, out tuPossess))
            {
                UnitTriggerAbility(tuPossess, data);
                TroopUnitTwoHandedHammer th = tuPossess as TroopUnitTwoHandedHammer;
                if (th != null)
                {
                    th.PunHammerShowEffectOnHandWhenSmashEnabled(data.EffectDuration);
                }
            }

            // The confirm sound plays once per trigger, whatever the number of units.
            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill,false);
        }

        private void UnitTriggerAbility(TroopUnit tu, Data orgdata)
        {
            // Dead units get neither the property nor the start effect.
            if (false == tu.IsUnitAlive)
            {
                return;
            }


            // Each unit gets its own copy, so hit counts and start times are tracked per unit
            // rather than on the shared level entry.
            Data _tData = orgdata.Clone();
            // Absolute activation time in Time.time seconds, per the field's own description.
            _tData.StartTime = Time.time;
            // Reset explicitly rather than relying on whatever value the cloned level entry holds.
            _tData.RuntimeHitCount = 0;
            tu.AddProperty(KeyAbilityTwoHandedHammerSmash, _tData);

            // 播放一次性主动技能特效
            ShowActiveSkillStartStageVisualEffect(tu);
        }

        #region IBoltTriggerAbility 接口
        /// <summary>
        /// Reports completion at once, because the trigger does all its work synchronously.
        /// </summary>
        public bool IsAllFinished
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Runs only the shared trigger step, without OnTrigger's cooldown start, UI message or
        /// deselection, and returns true unconditionally.
        /// </summary>
        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            InternalOnTrigger(p.troop, p.abilityLevelStartFrom1);
            return true;
        }

        /// <summary>
        /// This overload ignores timeout, w, l and onFinished, so onFinished is not invoked here.
        /// </summary>
        bool IBoltTriggerAbility.BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            InternalOnTrigger(t, abilityLevelStartFrom1);
            return true;
        }


        #endregion IBoltTriggerAbility
    }
}
