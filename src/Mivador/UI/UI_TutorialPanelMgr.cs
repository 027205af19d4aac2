/*
 * Keeps the record of finished tutorials and the lookup tables used to start tutorials and find
 * their focus buttons. Finished keys are stored as JSON of TutorialStatusWarpper under the
 * UI_TUTORIAL_STATUS save key, loaded when the shared instance is built and written back whenever
 * a tutorial finishes. Tutorials register by key while unfinished, button targets by an
 * upper-cased key, and ShowTutorial asks the current UI_TutorialLoaderCurrent before any
 * registered tutorial.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Mivador.UI
{
    public class UI_TutorialPanelMgr : Share<UI_TutorialPanelMgr>
    {
        /// <summary>
        /// Unfinished tutorials by key; a later registration under the same key replaces the
        /// earlier one.
        /// </summary>
        private Dictionary<string, ITutorial> ActiveTutorial;
        private Dictionary<string, UI_TutorialButtonFocusTarget> DictButtonTarget = new Dictionary<string, UI_TutorialButtonFocusTarget>();
        public TutorialStatusWarpper ListTutorialStatus;

        private UI_TutorialPanelMgr()
            : base()
        {
            this.ActiveTutorial = new Dictionary<string, ITutorial>();
            this.LoadTutorialStatus();
        }

        public void LoadTutorialStatus()
        {
            var bytes = Singleton<GameSaveMgr>.shared.Storage.Load("UI_TUTORIAL_STATUS");
            // A missing save and the empty array written by ResetTutorialStatus both become an
            // empty string and so a fresh, empty record.
            var data = (bytes == null) ? string.Empty : System.Text.Encoding.UTF8.GetString(bytes);
            
            if (string.IsNullOrEmpty(data))
            {
                this.ListTutorialStatus = new TutorialStatusWarpper();
            }
            else
            {
                this.ListTutorialStatus = JsonUtility.FromJson<TutorialStatusWarpper>(data);
            }
        }

        public void SaveTutorialStatus()
        {
            var json = JsonUtility.ToJson(this.ListTutorialStatus);

            // Save failures are logged and swallowed, so the in-memory record stays updated even
            // when writing fails.
            try
            {
                if (!string.IsNullOrEmpty(json))
                {
                    Singleton<GameSaveMgr>.shared.Storage.Save("UI_TUTORIAL_STATUS", System.Text.Encoding.UTF8.GetBytes(json));
                }
            }
            catch (Exception e)
            {
                Debug.LogError($"Save tutorial failed.\n{e.Message}");
            }
        }

        public void ResetTutorialStatus()
        {
            Singleton<GameSaveMgr>.shared.Storage.Save("UI_TUTORIAL_STATUS", new byte[0]);
            this.ListTutorialStatus = new TutorialStatusWarpper();
        }

        public bool TutorialFinished(string tutorialKey)
        {
            if (this.ListTutorialStatus != null && this.ListTutorialStatus.Contains(tutorialKey))
            {
                return true;
            }

            return false;
        }

        public void SetTutorialFinish(string tutorialKey)
        {
            if (this.ListTutorialStatus == null)
            {
                this.ListTutorialStatus = new TutorialStatusWarpper();
            }

            // Add does not check for duplicates, so finishing the same key twice stores it twice
            // while Contains still answers true; every call writes the save.
            this.ListTutorialStatus.Add(tutorialKey);
            this.SaveTutorialStatus();
        }

        // 註冊此物件到 manager 中
        public void Register(ITutorial tutorial)
        {
            if (tutorial == null)
            {
                return;
            }

            var key = tutorial.TutorialKey;
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            // Finished tutorials are left out, so ShowTutorial cannot start them through this
            // table.
            if (this.ListTutorialStatus.Contains(key))
            {
                Debug.Log($"Tutorial key \" {key} \" has been finished.");
                return;
            }

            this.ActiveTutorial[key] = tutorial;
        }

        // Tutorial 物件被刪除時，從 manager unregister
        public void UnRegister(ITutorial tutorial)
        {
            if (tutorial == null)
            {
                return;
            }

            var key = tutorial.TutorialKey;
            // Removes whatever is stored under the key, even if a different object registered it
            // later.
            if (this.ActiveTutorial.ContainsKey(key))
            {
                this.ActiveTutorial.Remove(key);
            }
        }

        // 註冊此物件到 manager 中
        public void RegisterButton(UI_TutorialButtonFocusTarget target)
        {
            if (target == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(target.TargetKey))
            {
                return;
            }

            if (this.DictButtonTarget == null)
            {
                DictButtonTarget = new Dictionary<string, UI_TutorialButtonFocusTarget>();
            }

            // Keys are upper-cased here and in every lookup, so "abc" and "ABC" name one target;
            // the newest registration wins.
            this.DictButtonTarget[target.TargetKey.ToUpper()] = target;
        }

        // 從 manager unregister 按鍵目標
        public void UnRegisterButton(UI_TutorialButtonFocusTarget target)
        {
            if (target == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(target.TargetKey))
            {
                return;
            }

            if (this.DictButtonTarget == null)
            {
                DictButtonTarget = new Dictionary<string, UI_TutorialButtonFocusTarget>();
            }

            // Removes the entry only while it is still this target, so a newer target under the
            // same key keeps its slot.
            if (this.DictButtonTarget.TryGetValue(target.TargetKey.ToUpper(), out var swap) &&
                swap == target)
            {
                this.DictButtonTarget.Remove(target.TargetKey.ToUpper());
            }
        }

        public UI_TutorialButtonFocusTarget GetButtonTarget(string key)
        {
            if (this.DictButtonTarget != null && !string.IsNullOrEmpty(key))
            {
                key = key.ToUpper();
                this.DictButtonTarget.TryGetValue(key, out var result);

                return result;
            }

            return null;
        }


        // 觸發指定的 Tutorial
        public bool ShowTutorial(string tutorialKey)
        {
            // The current loader gets the key first; the registered tutorial is activated only
            // when the loader is absent or its AutoShowTutorial returns false, and false is
            // returned when neither handles the key.
            if (CurrentBaseT<UI_TutorialLoaderCurrent>.current != null)
            {
                CurrentBaseT<UI_TutorialLoaderCurrent>.current.CurrentTutorialKey = tutorialKey;

                if (CurrentBaseT<UI_TutorialLoaderCurrent>.current.AutoShowTutorial())
                {
                    return true;
                }
            }

            if (this.ActiveTutorial.TryGetValue(tutorialKey, out var p))
            {
                p.ActiveTutorial();
                return true;
            }

            return false;
        }

        [Serializable]
        public class TutorialStatusWarpper
        {
            public List<string> ListTutorialStatus;

            /// <summary>
            /// Contains and Add both cope with a null list.
            /// </summary>
            public bool Contains(string val)
            {
                if (this.ListTutorialStatus == null)
                {
                    return false;
                }

                return this.ListTutorialStatus.Contains(val);
            }

            public void Add(string val)
            {
                if (this.ListTutorialStatus == null)
                {
                    this.ListTutorialStatus = new List<string>();
                }

                this.ListTutorialStatus.Add(val);
            }

            public TutorialStatusWarpper()
            {
                this.ListTutorialStatus = new List<string>();
            }
        }
    }
}
