/*
 * Shows a banner that announces either a team's turn or a new day, and runs a callback once the
 * banner has fully gone. ShowTeamBanner and ShowRoundBanner fill in the content and start
 * CoShowPanel, which waits until MapNodeMgr is Idle, stores the callback and opens the panel.
 * Opening sets the status to Event, plays the open animation and then starts a ShowTime countdown.
 * Update closes the banner when that countdown ends or any key is pressed. CoClosePanel then plays
 * the close animation, hides the root, restores Idle and invokes the stored callback. The Event
 * status held while the banner is shown keeps any second show request waiting.
 */
using Mivador.Campaign;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_NodeMapRoundUpdateBanner : CurrentBaseT<UI_NodeMapRoundUpdateBanner>
    {
        public Animator BannerController;
        public GameObject GOBannerRoot;
        public GameObject GOTeamRoot;
        public GameObject GONewRoundRoot;
        public Text TxtTeamName;
        public Image ImgTeamIcon;
        public Text TxtRoundCount;

        #region Unity_Functions
        [Space(10)]
        public float ExitTime = 1f;
        public float ShowTime = 0.5f;
        /// <summary>
        /// _PanelClosed is true while no banner is showing; Update does nothing while the panel is
        /// closed, opening or closing.
        /// </summary>
        bool _PanelClosed = true;
        bool _PanelClosing = false;
        bool _PanelOpening = false;
        bool roundPanel = false;
        float _timerOpen = 0f;
        float _timerClose = 0f;
        float _timerShow = 0f;
        private void Update()
        {
            if (_PanelClosing || _PanelOpening || _PanelClosed) return;
            _timerShow -= Time.unscaledDeltaTime;
            if(_timerShow < 0 || Input.anyKeyDown)
            {
                CloseBanner();
            }
        }
        #endregion
        System.Action ActionOnBannerClosed;
        Coroutine CoAnimation;
        /// <summary>
        /// Each animation phase ends either when OnPanelOpened or OnPanelClosed is called, or after
        /// ExitTime seconds of unscaled time, whichever comes first. The ShowTime countdown only
        /// starts once the open phase has ended.
        /// </summary>
        public IEnumerator CoOpenPanel()
        {
            while (MapNodeMgr.CurrentStatus != EnumCampaignStatus.Idle)
            {
                yield return null;
            }
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Event;

            GOBannerRoot.SetActive(true);
            _timerShow = float.MaxValue;
            if (!roundPanel)
            {
                BannerController.Play("OpenPanel");
            }else
            {
                BannerController.Play("OpenPanel_Round");
            }
            _PanelOpening = true;
            _timerOpen = ExitTime;
            while (_PanelOpening && _timerOpen > 0)
            {
                _timerOpen -= Time.unscaledDeltaTime; yield return null;
            }
            _PanelOpening = false;
            _timerShow = ShowTime;
            Debug.Log("Round Panel opened.");
            CoAnimation = null;
        }
        /// <summary>
        /// The callback is cleared before it is invoked, and Idle is restored first. This lets a
        /// callback that shows another banner proceed and store its own callback without it being
        /// wiped.
        /// </summary>
        public IEnumerator CoClosePanel()
        {
            if (!roundPanel)
            {
                BannerController.Play("ClosePanel");
            }
            else
            {
                BannerController.Play("ClosePanel_Round");
            }
            _PanelClosing = true;
            _timerClose = ExitTime;
            while (_PanelClosing && _timerClose > 0)
            {
                _timerClose -= Time.unscaledDeltaTime; yield return null;
            }
            _PanelClosing = false;
            Debug.Log("Round Panel closed.");
            GOBannerRoot.SetActive(false);
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Idle;
            CoAnimation = null;
            System.Action action = ActionOnBannerClosed;
            ActionOnBannerClosed = null;
            action?.Invoke();
        }
        /// <summary>
        /// Ends the open wait before ExitTime has elapsed; OnPanelClosed does the same for the
        /// close wait.
        /// </summary>
        public void OnPanelOpened()
        {
            _PanelOpening = false;
        }
        public void OnPanelClosed()
        {
            _PanelClosing = false;
        }

        #region ShowPanel
        /// <summary>
        /// Action确保Banner完全退出后会自动调用
        /// </summary>
        /// <param name="item"></param>
        /// <param name="actionOnBannerClosed"></param>
        public void ShowTeamBanner(MapNodeTeamInfoItem item, System.Action actionOnBannerClosed)
        {
            GOTeamRoot.SetActive(true);
            GONewRoundRoot.SetActive(false);
            roundPanel = false;
            if (TxtTeamName != null)
            {
                if(item != null)
                {
                    TxtTeamName.text = item.TeamName;

                }else
                {
                    TxtTeamName.text = "";
                }
            }
            if(ImgTeamIcon != null && item != null)
            {
                ImgTeamIcon.sprite = item.TexTeamIcon.Spr;
            }

            // A second Show while one is running waits until the campaign is Idle before taking
            // its callback and opening.
            StartCoroutine(CoShowPanel(actionOnBannerClosed));
        }
        /// <summary>
        /// Waiting for Idle here makes banners queue behind anything else that holds the Event
        /// status, such as the node event option panel.
        /// </summary>
        private IEnumerator CoShowPanel(System.Action actionOnBannerClosed)
        {
            while (MapNodeMgr.CurrentStatus != EnumCampaignStatus.Idle)
            {
                yield return null;
            }
            ActionOnBannerClosed = actionOnBannerClosed;
            _PanelClosed = false;
            CoAnimation = StartCoroutine(CoOpenPanel());
        }
        /// <summary>
        /// Writes the round number into the fixed day caption and reuses the same show path as the
        /// team banner.
        /// </summary>
        public void ShowRoundBanner(int currentRound, System.Action actionOnBannerClosed)
        {
            GOTeamRoot.SetActive(false);
            GONewRoundRoot.SetActive(true);
            roundPanel = true;

            if (TxtRoundCount != null)
            {
                TxtRoundCount.text = "第 " + currentRound.ToString() + " 天";
            }

            StartCoroutine(CoShowPanel(actionOnBannerClosed));
        }
        #endregion

        /// <summary>
        /// Ignored while an open or close coroutine is still referenced in CoAnimation, so repeated
        /// calls start only one close.
        /// </summary>
        public void CloseBanner()
        {
            if (CoAnimation != null) return;
            _PanelClosed = true;
            CoAnimation = StartCoroutine(CoClosePanel());
        }
    }
}
