/*
 * Keeps a language Dropdown and its label in line with the current localisation suffix. It
 * registers with MessageCenter in Awake and unregisters in OnDestroy. OnLanguageChanged runs for
 * each language-change message, and once in Start to set the first state.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Mivador.UI
{

    public class UI_languageSettings : MonoBehaviour
	{
		public LORVIRA.GameSettings GameSettingsModel;

		public Text LanguageDropDownLabel;
		protected Dropdown language_drop_down;
	

		[OnMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS")]
		public void OnLanguageChanged(object w = null, object l = null)
		{
			int new_index = LocalizeUtil.LanguageCode.GetLanguageIndexByCode(LocalizeUtil.Suffix);
			// SetValueWithoutNotify moves the selection without raising onValueChanged, so syncing
			// the display does not fire the dropdown's change handlers.
			language_drop_down.SetValueWithoutNotify(new_index);

			LanguageDropDownLabel.text = LocalizeUtil.GetLocalized("UI_Element",LocalizeUtil.Suffix, "KeyText", "MainMenu_Language");
        }

		void Awake()
		{
			language_drop_down = GetComponent<Dropdown>();
            Share<MessageCenter>.shared.Register(this, true);
		}

		void Start()
		{
			OnLanguageChanged();
		}

		void OnDestroy()
		{
			Share<MessageCenter>.shared.UnRegister(this, false);
		}
	}
}
