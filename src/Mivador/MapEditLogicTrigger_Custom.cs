/*
 * Exposes the protected OnTrigger so any caller can start the process on demand.
 */
using UnityEngine;

namespace Mivador
{
    public class MapEditLogicTrigger_Custom : MapEditLogicTrigger
    {
        public void Trigger()
        {
            OnTrigger();
        }

    }
}
