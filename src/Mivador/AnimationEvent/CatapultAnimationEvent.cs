/*
 * Animation event receivers that latch fire and reload flags; nothing in this class clears them,
 * so the reader must reset them.
 */
using UnityEngine;

namespace Mivador.AnimationEvent
{
    public class CatapultAnimationEvent : MonoBehaviour
    {
        public bool FireTriggered = false;
        public void OnFireEvent()
        {
            FireTriggered = true;
        }

        public bool ReloadTriggered = false;
        public void OnReloadEvent()
        {
            ReloadTriggered = true;
        }
    }
}
