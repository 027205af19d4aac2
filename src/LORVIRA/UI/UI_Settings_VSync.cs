/*
 * Binds the VSync setting to a localized option selector and to an optional child Toggle. Option 0
 * means VSync on and option 1 means off, so optionKeys is ordered on, then off. Configure
 * relocalizes the labels at Start and whenever a language-change message arrives. Both the
 * selector path through Index and the toggle path write GameSettings and save it at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Mivador;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    public class UI_Settings_VSync : MonoBehaviour
    {
        [SerializeField]
        private string[] optionKeys;
        public int Index
        {
            get
            {
                return GameSettings.VSync ? 0 : 1;
            }

            set
            {
                ToggleVSync(value == 0);
            }
        }

        IEnumerator Start()
        {
            Share<MessageCenter>.shared.Register("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS",
                Configure);
            Configure(null, null);

            var toggle = GetComponentInChildren<Toggle>();
            if (!toggle)
                yield break;

            // Waiting a frame before syncing isOn, with the listener attached only after, keeps
            // the initial sync from writing the setting back.
            yield return null;
            toggle.isOn = GameSettings.VSync;
            toggle.onValueChanged.AddListener(ToggleVSync);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS",
                Configure);
        }

        private void Configure(object w, object a)
        {
            var sel = GetComponent<UI_Settings_Selection>();
            if (sel) {
                var sfx = LocalizeUtil.Suffix;
                var opts = optionKeys.Select(m => LocalizeUtil.GetLocalized("UI_Element",
                    sfx, "keyText", m));
                // Index reflects the saved setting, so after a language switch the selector keeps
                // its current choice.
                sel.Configure(Index, opts);
            }
        }

        void ToggleVSync(bool isOn)
        {
            GameSettings.VSync = isOn;
            GameSettings.Save();
        }
    }
}
