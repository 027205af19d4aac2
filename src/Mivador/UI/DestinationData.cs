/*
 * Carries a troop destination override request: a priority from 0 to 100, an override flag and a
 * target position; Reset returns it to priority 100, no override and the origin.
 */
using System;
using UnityEngine;

namespace Mivador.UI
{
    public class DestinationData
    {
        [Range(0, 100)]
        public int Priority;
        public const string MSGID = "WM_SYS_RIGHTCLICKING_OVERRIDE_TROOP_DESTINATION";
        public bool Override;
        public Vector3 Destination;
        public void Reset()
        {
            Priority = 100;
            Override = false;
            Destination = Vector3.zero;
        }
    }
}
