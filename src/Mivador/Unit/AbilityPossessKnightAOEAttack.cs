/*
 * Passive ability that stores a list of speed thresholds as a property on each unit of a troop.
 * The static GetAOETargetCount reads a list under the same key from a unit's itemInfo and turns
 * the unit's current agent speed into the number of targets a possessed attack may hit. It picks
 * the entry with the highest threshold that the speed exceeds.
 */
using System;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class AbilityPossessKnightAOEAttack : TroopAbilityPassiveBase
    {
        public const string KeyAbilityPossessKnightAOEAttack = "KeyAbilityPossessKnightAOEAttack";

        public List<Data> ListData;

        public override void OnTroopUnitsReady(Troop t)
        {
            // Sorted ascending by threshold before the list is shared with units; the lookup in
            // GetAOETargetCount does not depend on this order.
            ListData.Sort((a, b) => a.SpeedThreshold < b.SpeedThreshold ? -1 : 1);
            base.OnTroopUnitsReady(t);
            if(t == null) {
                return;
            }
            for(int i = 0; i < t.Units.Count; ++i) {
                EffectOnUnit(t.Units[i], 0);
            }
        }
        public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
        {
            tu.AddProperty(KeyAbilityPossessKnightAOEAttack, ListData);
        }

        /// <summary>
        /// Example: with entries (2 m/s, 3) and (5 m/s, 6), speed 4 gives 3 and speed 6 gives 6.
        /// Speed 2 gives 1 because the comparison is strict. A missing list or any exception gives
        /// 1, and results below 1 are raised to 1.
        /// </summary>
        public static int GetAOETargetCount(TroopUnit tu)
        {
            int finalVal = 1;
            try
            {
                var l = tu.itemInfo.GetProperty<List<Data>>(KeyAbilityPossessKnightAOEAttack);
                if (l == null)
                    return finalVal;
                var speed = tu.Agent.velocity.magnitude;
                float maxThreshold = float.NegativeInfinity;
                int val = 1;
                foreach (var i in l) {
                    if (i.SpeedThreshold < speed && i.SpeedThreshold > maxThreshold) {
                        maxThreshold = i.SpeedThreshold;
                        val = i.MaxTargetCount;
                    }
                }
                return Mathf.Max(finalVal, val);
            }
            catch
            {

            }
            return finalVal;
        }

        /// <summary>
        /// One row of the table: above SpeedThreshold metres per second, a possessed unit may hit
        /// up to MaxTargetCount targets.
        /// </summary>
        [Serializable]
        public class Data
        {
            [Header("单位速度(米/每秒)")]
            public float SpeedThreshold;

            [Header("单位超过该速度时， 附身可同时攻击的目标上限")]
            public int MaxTargetCount;
        }
    }

}
