/*
 * Swaps the sprite of the attached Image for the one configured for the current locale, on Start
 * and on each language-change message. The first config whose locale equals LocalizeUtil.Suffix
 * wins; with no match the current sprite is left as is.
 */
using System.Linq;
using Mivador;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class LocalizedImage : MonoBehaviour
{
    [System.Serializable]
    class Config
    {
        public string locale;
        public Sprite sprite;
    }
    [SerializeField] Config[] configs;

    void Awake()
    {
        Share<MessageCenter>.shared.Register(this, true);
    }

    void Start()
    {
        OnLanguageChanged();
    }

    [OnMessage(Messages.WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS)]
    protected void OnLanguageChanged(object w = null, object l = null)
    {
        string tableSuffix = LocalizeUtil.Suffix;
        var matches = configs.Where(m => m.locale.Equals(tableSuffix));
        if(matches.Any())
            GetComponent<Image>().sprite = matches.First().sprite;
    }

    void OnDestroy()
    {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }
}
