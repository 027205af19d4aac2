using UnityEngine;

namespace Mivador
{
    namespace Unit
    {
        /// <summary>
        /// A passive ability that, once a troop's units are ready, copies its ReloadEveryNFires
        /// value (5 by default) onto the crossbow component of each unit.
        /// </summary>
        public class AbilityReloadEveryNFires : TroopAbilityPassiveBase
        {
            public int ReloadEveryNFires = 5;

            protected override object[] GetDescriptionParams()
            {
                return new object[] { ReloadEveryNFires };
            }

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
                    // EffectOnUnit ignores the level arguments, so 0 and -1 here have no effect on
                    // the result.
                    EffectOnUnit(tu, 0, -1);
                }
            }

            public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
            {
                // Searches the unit's children; units without a crossbow component are skipped.
                var weapon = tu.GetComponentInChildren<TroopUnitBattle_CrossBow>();
                if (null != weapon)
                {
                    weapon.ReloadEveryNFires = this.ReloadEveryNFires;
                }
            }
            #endregion // ITroopAbility 实现
        }
    }
}
