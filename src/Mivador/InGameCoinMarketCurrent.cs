using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;
using LORVIRA.UI;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
namespace Mivador
{
    /// <summary>
    /// Scene panel that shows one market at a time for the selected unit and closes when the
    /// selection changes.
    /// </summary>
    public class InGameCoinMarketCurrent : CurrentBaseT<InGameCoinMarketCurrent>
    {
        public UI_InGameMarketController TargetMarket;
        public UI_ConfigTabToggle Toggle;
        public Button BtnCloseTab;
        private Troop _currentTroop;
        UI_ExitListener exitListener;

        private void Awake()
        {
            base.Awake();
            Share<MessageCenter>.shared.Register(this);
            if (TargetMarket == null)
            {
                TargetMarket = GetComponentInChildren<UI_InGameMarketController>(true);
            }
            if (Toggle == null)
            {
                Toggle = GetComponentInChildren<UI_ConfigTabToggle>(true);
            }
            if (BtnCloseTab != null)
            {
                BtnCloseTab.onClick.RemoveAllListeners();
                BtnCloseTab.onClick.AddListener(ExitUI);
                BtnCloseTab.gameObject.SetActive(false);
            };
            // ExitUI runs when the listener detects exit from the market rect. Update checks this
            // only while a market is open.
            exitListener = new UI_ExitListener(ExitUI);
        }

        private void Update()
        {
            if (TargetMarket && TargetMarket.Market != null)
            {
                exitListener.Detect(TargetMarket.Rect);
            }
        }


        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
            base.OnDestroy();
        }

        /// <summary>
        /// The unit and market are stored before bubbles are hidden and the battle state switches
        /// to Select, so handlers see the new market.
        /// </summary>
        public void InitMarket(Troop t, IInGameMarket market)
        {
            if (TargetMarket == null)
            {
                return;
            }
            _currentTroop = t;
            if (Toggle != null)
            {
                Toggle._ToggleVisualize(true);
            }
            TargetMarket.CurrentTroop = t;
            TargetMarket.Market = market;
            if (null != BtnCloseTab)
            {
                BtnCloseTab.gameObject.SetActive(true);
            }

            Share<MessageCenter>.shared.SendMessage("WM.UI.ToggleBubbles", false);
            CurrentBaseT<BattleFSMController>.current.SwitchState(BattleFSMController.BattleStateType.Select);
        }

        /// <summary>
        /// Any selection change away from the shown unit closes the panel, including when no unit
        /// was bound.
        /// </summary>
        [OnMessage("WM.TROOP.SELECTCHANGED")]
        public void OnMsgHideMarket(object w, object l)
        {
            if (_currentTroop == null || (!_currentTroop.Equals(w)))
            {
                HideMarket();
            }
        }
        [OnMessage("WM.MARKET.CLOSEGLOBAL")]
        public void OnMsgCloseGlobal(object w, object a)
        {
            if (TargetMarket && TargetMarket.Market != null && !TargetMarket.Market.RequireTroopSelectd)
            {
                HideMarket();
            }
        }

        [OnMessage("WM.MARKET.REFRESH.GOODS")]
        public void OnMsgRefreshMarket(object w, object l)
        {
            var market = w as IInGameMarket;
            if (market == null)
            {
                return;
            }
            if (TargetMarket == null)
            {
                return;
            }
            if (TargetMarket.Market == null)
            {
                return;
            }
            // Reopening with the same unit and market rebuilds the goods view after the stock
            // changed.
            if (market == TargetMarket.Market)
            {
                InitMarket(TargetMarket.CurrentTroop, TargetMarket.Market);
            }
        }
        public void OnSelectedTroopLeft(Troop troop)
        {
            if (_currentTroop != null && _currentTroop == troop)
            {
                HideMarket();
            }
        }
        /// <summary>
        /// Deselects the bound unit first, then hides the panel. Hiding clears _currentTroop, so
        /// this order matters.
        /// </summary>
        public void ExitUI()
        {
            if (_currentTroop != null)
            {
                Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(_currentTroop, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
            }
            HideMarket();
        }

        public void HideMarket()
        {
            if (Toggle != null)
            {
                // An already hidden panel returns early, so repeated calls do not resend the
                // bubbles message.
                if (!Toggle.show)
                {
                    return;
                }
                Toggle._ToggleVisualize(false);
            }
            if (TargetMarket != null)
            {
                TargetMarket.Market = null;
                TargetMarket.CurrentTroop = null;
            }
            if (null != BtnCloseTab)
            {
                BtnCloseTab.gameObject.SetActive(false);
            }
            _currentTroop = null;
            Share<MessageCenter>.shared.SendMessage("WM.UI.ToggleBubbles", true);
            // Clears UI focus so a button does not stay selected after closing.
            EventSystem.current.SetSelectedGameObject(null);
        }
    }
}
