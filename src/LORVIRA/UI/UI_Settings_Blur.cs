/*
 * Binds the motion-blur setting to a localized option selector and to an optional child Toggle.
 * Index maps the setting to option 0 when on and 1 when off, so the first entry in optionKeys is
 * the "on" label. Configure rebuilds the localized labels at Start and on each language-change
 * message. Any change made through Index or the toggle is saved at once.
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
    public class UI_Settings_Blur : MonoBehaviour
    {
        [SerializeField]
        private string[] optionKeys;

        public int Index
        {
            get
            {
                return GameSettings.MotionBlur ? 0 : 1;
            }

            set
            {
                ToggleMotionBlur(value == 0);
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

            // The toggle is set a frame later, and its listener is added only afterwards, so
            // setting isOn here does not trigger a save.
            yield return null;
            toggle.isOn = GameSettings.MotionBlur;
            toggle.onValueChanged.AddListener(ToggleMotionBlur);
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
                // Each key is looked up in the UI_Element table under the current language suffix.
                var opts = optionKeys.Select(m => LocalizeUtil.GetLocalized("UI_Element",
                    sfx, "keyText", m));
                sel.Configure(Index, opts);
            }
        }

        void ToggleMotionBlur(bool isOn)
        {
            GameSettings.MotionBlur = isOn;
            GameSettings.Save();
        }
    }
}
