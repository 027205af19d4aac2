/*
 * Adds this object to, and removes it from, GamePauseMgr's pause set. With PauseOnActive the pause
 * follows enabling and disabling, and destroying the object always releases its pause request.
 */
using UnityEngine;

namespace Mivador
{
    public class UI_GamePauseItem : MonoBehaviour
    {
        public bool PauseOnActive;

        public void SetPause()
        {
            GamePauseMgr.SetPause(this);
        }

        public void ResetPause()
        {
            GamePauseMgr.ResetPause(this);
        }

        private void OnEnable()
        {
            if (PauseOnActive)
                SetPause();
        }

        private void OnDisable()
        {
            if (PauseOnActive)
                ResetPause();
        }

        private void OnDestroy()
        {
            ResetPause();
        }
    }
}
