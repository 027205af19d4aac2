/*
 * Raises ActionOnTargetDelete when its GameObject is destroyed, so a listener can react to the
 * target going away.
 */
using System;
using UnityEngine;

namespace Mivador
{
    public class TriggerDetectTarget : MonoBehaviour
    {
        public Action ActionOnTargetDelete;
        public string TargetID;
        private void OnDestroy()
        {
            ActionOnTargetDelete?.Invoke();
        }
    }
}
