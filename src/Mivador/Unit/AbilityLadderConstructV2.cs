/*
 * Troop ability that inherits everything from TroopAbilityConstructBase and adds nothing of its
 * own.
 */
namespace Mivador.Unit
{
    using Mivador.Building;
    using UnityEngine;

    public class AbilityLadderConstructV2 : TroopAbilityConstructBase
    {
    }
}
