/*
 * Adds this object to, and removes it from, GamePauseMgr's camera-lock set. With LockOnActive the
 * lock follows enabling and disabling, and destroying the object always releases its lock.
 */
using UnityEngine;

namespace Mivador
{
    public class UI_GameCameraLockItem : MonoBehaviour
    {
        public bool LockOnActive;

        public void SetLock()
        {
            GamePauseMgr.SetLock(this);
        }

        public void ResetLock()
        {
            GamePauseMgr.ResetLock(this);
        }

        private void OnEnable()
        {
            if (LockOnActive)
                SetLock();
        }

        private void OnDisable()
        {
            if (LockOnActive)
                ResetLock();
        }

        private void OnDestroy()
        {
            ResetLock();
        }
    }
}
