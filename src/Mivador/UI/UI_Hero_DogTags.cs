/*
 * Shows or hides the dog tag indicator of one hero row. UpdateUI prefers the scene's temporary
 * working copy when it holds the same hero, so unsaved dog tag edits appear. The dog tag and
 * revert messages change the indicator only when their hero's ID matches this row's Hero.
 */
using UnityEngine;

namespace Mivador.UI
{
    public class UI_Hero_DogTags : MonoBehaviour
    {
        [System.NonSerialized]
        [HideInInspector]
        public HeroSaveData Hero;
        public GameObject DogTagsIndicator;

        protected UI_Scene_HeroConfigure _ushcf;
        private void Awake()
        {
            _ushcf = GetComponentInParent<UI_Scene_HeroConfigure>();
            Share<MessageCenter>.shared.Register(this);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        public void UpdateUI()
        {
            // Matched by HeroID, because the temporary copy is a separate object from the stored
            // hero.
            if (null != Hero && null != _ushcf && null != _ushcf.CurrentHeroTmp && _ushcf.CurrentHeroTmp.HeroID == Hero.HeroID)
            {
                OnMsgUpdateDogTags(_ushcf.CurrentHeroTmp, null);
            }
            else
            {
                OnMsgUpdateDogTags(Hero, null);
            }
        }

        [OnMessageAttribute("WM_UI_HERO_REVERTDATA")]
        private void OnMsgRevert(object w, object l)
        {
            if (null == Hero)
            {
                return;
            }
            // A revert only concerns the selected hero. It then shows the stored Hero's value
            // rather than the temporary copy's.
            if (_ushcf.CurrentHero?.HeroID != Hero?.HeroID)
            {
                return;
            }
            OnMsgUpdateDogTags(Hero, null);
        }

        [OnMessageAttribute("WM_UI_HERO_DOGTAGS")]
        private void OnMsgUpdateDogTags(object w, object l)
        {
            if (null == Hero)
            {
                return;
            }
            var newHero = w as HeroSaveData;
            // Every row receives the broadcast, so a payload that is not a HeroSaveData, or is for
            // a different hero, is ignored.
            if (null == newHero || newHero.HeroID != Hero.HeroID)
            {
                return;
            }
            // Any positive dog tag count shows the indicator; zero or less hides it.
            DogTagsIndicator.SetActive(newHero.UnitDogTags > 0);
        }
    }
}
