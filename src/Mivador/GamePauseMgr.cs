/*
 * Turns requests from pause items and camera-lock items into two global flags held on one manager
 * reached through current. Each item adds itself to a set, and a flag is true while its set holds
 * any item. Pauses from several open panels therefore stack, and the game resumes only when the
 * last one resets. SetPause and SetLock add a new manager object when current is null. The Reset
 * methods and the static accessors do nothing, or return false, when there is none. Pausing sets a
 * keyed time scale of zero, and unpausing removes that key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class GamePauseMgr : CurrentBaseT<GamePauseMgr>
    {
        #region 游戏暂停
        
        public static bool GamePaused
        {
            get
            {
                if (current == null) return false;
                return current._IsPaused;
            }
            set
            {
                if (current == null) return;
                // Returning on an unchanged value keeps the time-scale manager from being called
                // again for the same state.
                if (current._IsPaused == value) return;
                current._IsPaused = value;

                // The fixed key lets unpausing remove exactly the entry this setter added, leaving
                // other time-scale requests alone.
                const string k = "GAME_PAUSE";
                var instance = Singleton<MivadorTimeScaleMgr>.shared;
                if (value)
                {
                    instance.SetTimeScale(k, 0, -1);
                    return;
                }

                instance.Remove(k);
            }
        }
        public HashSet<UI_GamePauseItem> ListActiveItem;
        protected void OnDestroy()
        {
            // Only the active manager clears the flags, so destroying it removes the zero time
            // scale and the lock instead of leaving them set.
            if (current == this)
            {
                GamePaused = false;
                ControlLocked = false;
            }
            base.OnDestroy();
        }
        
        /// <summary>
        /// Backing field for GamePaused. Writing it directly skips the time-scale change made by
        /// the property setter.
        /// </summary>
        public bool _IsPaused;
        #endregion

        #region 相机逻辑锁
        
        public static bool ControlLocked
        {
            get
            {
                if (current == null) return false;
                return current._Locked;
            }
            set
            {
                if (current == null) return;
                // Unlike GamePaused this has no side effect; the flag is only stored for readers.
                current._Locked = value;
            }
        }
        public HashSet<UI_GameCameraLockItem> ListActiveLock;
        public bool _Locked;
        #endregion

        #region 方法

        public static void SetPause(UI_GamePauseItem item)
        {
            if (current == null) new GameObject{name = "Game Pause Mgr",}.AddComponent<GamePauseMgr>();
            current.ListActiveItem ??= new HashSet<UI_GamePauseItem>();
            var instance = current.ListActiveItem;
            instance.Add(item);
            // The flag is recomputed from the set size, and a HashSet ignores a repeated Add, so
            // each item counts once. Example: with two pausing panels, one resetting leaves a
            // count of 1, and the game stays paused.
            GamePaused = instance.Count > 0;
        }
        public static void ResetPause(UI_GamePauseItem item)
        {
            if (current == null) return;
            var s = current.ListActiveItem;
            if (s == null) return;
            s.Remove(item);
            GamePaused = s.Count > 0;
        }

        public static void SetLock(UI_GameCameraLockItem item)
        {
            if (current == null) new GameObject{name = "Game Pause Mgr",}.AddComponent<GamePauseMgr>();
            current.ListActiveLock ??= new HashSet<UI_GameCameraLockItem>();
            var instance = current.ListActiveLock;
            instance.Add(item);
            ControlLocked = instance.Count > 0;
        }

        public static void ResetLock(UI_GameCameraLockItem item)
        {
            if (current == null) return;
            var s = current.ListActiveLock;
            if (s == null) return;
            s.Remove(item);
            ControlLocked = s.Count > 0;
        }

        #endregion

    }
}
