/*
 * Pressing DropKey makes the assigned TroopUnitDropShieldAfterDeath module drop its item with a
 * zero vector argument; nothing happens when no module is set.
 */
using UnityEngine;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_ForceDropShield : MonoBehaviour
    {
        public KeyCode DropKey;
        public TroopUnitDropShieldAfterDeath DropShieldModule;
        void Update()
        {
            if (Input.GetKeyDown(DropKey) && DropShieldModule != null)
            {
                DropShieldModule.DropItem(Vector3.zero);
            }
        }
    }
}
