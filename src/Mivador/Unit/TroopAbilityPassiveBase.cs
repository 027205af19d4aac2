/*
 * Base for passive troop abilities: the type always reads as PassiveAbility, and both Description
 * and the per-level description return the localized data description whatever the level. Init
 * turns a DataMaxCount of 0 into -1 before base initialization runs.
 */
using Mivador.UI;
using UnityEngine;
namespace Mivador.Unit
{
    public class TroopAbilityPassiveBase : TroopAbilityBase
    {
        public override void Init()
        {
            if (DataMaxCount == 0)
            {
                DataMaxCount = -1;
            }
            base.Init();
        }

        public override TroopAbilityTypeEnum AbilityType
        {
            get
            {
                return TroopAbilityTypeEnum.PassiveAbility;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns an empty string for every level.
        /// </summary>
        public string PasssiveAbilityLevelTitle(int level)
        {
            return "";
        }

        public override string DescriptionByLevelStartFrom1(int level)
        {
            return LocalizedDataDescription();
        }

        public override string Description
        {
            get
            {
                return LocalizedDataDescription();
            }
            set
            {
                DataDescription = value;
            }
        }
    }
}
