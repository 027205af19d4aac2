/*
 * Once a troop's units are ready, this passive ability writes AOETargetCount onto every unit under
 * a property key, and GetAOETargetCount reads that value back, falling back to 1.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityTwohandedSwordPossessAOEAttack : TroopAbilityPassiveBase
    {
        public const string KeyAbilityTwohandedSwordPossessAOEAttack = "KeyAbilityTwohandedSwordPossessAOEAttack";
        [Header("大剑兵附身时，普通攻击可同时攻击的目标数量")]
        public int AOETargetCount = 3;

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if (t == null)
            {
                return;
            }

            foreach (var tu in t.Units)
            {
                // EffectOnUnit ignores the level arguments, so every unit gets the same count.
                EffectOnUnit(tu, 0, -1);
            }

        }

        public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
        {
            tu.AddProperty(KeyAbilityTwohandedSwordPossessAOEAttack, AOETargetCount);
        }


        public static int GetAOETargetCount(TroopUnit tu)
        {
            // A unit without the property, or any exception during the lookup (for example a null
            // itemInfo), yields 1, a single target.
            int defaultValue = 1;
            try
            {
                return tu.itemInfo.GetProperty(KeyAbilityTwohandedSwordPossessAOEAttack, defaultValue);
            }
            catch
            {
            }
            return defaultValue;
        }
    }

}
