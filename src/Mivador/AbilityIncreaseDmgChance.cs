/*
 * A passive troop ability that, once a troop's units are ready, stores its Data on every unit
 * under one property key. The Data holds an extra-damage chance and an extra-damage percent, each
 * in the range 0 to 1. Whatever reads that key applies the effect.
 */
using UnityEngine;

namespace Mivador
{
    public class AbilityIncreaseDmgChance : Mivador.Unit.TroopAbilityPassiveBase
    {
        [System.Serializable]
        public class Data
        {
            [Header("额外伤害概率， 0 ~ 1")]
            public float change = 0.1f;

            [Header("额外伤害百分比， 0 ~ 1")]
            public float IncrementByPercent = 0.1f;

        }

        public Data AbilityData;

        public override void OnTroopUnitsReady(Mivador.Unit.Troop t)
        {
            base.OnTroopUnitsReady(t);

            if (t == null) { return; }

            foreach (Mivador.Unit.TroopUnit tu in t.Units)
            {
                // Every unit is given level 0, and preLevel keeps its default.
                EffectOnUnit(tu, 0);
            }
        }

        public const string KeyAbilityIncreaseDmgChance = "KeyAbilityIncreaseDmgChance";
        public override void EffectOnUnit(Mivador.Unit.TroopUnit tu, int curLevel, int preLevel = -1)
        {
            tu.AddProperty(KeyAbilityIncreaseDmgChance, AbilityData);
        }
    }
}
