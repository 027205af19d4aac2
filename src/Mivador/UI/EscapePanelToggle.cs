/*
 * Opening the panel makes it active, adds an audio low-pass keyed by this class's name, and
 * registers OnPanelClose with the escape controller under "PANEL_OPEN_" plus PanelKey. Closing
 * undoes all three. PanelConfirmCancel is notified only on open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class EscapePanelToggle : MonoBehaviour
    {
        public GameObject TargetPanel;
        public UI_Panel_ConfirmCancel PanelConfirmCancel;
        public string PanelKey;
            
        public void OnPanelOpen()
        {
            if (TargetPanel != null)
            {
                TargetPanel.SetActive(true);
                // The low-pass key is the runtime type name, so every instance of this class
                // shares one key.
                AudioMgr.AddLowPass(GetType().Name);
                MapEditEscapeController.current?.RegisterAction(OnPanelClose, "PANEL_OPEN_" + PanelKey);
            }
            if (PanelConfirmCancel != null)
            {
                PanelConfirmCancel.OnOpenPanel();
            }
        }

        public void OnPanelClose()
        {
            if (TargetPanel != null)
            {
                TargetPanel.SetActive(false);
                AudioMgr.RemoveLowPass(GetType().Name);
                MapEditEscapeController.current?.UnregisterAction("PANEL_OPEN_" + PanelKey);
            }
        }
        /// <summary>
        /// The low-pass is also removed on destroy, so destroying an open panel does not leave the
        /// filter applied.
        /// </summary>
        private void OnDestroy()
        {
            AudioMgr.RemoveLowPass(GetType().Name);
        }
    }
}
