/*
 * Shows a bubble of buttons over an object, built from inspector entries, once the game has
 * started. It removes them when the component is disabled or when the parent troop unit is not on
 * the local player's team. The started state is read from the game service manager on first use,
 * then tracked through the start and reset messages, which enable and disable the component.
 * OnEnable turns each entry into a bubble item and passes the list to the bubble view; OnDisable
 * passes an empty list. Start subscribes to the unit's group changes to re-check the team.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador.UI;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Mivador
{
    public class OnEnableAddButtonBubble : MonoBehaviour
    {
        [System.Serializable]
        public class ButtonBubbleItem
        {
            public string Title;
            public Sprite Icon;
            public UnityEngine.UI.Button.ButtonClickedEvent ActionOnButtonClick;
        }
        public GameObject PrefabBubble;
        public List<ButtonBubbleItem> ListButtons;

        private List<ButtonBubbleView.ButtonItem> _biCache;
        private bool m_gameStart;
        private bool _init;
        private Unit.TroopUnit _unit;
        private Action<int, int> _onUnitGroupIdChanged;
        /// <summary>
        /// The _init guard makes the second call, from OnEnable after Awake, a no-op.
        /// </summary>
        private void Init()
        {
            if (_init) return;
            // A missing game service manager counts as not started.
            m_gameStart = CurrentBaseT<GameServiceMgr>.current ? CurrentBaseT<GameServiceMgr>.current.GameStartStatus : false;
            _init = true;
        }
        void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
            Init();
        }

        IEnumerator Start()
        {
            var market = GetComponentInParent<InGameCoinMarketInstance>();
            // Neutral markets and objects without a parent unit get no team check, so their
            // buttons stay.
            if (market && market.Market.Neutral) yield break;
            var unit = GetComponentInParent<Unit.TroopUnit>();
            if (!unit) yield break;
            // Re-checks the team whenever the unit changes group, until OnDestroy takes the
            // handler off.
            _unit = unit;
            _onUnitGroupIdChanged = (_, groupId) => OnGroupIdChanged(groupId);
            unit.OnGroupIdChanged += _onUnitGroupIdChanged;
            yield return null; 
            // The first team check runs one frame after subscribing, using the unit's current
            // group.
            OnGroupIdChanged(unit.UnitGroupID);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
            if (_unit) _unit.OnGroupIdChanged -= _onUnitGroupIdChanged;
        }

        private void OnGroupIdChanged(int groupId)
        {
            // A unit on the same team as the local player keeps its buttons.
            if (TroopTeamMgr.InSameTeam(groupId, Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID))
            {
                return;
            }
            
            // Destroy removes only this component, at the end of the frame, so the lines below
            // still run. They empty both lists and push the empty list to the view, taking the
            // buttons off.
            Destroy(this);
            _biCache?.Clear();
            ListButtons.Clear();
            
            RefreshView();
        }
        [OnMessage("WM.GAME.START")]
        private void OnMsgGameStart(object w, object l)
        {
            m_gameStart = true;
            // Enabling runs OnEnable, which now sees m_gameStart true and builds the buttons.
            if (!this.enabled) 
            {
                this.enabled = true;
                Debug.Log("Msg received, button enabled.");
            }
        }
        [OnMessage("WM.GAME.RESETSCENE")]
        private void OnMsgGameReset(object w, object l)
        {
            m_gameStart = false;
            // Disabling runs OnDisable, which empties the bubble.
            if (this.enabled) 
            {
                this.enabled = false;
            }
        }
        private void RefreshView()
        {
            // Without a bubble manager or view, nothing is updated.
            ButtonBubbleView bv = null;
            if (CurrentBaseT<DialogBubbleMgr>.current != null)
            {
                bv = CurrentBaseT<DialogBubbleMgr>.current.GetView<ButtonBubbleView>(gameObject, PrefabBubble);
            }
            if (bv)
            {
                bv.UpdateButtons(_biCache);
            }
        }
        private void OnEnable()
        {
            Init();
            // Before the game starts the component switches itself off and stays off until the
            // start message enables it.
            if (!m_gameStart) 
            {
                enabled = false;
                return;
            }
            _biCache ??= new List<ButtonBubbleView.ButtonItem>();
            _biCache.Clear();

            // Keys combine the object name and index, for example object "Gate", entry 1 gives
            // "Gate_BUTTON_1". item is declared inside the loop, so each click lambda invokes its
            // own entry's event.
            for (int i = 0; i < ListButtons.Count; i++)
            {
                var item = ListButtons[i];
                var b = new ButtonBubbleView.ButtonItem()
                {
                    ItemKey = gameObject.name + "_BUTTON_" + i, 
                    ItemTitle = item.Title,
                    SprButtonIcon = item.Icon,
                    ActOnButtonClick = () => item.ActionOnButtonClick?.Invoke() 
                };
                _biCache.Add(b);
            }

            RefreshView();
        }

        private void OnDisable()
        {
            // A new empty cache makes the view receive no buttons.
            _biCache = new List<ButtonBubbleView.ButtonItem>();

            RefreshView();
        }
    }
}
