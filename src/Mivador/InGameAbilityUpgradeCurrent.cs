/*
 * Opens and closes an in-game skill-point market panel for the selected troop. Awake creates one
 * InGameSkillPointMarket, registers for messages and fills in missing child references. InitMarket
 * binds the selected troop and that market to the market controller and shows the toggle, close
 * button and background, while HideMarket unbinds and hides them all. Selecting a different troop
 * hides the panel. Each frame, Update refreshes the budget when the troop's skill points change
 * and, while a market is bound, passes the market rect to the exit listener, which was built
 * around CloseMarket.
 */
using Mivador.Unit;
using Mivador.UI;
using LORVIRA.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class InGameAbilityUpgradeCurrent : CurrentBaseT<InGameAbilityUpgradeCurrent>
    {
        public UI_InGameMarketController TargetMarket;
        public UI_ConfigTabToggle Toggle;
        public Button BtnCloseTab;

        private Troop _currentTroop = null;
        [HideInInspector]
        public InGameSkillPointMarket CurrentMarket;
        /// <summary>
        /// This holds the bound troop's last seen skill points. Update compares against it, so
        /// UpdateBudget runs only when the value changes.
        /// </summary>
        private int _cacheBudget = 0;
        private LORVIRA.UI.UI_ExitListener exitListener;

        private Image background;

        void Awake()
        {
            base.Awake();
            CurrentMarket = new InGameSkillPointMarket();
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
                BtnCloseTab.onClick.AddListener(() => { CloseMarket(); });
                BtnCloseTab.gameObject.SetActive(false);
            }
            exitListener = new LORVIRA.UI.UI_ExitListener(CloseMarket);

            background = GetComponent<Image>();
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
            base.OnDestroy();
        }

        public void InitMarket()
        {
            if (TargetMarket == null)
            {
                return;
            }
            // This assumes a troop is selected, because TroopSkillPoint is read from it on the
            // next line.
            _currentTroop = TroopMgr.shared.TroopSelected;
            _cacheBudget = _currentTroop.TroopSkillPoint;
            if (Toggle != null)
            {
                Toggle._ToggleVisualize(true);
            }
            TargetMarket.CurrentTroop = _currentTroop;
            TargetMarket.Market = CurrentMarket;
            if (BtnCloseTab != null)
            {
                BtnCloseTab.gameObject.SetActive(true);
            }
            background.enabled = true;
        }

        [OnMessage("WM.TROOP.SELECTCHANGED")]
        public void OnMsgHideMarket(object w, object l)
        {
            // w carries the newly selected troop. Reselecting the bound troop keeps the market
            // open, while another troop or a null selection hides it.
            if (_currentTroop != (w as Troop))
            {
                HideMarket();
            }
        }

        private void CloseMarket()
        {
            HideMarket();
        }

        public void HideMarket()
        {
            if (Toggle != null)
            {
                Toggle._ToggleVisualize(false);
            }
            if (TargetMarket != null)
            {
                TargetMarket.Market = null;
                TargetMarket.CurrentTroop = null;
            }
            if (BtnCloseTab != null)
            {
                BtnCloseTab.gameObject.SetActive(false);
            }
            // Clearing the troop stops Update from polling the budget.
            _currentTroop = null;
            background.enabled = false;
        }

        // Update is called once per frame
        void Update()
        {
            // For example, with a cache of 5, spending a point drops the troop to 4, so the cache
            // becomes 4 and UpdateBudget runs once.
            if (_currentTroop != null && _currentTroop.TroopSkillPoint != _cacheBudget)
            {
                _cacheBudget = _currentTroop.TroopSkillPoint;
                TargetMarket.UpdateBudget();
            }

            // Market is non-null only between InitMarket and HideMarket, so exit detection runs
            // only while the panel is open.
            if (TargetMarket && TargetMarket.Market != null)
            {
                exitListener.Detect(TargetMarket.Rect);
            }
        }
    }
}
