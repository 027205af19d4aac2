/*
 * Keeps one live component per derived type in the static current. The first instance to Awake
 * claims it, and later copies remove themselves.
 */
using UnityEngine;

namespace Mivador
{
    public abstract class CurrentBaseT<T> : MonoBehaviour where T : CurrentBaseT<T>
    {

        public static T current;

        protected void Awake()
        {
            if (null != current)
            {
                // Destroy(this) removes only this component and leaves its GameObject in place.
                Object.Destroy(this);
                return;
            }

            current = this as T;

        }

        protected void OnDestroy()
        {
            // Only the holder clears current, so a rejected duplicate's OnDestroy leaves the claim
            // intact.
            if(current == this as T)
            {
                current = null;
            }
        }
    }

}
