using UnityEngine;

namespace Mivador
{
    namespace Unit
    {
        /// <summary>
        /// A passive ability that tags every unit of a troop with the public
        /// KeyAbilityReloadWhileMove property once the troop's units are ready.
        /// </summary>
        public class AbilityReloadWhileMove : TroopAbilityPassiveBase
        {
            public const string KeyAbilityReloadWhileMove = "KeyAbilityReloadWhileMove";

            #region ITroopAbility 实现
            public override void OnTroopUnitsReady(Troop t)
            {
                base.OnTroopUnitsReady(t);

                if (t == null)
                {
                    return;
                }

                foreach (var tu in t.Units)
                {
                    EffectOnUnit(tu, 0, -1);
                }
            }

            public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
            {
                // Adds the key with no value; the level arguments are not used.
                tu.AddProperty(KeyAbilityReloadWhileMove);
            }
            #endregion // ITroopAbility 实现
        }
    }
}
