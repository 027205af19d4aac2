/*
 * Instantly heals every unit of a troop, with a cooldown and a charge count taken from the level
 * data. A player trigger heals, starts the cooldown, refreshes the troop's ability data, notifies
 * the UI and deselects the troop. The two Bolt entry points only heal, without cooldown or UI
 * updates.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Mivador.Unit
{
    public class Ability_HealthPack : TroopAbilityUpgradableT<Ability_HealthPack.Data>, IBoltTriggerAbility
    {
        [Serializable]
        public class Data
        {
            [Header("技能 CD ")]
            public float CD;

            [Header("使用次数")]
            public int MaxCount = 3;
        }

        public GameObject healFXObj;

        /// <summary>
        /// Every level shows the same localized text.
        /// </summary>
        public override string DescriptionByLevelStartFrom1(int level)
        {
            return LocalizedDataDescription();
        }

        public override void Init()
        {
            base.Init();
            var data = DataByLevelStartFrom1(AbilityLevel);
            // Charges start full.
            MaxCount = Count = data.MaxCount;
            CD = data.CD;
        }

        /// <summary>
        /// Reads always return the localized text, and writes go to DataDescription.
        /// </summary>
        public override string Description { get => LocalizedDataDescription(); set => DataDescription = value; }

        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            InternalOnTrigger(t, AbilityLevel);
            // The cooldown starts at once because the heal has no delayed stage.
            StartCD();

            t.UpdateListAbilityInternalData();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", t);
            RecordAbility();
            
            DeSelTroop(t);
        }

        public void InternalOnTrigger(Troop t, int abilityLevelFrom1)
        {
            var data = DataByLevelStartFrom1(abilityLevelFrom1);
            foreach (var u in t.Units)
            {
                // Each unit receives the same TakeHeal call.
                u.TakeHeal(1.0f, true);
            }

            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill);
        }

        /// <summary>
        /// Always true, because nothing keeps running after the heal.
        /// </summary>
        public bool IsAllFinished => true;

        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, Action<bool> onFinished)
        {
            InternalOnTrigger(t, abilityLevelStartFrom1);
            return true;
        }

        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            InternalOnTrigger(p.troop, p.abilityLevelStartFrom1);
            return true;
        }
    }
}
