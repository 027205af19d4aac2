/*
 * Shows a localized map editor title when the "WM_MAP_EDITOR_TOGGLE_TITLE" message arrives. The
 * current title is hidden first, and the new one is written and shown once the inherited Stopped
 * flag becomes true. Titles are looked up in the "UI_Element" table under a prefixed key, with
 * _Dictionary as the fallback text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTitleController : UI_ConfigTabToggle
    {
        public StringDictionary _Dictionary;

        public Text TextTitle;

        private string _CurrentKey;

        public string TitleLocalizeTable { get { return "UI_Element"; } }
        public string LocalizeKeyPrefix { get { return "Sandbox_Title_"; } }

        public string GetTitle(string k)
        {
            if(_Dictionary != null)
            {
                string localizeKey = LocalizeKeyPrefix + k;
                string localized = LocalizeUtil.GetLocalized(TitleLocalizeTable, LocalizeUtil.Suffix, "KeyText", localizeKey);
                // A lookup that returns the key unchanged counts as missing; e.g. key "Forest"
                // looks up "Sandbox_Title_Forest", and if that same string comes back,
                // _Dictionary["Forest"] is used.
                return string.Equals(localizeKey, localized) ? _Dictionary[k] : localized;
            }
            // Without a dictionary the raw key is shown and no localization is tried.
            return k;
        }

		protected override void Awake()
		{
			base.Awake();

            if(TextTitle == null) {
                TextTitle = GetComponentInChildren<Text>();
            }
        }

        #region EDITORMSG

        [OnMessage("WM_MAP_EDITOR_TOGGLE_TITLE")]
        public void UpdateTitle(object w, object l)
        {
            // Repeating the current key does nothing, so an identical message does not hide and
            // show the title again.
            if(_CurrentKey == w as string)
            {
                return;
            }
            
            _CurrentKey = w as string;

            // A title still waiting for the slide-out is dropped, so the last key sent is the one shown.
            StopAllCoroutines();
            _ToggleVisualize(false);
            string title = w as string;
            // A null or empty key only hides the title.
            if (!string.IsNullOrEmpty(title))
            {
                StartCoroutine(CoUpdateTitle(title));
            }
        }

        public IEnumerator CoUpdateTitle(string title)
        {
            // Polls once per frame until the inherited Stopped flag is true, so the text is
            // changed only after the hide step has finished.
            while (!Stopped)
            {
                yield return null;
            }

            TextTitle.text = GetTitle(title);
            _ToggleVisualize(true);
        }

        #endregion
    }
}
