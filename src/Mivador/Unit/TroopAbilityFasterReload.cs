/*
 * An upgradable active ability that shortens each alive unit's attack interval for a set number of
 * attacks. OnTrigger gives each alive unit a worker component, adding one if it is missing, and
 * hands it the current level's data. The worker scales the interval from the value captured in
 * Awake and counts "Attack" events until S_Rounds is reached, then restores the interval. The
 * trigger then plays a sound, starts the cooldown, refreshes the troop's ability data and UI, and
 * deselects the troop as the interaction mode decides.
 */
using System;
using UnityEngine;

namespace Mivador.Unit
{
    public class Ability_FasterReload : TroopAbilityUpgradableT<Ability_FasterReload.Data>
    {
        protected Troop _lastTroop;

        [Serializable]
        public class Data
        {
            [Header("射击速度增加")]
            public float N_SpeedIncreased;
            [Header("持续多少轮")]
            public float S_Rounds;
            [Header("技能 CD")]
            public float CD;
        }

        protected override object[] GetDescriptionParams()
        {
            var data = DataByLevelStartFrom1(AbilityLevel);
            // Rounds, plus the increase as a percentage: 0.25 becomes 25.
            return new object[] { data.S_Rounds, data.N_SpeedIncreased * 100.0f };
        }

        public override void Init()
        {
            base.Init();
            CD = DataByLevelStartFrom1(AbilityLevel).CD;
        }

        public override string DescriptionByLevelStartFrom1(
            int     level)
        {
            string sz = "";
            try
            {
                var data = DataByLevelStartFrom1(level);
                // {1} is truncated to an int percent, so 0.255 shows as 25. Any exception is
                // swallowed, and the text built so far, possibly empty, is returned.
                sz = LocalizedDataDescription()
                .Replace("{0}", FormatColor(data.S_Rounds.ToString(), "#FF0000"))
                .Replace("{1}", FormatColor(((int)(data.N_SpeedIncreased * 100.0f)).ToString(), "#FF0000"));
                sz += CoolDownDescription(ActualCD(data.CD));
            }
            catch { }

            return sz;
        }

        public override void OnTrigger(Troop t)
        {
            if (TroopMgr.UserInteractionMode== TroopMgr.UserInteractionModeEnum.RTS)
            {
                // The base trigger runs only in RTS mode, while the per-unit effect below runs in
                // every mode.
                base.OnTrigger(t);
            }

            foreach (var tu in t.Units)
            {
                if (tu.IsUnitAlive ==false)
                {
                    continue;
                }

                var looper = tu.GetComponent<Ability_FasterReload_WorkerThread>();
                if (looper == null)
                {
                    // AddComponent runs Awake right away on an active object, so the original
                    // interval is captured before TakeEffect.
                    looper = tu.gameObject.AddComponent<Ability_FasterReload_WorkerThread>();
                }

                looper.TakeEffect(DataByLevelStartFrom1(AbilityLevel));

                ShowActiveSkillStartStageVisualEffect(tu);
            }

            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill, false);

            StartCD(1);

            t.UpdateListAbilityInternalData();

            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(t, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
        }
    }

    public class Ability_FasterReload_WorkerThread : MonoBehaviour
    {
        protected TroopUnit _tu;

        protected Ability_FasterReload.Data _data;

        /// <summary>
        /// Attacks counted since the last TakeEffect.
        /// </summary>
        protected int _counter;

        protected Weapon.IWeaponAttackInterval _intervalProperty;

        /// <summary>
        /// Read once in Awake, and every later scaling starts from it, so re-triggering does not
        /// compound the reduction.
        /// </summary>
        protected float _intervalOrg;

        void Awake()
        {
            _tu = GetComponent<TroopUnit>();
            _tu.OnCommonEvent += (eventName, w, l) =>
            {
                // A null _data means no effect is running, so attacks are not counted.
                if (_data == null)
                {
                    return;
                }

                switch (eventName)
                {
                    case "Attack":
                        _counter += 1;
                        // S_Rounds is a float, so a value of 2.5 ends the effect on the third
                        // attack.
                        if (_counter >= _data.S_Rounds)
                        {
                            _data = null;
                            if (_intervalProperty!=null)
                            {
                                _intervalProperty.AttackInterval = _intervalOrg;
                            }
                        }
                        break;
                }
            };

            _intervalProperty = _tu.GetComponentInChildren<Weapon.IWeaponAttackInterval>();
            if (_intervalProperty!=null)
            {
                _intervalOrg = _intervalProperty.AttackInterval;
            }
        }

        public void TakeEffect(Ability_FasterReload.Data data)
        {
            _counter = 0;
            _data = data;

            if (_intervalProperty!=null)
            {
                // An interval of 1.0 with N_SpeedIncreased 0.25 becomes 0.75. Calling again resets
                // the count and reapplies from the original value.
                _intervalProperty.AttackInterval = _intervalOrg*(1.0f - data.N_SpeedIncreased);
            }
        }
    }
}
