/*
 * Mirrors the node-map selector mode in two toggle buttons and a label, and forwards select and
 * deselect clicks to the current MapNodeSelector.
 */
using Mivador.Campaign;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {
    public class UI_SelectorModeChange : MonoBehaviour {

        public Button BtnMoveMode;

        public Button BtnViewMode;

        public Text TxtCurrentMode;

        void Awake() {
            Share<MessageCenter>.shared.Register(this);
        }
        void OnDestroy() {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM.NODEMAP.SELECTOR.MODE.CHANGE")]
        public void OnMsgModeSwitch(object w, object l) {
            // Only Move and View change the UI: the button for the active mode is hidden and the
            // other is shown. Any other value, or a non-string w, is ignored.
            var mode = w as string;
            if(mode == "Move") {
                BtnMoveMode.gameObject.SetActive(false);
                BtnViewMode.gameObject.SetActive(true);
                if(null != TxtCurrentMode) {
                    TxtCurrentMode.text = "Current Mode : " + mode;
                }
            }
            if(mode == "View") {
                BtnMoveMode.gameObject.SetActive(true);
                BtnViewMode.gameObject.SetActive(false);
                if(null != TxtCurrentMode) {
                    TxtCurrentMode.text = "Current Mode : " + mode;
                }
            }
        }

        /// <summary>
        /// Needs a current MapNodeSelector at click time; both click handlers depend on it.
        /// </summary>
        public void OnClickSelectChess() {
            CurrentBaseT<MapNodeSelector>.current.SelectChess();
        }

        public void OnClickDeselectChess() {
            CurrentBaseT<MapNodeSelector>.current.UnselectChess();
        }
    }
}
