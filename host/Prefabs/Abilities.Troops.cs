// The abilities of the troop types beyond the first set (Game/Ability/<name>): commands, active
// skills with their target pickers, toggles and passives, each with the values its code reads.
using System.Collections.Generic;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        // Every ability of this file and the artillery commands, by the name the game looks it up with.
        public static readonly string[] MoreAbilityNames =
        {
            "Ability_ArtilleryStone", "Ability_ArtilleryArrow",
        };
    }
}
