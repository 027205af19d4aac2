/*
 * Drives the campaign-map player. Holding the right mouse button sends the NavMeshAgent toward the
 * clicked ground, Space toggles the game pause, and each frame the position is written into the
 * current save slot. UI messages add and remove integer lock ids. While any lock is held, Update
 * returns before reading input or saving position. The first lock pauses the game, and releasing
 * the last held lock resumes it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador
{
    public class Game_CampaignMapPlayerInput : MonoBehaviour
    {
        /// <summary>
        /// Holds the distinct lock ids taken from the lock messages' first argument. The player is
        /// locked whenever the list is non-empty.
        /// </summary>
        List<int> ListLockers;
        private NavMeshAgent _agent;
        private bool paused;

        private void Awake()
        {
            paused = false;
            ListLockers = new List<int>();
            Share<MessageCenter>.shared.Register(this);

            _agent = GetComponentInChildren<NavMeshAgent>();
            _agent.updateRotation = false;

            // 恢复位置
            _agent.Warp(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.PlayerPos);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        // Update is called once per frame
        void Update()
        {
            if (this.checkLock())
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                TogglePause();
            }
            CheckMouseInput();

            // 记录玩家位置
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.PlayerPos = this.transform.position;
        }

        private void CheckMouseInput()
        {
            if (Input.GetMouseButton(1)) // 右键按下
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // The ray only hits colliders on the Default layer, at any distance. Clicks on
                // other layers leave the current path untouched.
                if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity, LayerMask.GetMask("Default")))
                {
                    NavMeshPath path = new NavMeshPath();
                    // CalculatePath returns false when no path to the hit point exists, in which
                    // case the agent keeps whatever path it already had.
                    if (_agent.CalculatePath(hit.point, path))
                    {
                        _agent.SetPath(path);
                    }
                }
            }
        }

        private bool checkLock()
        {
            // A null list counts as unlocked, so the check is harmless before Awake has created
            // it.
            if (null == ListLockers)
            {
                return false;
            }

            if (ListLockers.Count > 0)
            {
                return true;
            }

            return false;
        }

        [OnMessage("WM_UI_LOCK_INPUT")]
        void addLock(object w, object l)
        {
            // A repeated lock with an id already held is ignored, so one sender cannot stack
            // locks. Pause is only issued on the zero-to-one transition. The casts throw if the
            // message argument is not a boxed int.
            if (!ListLockers.Exists(t => t == (int)w))
            {
                if (!this.checkLock())
                {
                    this.Pause();
                }
                ListLockers.Add((int)w);
            }
        }
        [OnMessage("WM_UI_UNLOCK_INPUT")]
        void removeLock(object w, object l)
        {
            // Panels send an unlock also when closed without a lock (PanelBaseView.ClosePanel): only
            // the release of a held lock resumes, so the pause count stays paired.
            if (ListLockers.Remove((int)w) && !this.checkLock())
            {
                this.Resume();
            }
        }

        public void TogglePause()
        {
            // Only this method flips the local paused flag; Pause and Resume set the shared value
            // directly without touching it.
            Singleton<MivadorTimeScaleMgr>.shared.GamePause.Value = !paused;
            paused = !paused;
        }
        public void Pause()
        {
            Singleton<MivadorTimeScaleMgr>.shared.GamePause.Value = true;
        }
        public void Resume()
        {
            Singleton<MivadorTimeScaleMgr>.shared.GamePause.Value = false;
        }
    }
}
