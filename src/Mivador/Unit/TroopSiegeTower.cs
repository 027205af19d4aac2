/*
 * Declares the siege tower as a troop carrier platform that adds no members of its own.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopSiegeTower : TroopCarrierPlatform
    {

    }
}
