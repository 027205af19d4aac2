/*
 * Passive ability that, once a troop's units are ready, adds a property with no value under
 * KeyAbilityPossessTwoHandedHammerSmash to each of them.
 */
using LORVIRA;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class AbilityPossessTwoHandedHammerSmash : TroopAbilityPassiveBase
    {
        public const string KeyAbilityPossessTwoHandedHammerSmash = "KeyAbilityPossessTwoHandedHammerSmash";

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            // A null troop stops here, after the base handler has already run.
            if(t == null) {
                return;
            }
            for(int i = 0; i < t.Units.Count; ++i) {
                EffectOnUnit(t.Units[i], 0);
            }
        }
        public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
        {
            tu.AddProperty(KeyAbilityPossessTwoHandedHammerSmash);
        }
    }

}
