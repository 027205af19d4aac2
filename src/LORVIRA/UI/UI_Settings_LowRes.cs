/*
 * Binds the low-resolution setting to a localized option selector and to an optional child Toggle.
 * Index reads 0 when LowRes is on and 1 when off; setting Index to 0 turns it on, and any other
 * value turns it off. Labels are rebuilt at Start and on every language-change message, and each
 * change is saved immediately.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Mivador;

namespace LORVIRA.UI
{
    public class UI_Settings_LowRes : MonoBehaviour
    {
        [SerializeField]
        private string[] optionKeys;

        public int Index
        {
            get
            {
                return GameSettings.LowRes ? 0 : 1;
            }

            set
            {
                ToggleLowRes(value == 0);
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

            // After a one-frame wait, isOn is set before the listener is attached, so this initial
            // sync does not call ToggleLowRes.
            yield return null;
            toggle.isOn = GameSettings.LowRes;
            toggle.onValueChanged.AddListener(ToggleLowRes);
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
                // Passes the current Index so the selector opens on the option that matches the
                // stored setting.
                sel.Configure(Index, opts);
            }
        }

        void ToggleLowRes(bool isOn)
        {
            GameSettings.LowRes = isOn;
            GameSettings.Save();
        }
    }
}
