/*
 * A toggle ability that passes its property key to AbilityToggleBase through KeyAbility.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityKnightLegionMode : AbilityToggleBase
    {
        public const string KeyAbilityKnightAttackMode = "KeyAbilityKnightAttackMode";
        protected override string KeyAbility => KeyAbilityKnightAttackMode;
    }
}
