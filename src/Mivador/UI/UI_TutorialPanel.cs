/*
 * Drives one multi-panel tutorial identified by TutorialKey. Awake skips tutorials already
 * recorded as finished, registers with UI_TutorialPanelMgr so ShowTutorial can start it by key,
 * and wires each ITutorialPanel inside its panels to NextTutorial. ActiveTutorial shows the first
 * panel and can block the map editor's Escape key; stepping past the last panel records the key as
 * finished, invokes ActionOnTutorialEnd, restores Escape and destroys the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace Mivador.UI
{
    // 放置於「教學面板」的 Root 物件上
    public class UI_TutorialPanel : MonoBehaviour, ITutorial
    {
        public List<GameObject> ListPanels;                 // 要顯示的教學 Panel 們
        public string TutorialKey;                          // 這個教學面板的 key，給其他程序呼叫使用
        public bool AutoHide = true;
        public bool AutoRegister = true;                    // 是否要自動註冊教學面板（能夠觸發教學）
        public bool DestroyIfFinished = true;               // 已完成過的教學是否在 Awake 時直接刪除
        public bool DisableEscapeButton = true;             // 會關閉 Escape 鍵

        private int _currentPanel = -1;                     // Current panel index
        private Coroutine currentDisableEscape;

        // 實作 ITutorial Interface
        string ITutorial.TutorialKey => this.TutorialKey;
        public Action ActionOnTutorialEnd { get; set; }

        public void ClearAllTutorialStatus()
        {
            // Clears the finished records of every tutorial, not only this one.
            Share<UI_TutorialPanelMgr>.shared.ResetTutorialStatus();
        }

        private void Awake()
        {
            if (this.DestroyIfFinished)
            {
                if (Share<UI_TutorialPanelMgr>.shared.TutorialFinished(this.TutorialKey))
                {
                    GameObject.Destroy(this.gameObject);
                    return;
                }
            }

            // 註冊到教學 Manager 上
            if (this.AutoRegister)
            {
                Share<UI_TutorialPanelMgr>.shared.Register(this);
            }

            // Null entries go first so that UpdatePage's index counts only real panels.
            this.ListPanels.RemoveAll(i => i == null);

            foreach (var p in this.ListPanels)
            {
                // Passing true includes inactive children, which matters because the panels are
                // hidden right after.
                foreach (var page in p.GetComponentsInChildren<ITutorialPanel>(true))
                {
                    if (page != null)
                    {
                        page.ActionOnClosePanel = this.NextTutorial;
                    }
                }

                p.SetActive(false);
            }

            this._currentPanel = -1;

            // With AutoHide the root stays inactive until ActiveTutorial is called; otherwise the
            // tutorial starts at once.
            if (this.AutoHide)
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                this.ActiveTutorial();
            }
        }

        private void OnDestroy()
        {
            if (this.AutoRegister)
            {
                Share<UI_TutorialPanelMgr>.shared.UnRegister(this);
            }

            // Running the cleanup here also restores Escape when the object is destroyed
            // mid-tutorial.
            this.OnTutorialEnd();
        }

        // 開始顯示教學
        public void ActiveTutorial()
        {
            this.gameObject.SetActive(true);
            // Advances from the index Awake left at -1, so the first call shows panel 0 and any
            // later call moves one panel on.
            this.NextTutorial();

            if (this.DisableEscapeButton)
            {
                // Runs on the shared CoroutineUtil with game lifetime rather than on this object,
                // whose root may be deactivated; OnTutorialEnd stops it through the kept handle.
                this.currentDisableEscape = Singleton<CoroutineUtil>.shared.StartCoroutine(this.CoDisableEscape(), EnumLifeTime.LIFETIME_GAME);
            }
        }

        private IEnumerator CoDisableEscape()
        {
            while (MapEditEscapeController.current == null)
            {
                yield return null;
            }

            MapEditEscapeController.current.DisableEscape = true;
            Debug.Log($"Escape button is disabled by {this.TutorialKey}");

            // Clearing the handle tells OnTutorialEnd that there is nothing left to stop.
            this.currentDisableEscape = null;
        }

        // 切換到下一個教學
        public void NextTutorial()
        {
            this.UpdatePage(this._currentPanel + 1);
        }

        public void UpdatePage(int pageCount)
        {
            this._currentPanel = pageCount;

            for (int i = 0; i < this.ListPanels.Count; i++)
            {
                this.ListPanels[i].SetActive(i == this._currentPanel);
            }

            if (pageCount >= this.ListPanels.Count)
            {
                this.EndTutorial();
            }    
        }

        // 切換到前一個教學
        public void PreviousTutorial()
        {
            this.UpdatePage(this._currentPanel - 1);
        }

        // 結束教學
        public void EndTutorial()
        {
            Share<UI_TutorialPanelMgr>.shared.SetTutorialFinish(this.TutorialKey);
            this.ActionOnTutorialEnd?.Invoke();

            this.OnTutorialEnd();
            // Destroy leads to OnDestroy, which runs OnTutorialEnd a second time; that run finds
            // no coroutine and only clears DisableEscape again.
            GameObject.Destroy(this.gameObject);
        }

        // 執行教學後的 clean up
        public void OnTutorialEnd()
        {
            if (this.currentDisableEscape != null)
            {
                Singleton<CoroutineUtil>.shared.StopCoroutine(this.currentDisableEscape);
                this.currentDisableEscape = null;
            }

            if (MapEditEscapeController.current != null)
            {
                MapEditEscapeController.current.DisableEscape = false;
            }
        }
    }
}
