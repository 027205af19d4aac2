/*
 * Opens or closes one panel on the WM_UI_TOGGLE_PANEL message when its string key, passed as l,
 * equals PanelMsgKey. w is read as a bool that chooses open or close.
 */
using UnityEngine;

namespace Mivador.UI
{
    public class UI_OnMsgTogglePanel : MonoBehaviour
    {
        public PanelBaseView GOPanel;
        public string PanelMsgKey;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);

            if (null == GOPanel)
                GOPanel = GetComponentInChildren<PanelBaseView>();
        }
        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);

        }

        [OnMessage("WM_UI_TOGGLE_PANEL")] public void OnMsgTogglePanel(object w = null, object l = null)
        {
            if (null == GOPanel) return;

            string key = (string)l;

            if (!string.IsNullOrEmpty(key))
            {
                if (key != PanelMsgKey) return;
                if ((bool)w)
                {
                    // OpenPanel toggles, so an open request for a panel that is already active
                    // closes it.
                    GOPanel.OpenPanel();
                }
                else
                {
                    GOPanel.ClosePanel();
                }
            }
        }

    }
}
