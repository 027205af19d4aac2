/*
 * Shows an end-of-game sequence of configured statistic pages when a game result message arrives,
 * then reveals the main menu button. The message handler starts CoShowStatistic. That coroutine
 * waits one frame, shows the root panel and fills the title, image and text for each page in
 * ListStatisticEvent, waiting between pages until NextScene is called.
 */
using Mivador.Campaign;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_NodeMap_StatisticController : MonoBehaviour
    {
        public GameObject RootPanel;
        public Button BtnMainMenu;
        public Button BtnNextScene;
        [System.Serializable]
        public class StatisticEventItem
        {
            public string StrTitle;
            public Sprite SprImg;
            [TextArea]
            public string StrContent;
        }
        public List<StatisticEventItem> ListStatisticEvent;

        public Text TxtTitle;
        public Image ImgContent;
        public Text TxtContent;

        public Coroutine CoStatistic;

        /// <summary>
        /// Set by NextScene and cleared by the coroutine after each page.
        /// </summary>
        bool nextScene = false;

        #region Unity_Functions
        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        #endregion

        /// <summary>
        /// Message router
        /// </summary>
        /// <param name="w"></param>
        /// <param name="l"></param>
        [OnMessage("WM.NODEMAP.GAME.RESULT")]
        public void OnMsgGameResult(object w, object l)
        {
            // w must be a boxed bool; any other type throws at this cast.
            var isWin = (bool)w;
            CoStatistic = StartCoroutine(CoShowStatistic(isWin));
        }

        public void NextScene()
        {
            nextScene = true;
        }

        /// <summary>
        /// Coroutine all custom statistic event
        /// </summary>
        /// <param name="isWin"></param>
        /// <returns></returns>
        public IEnumerator CoShowStatistic(bool isWin)
        {
            yield return null;
            RootPanel.SetActive(true);
            for (int i = 0; i < ListStatisticEvent.Count; i++)
            { 
                var evt = ListStatisticEvent[i];
                if (TxtTitle != null)
                {
                    TxtTitle.text = evt.StrTitle;
                }
                if (ImgContent != null)
                {
                    ImgContent.sprite = evt.SprImg;
                }
                if (TxtContent != null)
                {
                    TxtContent.text = evt.StrContent;
                }
                // The last page does not wait, so the menu button appears as soon as that page is
                // shown. For example, with 3 pages, pages 0 and 1 each wait for NextScene. A
                // NextScene call made before a page appears already counts for that page. With an
                // empty list, the panel and button appear at once.
                while (!nextScene && i < ListStatisticEvent.Count - 1)
                { 
                    yield return null; 
                }
                nextScene = false;
            }
            if(BtnMainMenu != null)
            {
                BtnMainMenu.gameObject.SetActive(true);
            }
            CoStatistic = null;
        }
    }
}
