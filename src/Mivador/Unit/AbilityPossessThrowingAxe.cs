/*
 * Upgradable passive ability that marks each unit of a troop with a throwing-axe flag and a damage
 * multiplier taken from the data row for the current level. Units are tagged in Init for the
 * owning troop's existing units, and again when a troop reports its units ready. The same
 * multiplier also fills the description text.
 */
using System;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class AbilityPossessThrowingAxe : TroopAbilityUpgradableT<AbilityPossessThrowingAxe.Data>
    {
        public const string KeyAbilityPossessThrowingAxe = "KeyAbilityPossessThrowingAxe";

        public const string KeyAbilityPossessThrowingAxeDamageTimes = "KeyAbilityPossessThrowingAxeDamageTimes";

        public override TroopAbilityTypeEnum AbilityType { get => TroopAbilityTypeEnum.PassiveAbility; set {} }

        protected override object[] GetDescriptionParams()
        {
            var data = DataByLevelStartFrom1(AbilityLevel);
            return new object[] {
                data.DamageTimes
            };
        }

        public override void Init()
        {
            base.Init();
            // With no owning troop, Init has no units to tag.
            if (null == TroopOwner) return;
            foreach (var i in TroopOwner.Units)
            {
                EffectOnUnit(i, AbilityLevel);
            }
        }

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if(t == null) {
                return;
            }
            foreach(var i in t.Units) {
                EffectOnUnit(i, AbilityLevel);
            }
        }

        public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
        {
            // Each call also sets DataMaxCount, MaxCount and Count to -1. The data row is chosen
            // by AbilityLevel rather than by the curLevel argument.
            DataMaxCount = MaxCount = Count = -1;
            var data = DataByLevelStartFrom1(AbilityLevel);
            // A property added without a value acts as a presence flag; the multiplier is stored
            // under the second key.
            tu.AddProperty(KeyAbilityPossessThrowingAxe);
            tu.AddProperty(KeyAbilityPossessThrowingAxeDamageTimes, data.DamageTimes);
        }

        [Serializable]
        public class Data
        {
            [Header("伤害倍率")]
            public float DamageTimes = 1f;
        }
    }
}
