/*
 * Base for hero traits: every subclass reports the Trait ability type, and it returns the same
 * stored DataDescription whatever level is asked.
 */
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    /// <summary>
    /// 英雄特长
    /// 
    /// 英雄特长为被动技能
    /// </summary>
    public class HeroTraitBase : TroopAbilityPassiveBase
    {
        public override string DescriptionByLevelStartFrom1(int level)
        {
            return DataDescription;
        }

        /// <summary>
        /// The setter discards assignments, so AbilityType stays Trait.
        /// </summary>
        public override TroopAbilityTypeEnum AbilityType { set { } get { return TroopAbilityTypeEnum.Trait; } }
    }
}
