/*
 * A Troop subtype whose Awake hides the base Awake and only calls it.
 */
using Mivador.Core;
using UnityEngine;


namespace Mivador.Unit
{
    public class TroopCarrierPlatform : Troop
    {
        protected new void Awake()
        {
            base.Awake();
        }
    }
}
