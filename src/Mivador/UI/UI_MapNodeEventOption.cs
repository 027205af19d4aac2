/*
 * Shows a panel of choice buttons for a map node event and reports the chosen index back to the
 * handler that asked for it. A WM.NODEMAP.SET.OPTIONS message carries the option labels and the
 * handler. It switches MapNodeMgr to the Event status, fills a growing pool of option items and
 * opens the panel. A choice made by button, by the Space key or by the round-start cancel resets
 * the status to Idle, hides the panel and forwards the index to the handler. The handler is then
 * dropped, so a later choice is not delivered to it again.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapNodeEventOption : UI_MapNodeFloatPanelBase, INodeEventOption
    {
        public GameObject GOPanelRoot;
        public GameObject OptionContainer;
        /// <summary>
        /// 用于和主程序之间的二级后台
        /// </summary>
        public IMapNodeEventHandler Handler;

        public GameObject PrefabOptionTemplate;

        public List<UI_MapNodeEventOptionItem> ListOptions;

        #region Unity_Functions
        /// <summary>
        /// The panel starts hidden so that it only appears after an options message; registering
        /// here is what routes the message handlers below.
        /// </summary>
        private void Awake()
        {
            base.Awake();
            if (GOPanelRoot == null)
            {
                GOPanelRoot = gameObject;
            }
            if (OptionContainer == null)
            {
                OptionContainer = gameObject;
            }
            Share<MessageCenter>.shared.Register(this);
            GOPanelRoot.SetActive(false);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        private void Update()
        {
            base.Update();
            if (Input.GetKeyDown(KeyCode.Space) && GOPanelRoot.activeSelf)
            {
                // Space picks the first option while the panel is shown.
                OnSelectOption(0);
            }
        }
        #endregion

        /// <summary>
        /// Handler is cleared after the callback. A second call before the next options message
        /// still hides the panel and resets the status, but notifies nobody.
        /// </summary>
        public void OnSelectOption(int val)
        {
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Idle;
            GOPanelRoot.SetActive(false);
            if (Handler != null)
            {
                Handler.OnNodeEventSelect(val);
            }
            Handler = null;
        }

        [OnMessage("WM.NODEMAP.SET.OPTIONS")]
        public void OnSetOption(object w, object l)
        {
            if (PrefabOptionTemplate == null)
            {
                return;
            }
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Event;

            if (ListOptions == null)
            {
                ListOptions = new List<UI_MapNodeEventOptionItem>();
            }

            List<string> ListOpStr = w as List<string>;
            Handler = l as IMapNodeEventHandler;
            if (ListOpStr != null)
            {
                if (ListOpStr.Count > 0)
                {
                    while (ListOptions.Count < ListOpStr.Count)
                    {
                        GameObject instance = Instantiate(PrefabOptionTemplate, OptionContainer.transform);
                        UI_MapNodeEventOptionItem comp = instance.GetComponentInChildren<UI_MapNodeEventOptionItem>();
                        if (comp != null)
                        {
                            ListOptions.Add(comp);
                        }
                    }
                }
                for (int i = 0; i < ListOptions.Count; i++)
                {
                    UI_MapNodeEventOptionItem item = ListOptions[i];
                    item.gameObject.SetActive(i < ListOpStr.Count);
                    if (i < ListOpStr.Count)
                    {
                        item.Init(this, i, ListOpStr[i]);
                    }
                }
            }

            GOPanelRoot.SetActive(true);
            // Positions the floating panel at the handler's event position through the base class
            // field targetPos.
            targetPos = Handler.EventPos;
        }

        /// <summary>
        /// 回合开始的时候，自动触发这个，取消
        /// </summary>
        [OnMessage("WM.NODEMAP.ROUND.START")]
        public void OnCancelOption(object w, object l)
        {
            OnSelectOption(-1);
        }
    }
}
