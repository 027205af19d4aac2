/*
 * On trigger, gives every unit of the troop an Ability_Defense_Immune2RangeAttack_WorkerThread and
 * passes it the current level's data; that component applies the per-unit effect. It then plays
 * the confirm sound and starts the cooldown. The description shows the effect duration and the
 * slowdown as a percentage, and the cooldown comes from the level data at Init.
 */
using Photon.Pun;
using System;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class Ability_Defense_Immune2RangeAttack : TroopAbilityUpgradableT<Ability_Defense_Immune2RangeAttack.Data>
    {
        [Serializable]
        public new class Data
        {
            public float N_MoveSpeedSlowDown;
            public float S_EffectDuration;
            public float CD;
        }

        protected override object[] GetDescriptionParams()
        {
            var data = DataByLevelStartFrom1(AbilityLevel);
            // The slowdown is shown as a percentage, so 0.3 becomes 30.
            return new object[] { data.S_EffectDuration, data.N_MoveSpeedSlowDown * 100 };
        }


        public override void Init()
        {
            base.Init();
            CD = DataByLevelStartFrom1(AbilityLevel).CD;
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            string descriptionString = "";
            // Any exception while building the text leaves the description empty.
            try
            {
                var data = DataByLevelStartFrom1(level);

                descriptionString = LocalizedDataDescription()
                .Replace("{0}", FormatColor(data.S_EffectDuration.ToString(), "#FF0000"))
                .Replace("{1}", FormatColor(((int)(data.N_MoveSpeedSlowDown * 100)).ToString(), "#FF0000"));
                descriptionString = descriptionString + CoolDownDescription(
                    ActualCD(data.CD)
                    );
            }
            catch
            {

            }
            return descriptionString;
        }

        public override void OnTrigger(Troop t)
        {
            // The base trigger only runs in RTS mode. The effect itself is applied in
            // every mode.
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.RTS)
            {
                base.OnTrigger(t);
            }

            foreach (var u in t.Units)
            {
                // An existing component is reused, so triggering again passes fresh data to the
                // same component.
                var comp = u.GetComponent<Ability_Defense_Immune2RangeAttack_WorkerThread>();
                if (null == comp)
                {
                    comp = u.gameObject.AddComponent<Ability_Defense_Immune2RangeAttack_WorkerThread>();
                }

                comp.TakeEffect(DataByLevelStartFrom1(AbilityLevel));
            }
            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill);
            // The troop is deselected and the cooldown started only after every unit has received
            // the effect.
            DeSelTroopAndStartCD(t);
        }
    }
}
