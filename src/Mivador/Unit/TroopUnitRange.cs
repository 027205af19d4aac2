/*
 * Ranged unit class that adds nothing to TroopUnit.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitRange : TroopUnit
    {
    }
}
