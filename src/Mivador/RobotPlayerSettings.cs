/*
 * Builds the robot-player option page and hands its result to the RobotPlayerConfigMgr singleton.
 * Awake creates one row per OptionItems entry and keeps each row's selection control in
 * m_dictCache under its title key. Each row's value change goes to OnOptionValueChanged, which
 * applies matching PresetValues to other rows. OnBtnNext copies every row's current index into the
 * manager and moves to NextPage; OnBtnPre clears the manager.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador
{
    public class RobotPlayerSettings : MonoBehaviour
    {
        [Header("Next page to be displayed")]
        public GameObject NextPage;
        [Header("Reference to text ctrl displaying map name")]
        public Text TextMapName;
        [Header("Root transform holding all option ui gameobjects")]
        public Transform RootOptions;
        [Header("Used as option ui prefab")]
        public GameObject PrefabOption;
        [Header("Used as horizontal separator ui prefab")]
        public GameObject PrefabHorizontalSeparator;
        [Header("Options displayed in the middle of screen. If OptionTitleKey is empty, this option will be replaced by a horizontal separator")]
        public OptionItem[] OptionItems;

        [System.Serializable]
        public class OptionItem
        {
            public string OptionTitleKey;
            public int InitialOptionIndex;
            public OptionContent[] Options;
        }

        [System.Serializable]
        public class OptionContent
        {
            public string OptionKey;
            public string ExtraInfoKey;
        }

        [System.Serializable]
        public class PresetValue
        {
            public string OptionTitleKey;
            public int Value;

            [Header("When OptionTitleKey above is set to specified Value, the following options will change its value to corresponding value")]
            public PresetOptionValue[] OtherOptionValues;
        }

        [System.Serializable]
        public class PresetOptionValue
        {
            public string OptionTitleKey;
            public int Value;
        }

        private void OnEnable()
        {
            // Reads the map name on every enable rather than once, so the text follows the
            // manager's current value.
            TextMapName.text = Singleton<RobotPlayerConfigMgr>.shared.MapNameLocalized;
        }
        public void OnBtnNext()
        {
            // Marks the setup valid and snapshots the current index of every recorded row before
            // the page is hidden.
            Singleton<RobotPlayerConfigMgr>.shared.IsValid = true;
            Singleton<RobotPlayerConfigMgr>.shared.UpdateData(m_dictCache);
            this.gameObject.SetActive(false);
            NextPage.SetActive(true);
        }
        public void OnBtnPre()
        {
            Singleton<RobotPlayerConfigMgr>.shared.IsValid = false;
            // Clear also resets IsValid, together with the map name, colors, unit lists and option
            // table.
            Singleton<RobotPlayerConfigMgr>.shared.Clear();
        }

        /// <summary>
        /// Selection controls keyed by option title. A repeated title overwrites the earlier entry
        /// here, but the earlier control keeps its own listener.
        /// </summary>
        Dictionary<string, LORVIRA.UI.UI_Settings_Selection> m_dictCache = new();

        protected void Awake()
        {
            if (!OptionItems.IsNullOrEmpty())
            {
                foreach (var option in OptionItems)
                {
                    GameObject oBuff = null;
                    // A null entry, or one with an empty title, becomes a separator row and is not
                    // recorded.
                    if (null == option || string.IsNullOrEmpty(option.OptionTitleKey))
                    {
                        //Instantiate horizontal separator.
                        oBuff = Instantiate(PrefabHorizontalSeparator, RootOptions);
                    }
                    else
                    {
                        //Instantiate option ui.
                        oBuff = Instantiate(PrefabOption, RootOptions);
                        var LocalizedTextBuff = oBuff.GetComponent<LocalizedText>();
                        LocalizedTextBuff.TryUpdateKeyText(0, option.OptionTitleKey);
                        var SelectionBuff = oBuff.GetComponentInChildren<LORVIRA.UI.UI_Settings_Selection>(true);
                        // Option texts come from the same localization table as the row's title,
                        // keyed by each content's OptionKey.
                        SelectionBuff.Configure(option.InitialOptionIndex, option.Options.Select(content =>
                            LocalizeUtil.GetLocalized(LocalizedTextBuff.TableName, LocalizeUtil.Suffix, "KeyText", content.OptionKey)));

                        // The listener reports this row's title key together with the new index.
                        var TitleKeyBuff = option.OptionTitleKey;
                        //Record.
                        m_dictCache[option.OptionTitleKey] = SelectionBuff;
                        //Register callback.
                        SelectionBuff.OnValueChanged.AddListener((int newOptionValue) =>
                        {
                            OnOptionValueChanged(TitleKeyBuff, newOptionValue);
                        });
                    }
                    //Setup options.
                    if (null != oBuff)
                    {
                        oBuff.SetActive(true);
                    }
                }

                // To handle special options change.
                foreach (var kv in m_dictCache)
                {
                    // Replays each row's current index through its listener, so presets tied to
                    // the starting values take effect before any user input. For example, a row
                    // that starts at a preset's Value immediately pushes that preset's other
                    // values.
                    kv.Value.OnValueChanged?.Invoke(kv.Value.IndexReadonly);
                }
            }
        }
        protected void OnDisable()
        {
        }
        protected void OnDestroy()
        {
        }

        /// <summary>
        /// For each preset whose title and value match, sets the named rows without notification,
        /// so the forced change does not set off their own presets. Names with no recorded row are
        /// skipped. When several presets target one row, the last one applied wins.
        /// </summary>
        private void OnOptionValueChanged(string key, int newValue)
        {
            foreach (var pc in PresetValues)
            {
                if (key == pc.OptionTitleKey && newValue == pc.Value)
                {
                    foreach (var ovBuff in pc.OtherOptionValues)
                    {
                        if (m_dictCache.TryGetValue(ovBuff.OptionTitleKey, out var uiBuff))
                        {
                            uiBuff.SetIndexWithoutNotification(ovBuff.Value);
                        }
                    }
                }
            }
        }

        public PresetValue[] PresetValues;

    }
}
