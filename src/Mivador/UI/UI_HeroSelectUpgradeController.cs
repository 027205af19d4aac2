/*
 * Offers a hero a small random choice of abilities to unlock. A fixed pool of item objects is
 * built once when the MVC link is ready. The pool is refilled each time the
 * WM_UI_HERO_SELECT_UPGRADE message asks for the panel to be shown. Item i in _listItems pairs
 * with ability i in _listAbility, so an item's click handler reads whatever ability was last
 * placed at its index. A click applies that ability to both the working and the committed hero of
 * the parent UI_Scene_HeroConfigure, hides the panel and asks the properties panel to redraw.
 */
namespace Mivador.UI
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class UI_HeroSelectUpgradeController : MonoBehaviour, IMVCCallback
    {
        [MVCMember]
        UI_HeroSelectUpgradeView _view;

        HeroSaveData _hero;
        List<Unit.IHeroAbility> _listAbility;
        List<GameObject> _listItems = new List<GameObject>();

        void IMVCCallback.OnMVCReady()
        {
            // Any exception stops item creation and is swallowed, so the pool may hold fewer than
            // ShowCount items.
            try
            {
                while (_listItems.Count < _view.ShowCount)
                {
                    var item = Object.Instantiate(_view.Prefab);
                    item.transform.SetParent(_view.RootUpgradeItems);
                    item.transform.localScale = Vector3.one;

                    var comp = item.GetComponentInChildren<Button>();

                    // Declared inside the loop, so each lambda captures its own copy: the first
                    // item gets 0, the second 1, and so on.
                    int index = _listItems.Count;

                    comp.onClick.AddListener(() =>
                    {
                        var USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();
                        var hero = USHCF.CurrentHeroTmp;
                        // Hides the panel before any check, so even a click that does nothing
                        // closes it; this also sets _hero to null.
                        OnMsgShow(null, false);

                        if (hero == null)
                        {
                            return;
                        }

                        if (_listAbility == null || index >= _listAbility.Count)
                        {
                            return;
                        }

                        _listAbility[index].OnTrigger(hero);
                        hero.UnlockAbility(_listAbility[index].AbilityName);

                        // The same ability object is triggered and unlocked on the committed hero
                        // as well as on the working copy above.
                        _listAbility[index].OnTrigger(USHCF.CurrentHero);
                        USHCF.CurrentHero.UnlockAbility(_listAbility[index].AbilityName);

                        // Handled by UI_Panel_HeroPropertiesModel.OnMsgUpdateHeroProperties, which
                        // redraws from the working copy.
                        MessageCenter.shared.SendMessage("WM_UI_UPDATE_HERO_PROPERTIES");
                    });
                    _listItems.Add(item);
                }
            }
            catch { }
        }

        void UpdateUI(HeroSaveData hero)
        {
            // _hero equals the argument here because OnMsgShow stores it just before calling.
            _listAbility = Unit.HeroAbilityMgr.shared.RandomSelect(_hero, _view.ShowCount);

            foreach (var item in _listItems)
            {
                item.SetActive(false);
            }

            int index = 0;
            try
            {
                foreach (var item in _listAbility)
                {
                    // If RandomSelect returns more abilities than there are pooled items, this
                    // index goes out of range and the catch stops filling.
                    var uiItem = _listItems[index];
                    uiItem.SetActive(true);

                    var icon = uiItem.GetComponentInChildren<Image>();
                    MivadorTextureUtility.UpdateImage(icon, item.Icon, false);

                    var tip = uiItem.GetComponentInChildren<TipsCommon>();
                    tip.Title = item.Title;
                    tip.Content = item.Description;

                    ++index;
                }
            }
            catch { }
        }

        [OnMessage("WM_UI_HERO_SELECT_UPGRADE")]
        void OnMsgShow(object w, object l)
        {
            try
            {
                var hero = w as HeroSaveData;
                // Unboxing throws if l is not a bool; the catch then leaves both _hero and the
                // panel unchanged.
                var show = (bool)l;

                _hero = hero;

                if (show)
                {
                    _view.Root.gameObject.SetActive(true);
                    UpdateUI(hero);
                }
                else
                {
                    _view.Root.gameObject.SetActive(false);
                }
            }
            catch { }
        }
    }
}
