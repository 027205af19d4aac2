/*
 * Fills a list of Text elements from one localization table, each by its own key, looked up with
 * LocalizeUtil.GetLocalized against the current suffix. Texts refresh in Awake, in Start and on
 * each language-change message; if no groups are configured, Start hands the whole object to
 * LocalizeUtil.LocalizeText instead.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 掛到Text物件
public class LocalizedText : MonoBehaviour
{
    [System.Serializable]
    public struct LocalizeTextGroup
    {
        public Text TextElement;
        public string KeyText;
    }

    [SerializeField] private string localizedTableName = "UI_Element";
    [SerializeField] private List<LocalizeTextGroup> textGroups = new List<LocalizeTextGroup>();

    public string TableName
    {
        get { return localizedTableName; }
    }
    public void TryUpdateKeyText(int index, string newKey)
    {
        // Indexes at or past the end are ignored. LocalizeTextGroup is a struct, so the copy is
        // changed and written back; the shown text changes only on the next refresh.
        if(index < textGroups.Count)
        {
            LocalizeTextGroup ltg = textGroups[index];
            ltg.KeyText = newKey;
            textGroups[index] = ltg;
        }
    }
    public void AddTextGroup(Text text_element, string key_text)
    {
        var ltg = new LocalizeTextGroup();
        ltg.TextElement = text_element;
        ltg.KeyText = key_text;
        textGroups.Add(ltg);
    }

    [Mivador.OnMessage(Mivador.Messages.WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS)]
    private void OnLanguageChanged(object w = null, object l = null)
    {
        foreach (var ltg in textGroups)
        {
            if (ltg.TextElement != null)
            {
                ltg.TextElement.text = LocalizeUtil.GetLocalized(localizedTableName, LocalizeUtil.Suffix, "KeyText", ltg.KeyText);
            }
        }
    }

    private void Awake()
    {
        Mivador.Share<Mivador.MessageCenter>.shared.Register(Mivador.Messages.WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS, new System.Action<object, object>(OnLanguageChanged));
        OnLanguageChanged();
    }

    private void Start()
    {
        if (textGroups.Count == 0)
        {
            LocalizeUtil.LocalizeText(gameObject, false);
            return;
        }
        OnLanguageChanged();
    }

    private void OnDestroy()
    {
        // A new delegate for the same instance and method compares equal, so it removes the one
        // added in Awake.
        Mivador.Share<Mivador.MessageCenter>.shared.UnRegister(Mivador.Messages.WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS, new System.Action<object, object>(OnLanguageChanged));
    }
}
