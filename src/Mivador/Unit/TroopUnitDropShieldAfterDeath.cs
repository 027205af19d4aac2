/*
 * Makes a unit's death drop everything it carries. The base drop runs first, the optional
 * DisableGameObject is hidden, and then every other drop component found on this object or its
 * children drops with the same velocity. This component is skipped in that loop so its own drop
 * does not run twice.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitDropShieldAfterDeath : TroopUnitDropItemsAfterDeath
    {
        public GameObject DisableGameObject;
        public override void DropItem(Vector3 velocity)
        {
            base.DropItem(velocity);
            if (DisableGameObject != null)
            {
                DisableGameObject.SetActive(false);
            }


            var units = new List<TroopUnitDropItemsAfterDeath>();
            units.AddRange(GetComponentsInChildren<TroopUnitDropItemsAfterDeath>());
            foreach (var x in units)
            {
                if (x == this) //跳过自己
                    continue;
                if (x != null)
                    x.DropItem(velocity);
            }
        }
    }
}
