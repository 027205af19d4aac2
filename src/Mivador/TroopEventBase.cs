using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    namespace Unit
    {
        /// <summary>
        /// The base for troop event components. TriggerCustomEvent fires a Visual Scripting custom
        /// event on the given object and on each of its active descendants, and does nothing when
        /// the object is null.
        /// </summary>
        public abstract class TroopEventBase : MonoBehaviour
        {
            protected void TriggerCustomEvent(GameObject go, string name, params object[] args)
            {
                if (null == go) return;
                foreach (var c in go.GetComponentsInChildren<Transform>())
                {
                    CustomEvent.Trigger(c.gameObject, name, args);
                }
            }
        }
    } // Unit
} // Mivador
