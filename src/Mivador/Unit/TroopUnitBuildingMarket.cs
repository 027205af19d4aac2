/*
 * A market building that keeps one selection button per nearby local troop and shows the buttons
 * in a bubble, updating on each detection pass. UpdateOptions filters troops by team when
 * filterGroup is on, disposes the buttons of troops that left, and adds buttons for new local
 * troops, then rebuilds the bubble view. Clicking a button selects its troop and opens the market
 * for it, and disposing a button calls the current market's handler for the troop leaving. While
 * enabled it is registered with MessageCenter and answers the game-start message with its goods
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using Mivador.UI;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitBuildingMarket : TroopUnitBuildingDetectNearby
    {
        public GameObject MarketSelectionBubble;

        [Space(10f)]
        public InGameCoinMarket ThisMarket;

        private List<Troop> _listCache;

        private Dictionary<Troop, ButtonBubbleView.ButtonItem> _MarketButtons;

        private bool filterGroup;

        protected override void OnAwake()
        {
            // Created before base.OnAwake, which starts the detection coroutine. Init is set right
            // after so that coroutine can get past its wait.
            _MarketButtons = new Dictionary<Troop, ButtonBubbleView.ButtonItem>();
            base.OnAwake();
            Init = true;
            OnGroupIdChanged += delegate(int oldId, int newId)
            {
                // filterGroup is set only when the group ID changes, so until then every troop
                // passes the team filter.
                filterGroup = !ThisMarket.Neutral;
            };
            TroopUnitDetectTargetsBase componentInChildren = GetComponentInChildren<TroopUnitDetectTargetsBase>();
            if ((bool)componentInChildren)
            {
                // Detection scope follows neutrality: Enemy when the market is not neutral, All
                // when it is neutral.
                componentInChildren.DetectionType = ((!ThisMarket.Neutral) ? DetectionType.Enemy : DetectionType.All);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            Share<MessageCenter>.shared.Register(this);
        }

        [OnMessage("WM.GAME.START")]
        protected void OnGameStart(object w, object l)
        {
            Share<MessageCenter>.shared.SendMessage("WM_UI_MATCH_RESULT_UPDATE_MARKET_LIST", ThisMarket?.GoodsList);
        }

        protected void OnDisable()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Buttons are disposed before the dictionary is cleared so each button's OnDisposed
            // handlers still run.
            foreach (var value in _MarketButtons.Values)
            {
                value.Dispose();
            }

            ThisMarket.Clear();
            _MarketButtons.Clear();
        }

        public override void UpdateOptions(List<Troop> troopList)
        {
            // This query is lazy, so each enumeration below evaluates it again against the current
            // troop list.
            IEnumerable<Troop> enumerable = troopList.Where((Troop m) => !filterGroup || TroopTeamMgr.InSameTeam(m.GroupID, GroupID));
            if (_listCache == null)
            {
                _listCache = new List<Troop>();
            }

            _listCache.Clear();
            // Keys are collected first and removed afterwards, because the dictionary cannot
            // change while its keys are being enumerated.
            foreach (Troop key in _MarketButtons.Keys)
            {
                if (!enumerable.Contains(key))
                {
                    _listCache.Add(key);
                }
            }

            foreach (Troop item in _listCache)
            {
                if (_MarketButtons.TryGetValue(item, out var value))
                {
                    value.Dispose();
                }

                _MarketButtons.Remove(item);
            }

            foreach (Troop t in enumerable)
            {
                // Only troops local to this client get a button, and a troop that already has one
                // keeps it.
                if (!Singleton<TroopMgr>.shared.IsLocalTroop(t) || _MarketButtons.ContainsKey(t))
                {
                    continue;
                }

                // The market is captured when the button is made, and a click does nothing if that
                // market object is gone by then.
                InGameCoinMarketCurrent market = CurrentBaseT<InGameCoinMarketCurrent>.current;
                ButtonBubbleView.ButtonItem buttonItem = new ButtonBubbleView.ButtonItem
                {
                    ItemKey = t.GetInstanceID().ToString(),
                    ItemTitle = t.Data.CustomizedPortrait.CharacterName + " 商店",
                    SprButtonIcon = MivadorTextureUtility.SpriteFromTexture2D(t.Data.CustomizedPortrait.TAvatar_Clear),
                    ActOnButtonClick = delegate
                    {
                        if ((bool)market)
                        {
                            t.Selected = true;
                            Singleton<TroopMgr>.shared.TroopSelected = t;
                            Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", t);
                            market.InitMarket(t, ThisMarket);
                        }
                    },
                    SelectedTroop = t
                };
                if ((bool)market)
                {
                    buttonItem.OnDisposed += market.OnSelectedTroopLeft;
                }

                _MarketButtons.Add(t, buttonItem);
            }

            RefreshView();
        }

        private void RefreshView()
        {
            // The full button list is pushed to the view on every pass, even when nothing changed.
            ButtonBubbleView view = CurrentBaseT<DialogBubbleMgr>.current.GetView<ButtonBubbleView>(this, MarketSelectionBubble);
            List<ButtonBubbleView.ButtonItem> buttonList = new List<ButtonBubbleView.ButtonItem>(_MarketButtons.Values);
            view.UpdateButtons(buttonList);
        }
    }
}
