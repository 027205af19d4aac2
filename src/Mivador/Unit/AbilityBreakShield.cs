/*
 * Passive ability that tags troop units with the KeyAbilityBreakShield property once the troop's
 * units are ready, either only the captain (the unit at index 0) or every unit, depending on
 * CaptainOnly.
 */
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// 破盾
    /// </summary>
    public class AbilityBreakShield : TroopAbilityPassiveBase
    {
        /// <summary>
        /// 破盾图标Key
        /// </summary>
        public const string KeyAbilityBreakShield = "KeyAbilityBreakShield";

        [Header("是否仅对队长有效")]
        public bool CaptainOnly;

        public override void OnTroopUnitsReady(Troop t)
        {
            base.OnTroopUnitsReady(t);
            if (t == null)
            {
                return;
            }
            // Both branches pass level 0 with no previous level, and EffectOnUnit repeats the
            // captain test against TroopOwner rather than t, so with CaptainOnly a unit is tagged
            // only if it is index 0 of the owner troop.
            if (CaptainOnly)
            {
                EffectOnUnit(t.Units[0], 0, -1);
            }
            else
            {
                //这里会显示所有TU显示按钮特效
                foreach (var tu in t.Units)
                {
                    EffectOnUnit(tu, 0, -1);
                }
            }
        }

        public override void EffectOnUnit(TroopUnit tu, int curLevel, int preLevel = -1)
        {
            if (CaptainOnly)
            {
                //只增加队长显示按钮特效
                if (tu == TroopOwner.Units[0])
                {
                    tu.AddProperty(KeyAbilityBreakShield);
                }
            }
            else
            {
                //这里会显示所有TU显示按钮特效
                tu.AddProperty(KeyAbilityBreakShield);
            }
        }
    }
}
