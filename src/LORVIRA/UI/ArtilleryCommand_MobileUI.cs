/*
 * Shows a mobile exit-button panel only while an ArtilleryCommandUI is in command mode, and sends
 * the button's click to that UI's Exit. It registers with the shared MessageCenter in Awake and
 * starts hidden. The show message sets both the current UI and the panel's visibility; game-end
 * and scene-reset messages clear the reference and hide the panel.
 */
using Mivador;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
    public class ArtilleryCommand_MobileUI : MonoBehaviour
    {
        [SerializeField]
        private Button exit;

        private ArtilleryCommandUI curUI;

        private void Awake()
        {
            // curUI is read when the click happens, so the click acts on whichever UI the latest
            // show message stored; with none stored it does nothing.
            exit.onClick.AddListener(() => {
                if (curUI)
                    curUI.Exit();
            });
            Mivador.Share<MessageCenter>.shared.Register(this, true);
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            Mivador.Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM_Artillery_Command_Show")]
        private void OnToggleCommandMode(object w, object l)
        {
            // Both payloads must have the expected types or the message is ignored; a false flag
            // clears curUI and hides the panel.
            if (w is ArtilleryCommandUI ui && l is bool isCommand) {
                curUI = isCommand ? ui : null;
                gameObject.SetActive(isCommand);
            }
        }

        [OnMessage("WM.GAME.END")]
        private void OnGameEnd(object w, object a)
        {
            curUI = null;
            gameObject.SetActive(false);
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        private void OnResetScene(object w, object a)
        {
            curUI = null;
            gameObject.SetActive(false);
        }
    }
}
