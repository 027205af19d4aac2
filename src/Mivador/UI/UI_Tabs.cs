/*
 * A tab view made of a ToggleGroup whose toggles are each paired with a panel GameObject. Turning
 * a toggle on calls TogglePanel, which goes through every tab. For each tab it either activates or
 * deactivates the panel GameObject, or, when an IUITabItem is found among the panel's children,
 * calls OnTabActive or OnTabDeactive. OnEnable keeps only the first toggle that is on and shows
 * it, and OnDisable deactivates every tab. A level-load message sets a flag that changes how
 * OpenPanel behaves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Tabs : PanelBaseView
    {
        [System.Serializable]
        public class UI_TabsItem
        {
            public Toggle Tog;
            public GameObject PanelGo;
        }

        private bool _readyForBattle;

        public ToggleGroup TG;

        public List<UI_TabsItem> ListTabs = new List<UI_TabsItem>();

        void Awake()
        {
            if (TG == null)
            {
                TG = this.GetComponent<ToggleGroup>();
            }
            // Stops the user from switching every tab off, so one tab stays selected.
            TG.allowSwitchOff = false;

            if (ListTabs != null)
            {
                foreach (var t in ListTabs)
                {
                    if (t == null
                        || t.Tog == null
                        || t.PanelGo == null)
                    {
                        continue;
                    }

                    // Off events are ignored because the toggle turning on drives the change for
                    // every tab.
                    t.Tog.onValueChanged.AddListener((bool isOn) =>
                    {
                        if (isOn)
                        {
                            TogglePanel(t.Tog);
                        }
                    });
                }
            }

            MessageCenter.shared.Register(this, true);

            _readyForBattle = false;
        }

        protected override void OnDestroy ()
        {
            base.OnDestroy();
            MessageCenter.shared.UnRegister(this);
        }

        void OnEnable()
        {
            try
            {
                // With toggles on, off, on, the first panel is shown and the third toggle is
                // switched off.
                bool activeFound = false;
                foreach (var item in ListTabs)
                {
                    if (activeFound && (item.Tog.isOn == true))
                    {
                        item.Tog.isOn = false;
                    }
                    if (!activeFound && (item.Tog.isOn == true))
                    {
                        TogglePanel(item.Tog);
                        activeFound = true;
                    }
                }
            }
            catch { }
        }

        void OnDisable()
        {
            TogglePanel(null);
        }

        /// <summary>
        /// Returns -1 when no toggle is on, and the setter routes through ShowTabPanel.
        /// </summary>
        public int ActiveIndex
        {
            get
            {
                return ListTabs.FindIndex(e => e.Tog.isOn);
            }
            set
            {
                ShowTabPanel(value);
            }
        }

        /// <summary>
        /// 通过查找ListTab的索引号打开child节点
        /// </summary>
        public void ShowTabPanel(int index)
        {
            // An out-of-range index is ignored. Otherwise every toggle but the target is switched
            // off, and the target's on event runs TogglePanel.
            if (index >= 0 && index < ListTabs.Count)
            {     
                int i = 0;
                foreach (var e in ListTabs)
                {
                    e.Tog.isOn = (i++ == index);
                }
            }
        }

        /// <summary>
        /// 隐藏某个或者开启某个菜单栏
        /// </summary>
        public void ShowTab(int index, bool visible)
        {
            // Hides or shows only the tab's toggle, not its panel. A bad index is swallowed.
            try
            {
                ListTabs[index].Tog.gameObject.SetActive(visible);
            }
            catch { }
        }

        private void TogglePanel(Toggle tog)
        {

            foreach (UI_TabsItem item in ListTabs)
            {
                if (item == null
                    || item.Tog == null
                    || item.PanelGo == null)
                {
                    continue;
                }

                // When an IUITabItem is present, its GameObject's active state is left alone and
                // the item handles showing itself.
                var btci = item.PanelGo.GetComponentInChildren<IUITabItem>();
                if (btci == null)
                {
                    item.PanelGo.SetActive(item.Tog == tog);
                    continue;
                }

                if (item.Tog == tog)
                {
                    btci.OnTabActive();
                }
                else
                {
                    btci.OnTabDeactive();
                }
            }
        }

        /// <summary>
        /// Until the level-load message arrives, an already active panel is closed before being
        /// activated again. If hasLock is set, an input-lock message is sent with this GameObject's
        /// hash code.
        /// </summary>
        public override void OpenPanel(bool effect_world_canvas = true)
        {
            if (gameObject.activeSelf && !_readyForBattle)
            {
                ClosePanel();
            }
            if (this.hasLock)
            {
                MessageCenter.shared.SendMessage("WM_UI_LOCK_INPUT", gameObject.GetHashCode());
            }
            gameObject.SetActive(true);
        }

        /// <summary>
        /// After this, OpenPanel no longer closes an already active panel first.
        /// </summary>
        [OnMessage("WM_UI_LOAD_LEVEL")]
        public void ReadyForBattle(object w, object l)
        {
            Debug.Log("ready");
            _readyForBattle = true;
        }
    }
}
