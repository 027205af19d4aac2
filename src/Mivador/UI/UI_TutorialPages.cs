/*
 * Runs a carousel of tutorial pages in which one panel of ListPanels is active at a time. The
 * previous and next buttons and the page indicator follow the index, and stepping past the last
 * page calls ActionOnClosePanel. Awake shows the first page; when this sits inside a
 * UI_TutorialPanel's panels, that panel sets ActionOnClosePanel to its NextTutorial.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    // 頁面走馬燈式教學小面板，此腳本請放置於
    // Base GameObject 上

    public class UI_TutorialPages : MonoBehaviour, ITutorialPanel
    {
        public List<GameObject> ListPanels;                 // 要顯示的教學 Panel 們

        // 在 Inspector 介面內設定後，
        // 會在 Awake() 時自動設定好 ListPanels，
        // 此時將 ListPanels 設為空即可。

        public Transform PageContainer;                     // 要被顯示的物件，其子集下的物件全都會被加到 ListPanels 裡面
        public LORVIRA.UI.UI_PageIndicator PageIndicator;       // 非必須，指示這個教學頁面是現在是第幾頁用的   
        public Button BtnPrevious;                          // 非必須，切換到上一頁
        public Button BtnNext;                              // 非必須，切換到下一頁

        public Action ActionOnClosePanel { get; set; }

        private int _currentPanel = -1;                     // Current panel index

        private void Awake()
        {
            // Children of PageContainer replace any list set in the Inspector, in child order.
            if (this.PageContainer != null)
            {
                this.ListPanels.Clear();

                for (int i = 0; i < this.PageContainer.childCount; i++)
                {
                    this.ListPanels.Add(this.PageContainer.GetChild(i).gameObject);
                }
            }

            foreach (var p in this.ListPanels)
            {
                p.SetActive(false);
            }

            if (this.PageIndicator != null)
            {
                // Navigation controls appear only when there is more than one page.
                this.PageIndicator.gameObject.SetActive(this.ListPanels.Count > 1);
                this.PageIndicator.Init(this.ListPanels.Count);
            }

            if (this.BtnPrevious != null)
            {
                this.BtnPrevious.gameObject.SetActive(this.ListPanels.Count > 1);
            }

            if (this.BtnNext != null)
            {
                this.BtnNext.gameObject.SetActive(this.ListPanels.Count > 1);
            }

            this._currentPanel = -1;
            // Starting from -1, NextPage shows page 0; with no pages, index 0 already equals the
            // count and the panel closes at once.
            this.NextPage();
        }

        public void UpdatePage(int pageCount)
        {
            // Index -1 hides every panel without closing, but the previous button is not
            // interactable on page 0.
            this._currentPanel = pageCount;

            for (int i = 0; i < this.ListPanels.Count; i++)
            {
                this.ListPanels[i].SetActive(i == this._currentPanel);
            }

            if (this.BtnPrevious != null)
            {
                this.BtnPrevious.interactable = (pageCount > 0);
            }

            if (this.BtnNext != null)
            {
                this.BtnNext.interactable = (pageCount < this.ListPanels.Count - 1);
            }

            if (this.PageIndicator != null)
            {
                this.PageIndicator.SetIndex(pageCount);
            }

            // With 3 pages, NextPage on page 2 gives 3: all panels hide and the close action runs.
            if (pageCount >= this.ListPanels.Count)
            {
                this.ClosePanel();
            }
        }

        public void PreviousPage()
        {
            this.UpdatePage(this._currentPanel - 1);
        }

        public void NextPage()
        {
            this.UpdatePage(this._currentPanel + 1);
        }

        public void ClosePanel()
        {
            this.ActionOnClosePanel?.Invoke();
        }
    }
}
