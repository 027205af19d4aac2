/*
 * Drives the hero ability tab. It lists the active and passive abilities the current hero may
 * take, lets the player pick one through a toggle group, and learns or levels the picked ability
 * for dog tags. A toggle listener sets _currentAbilityItem, and the upgrade button handler,
 * UpdateUpgradBtn and HasEnoughDogTags all read that field. Each refresh first sets the configured
 * hero as owner on every shared ability definition, then reuses a growing pool of tiles for each
 * list. Messages about reverted data or a changed hero clear the selection and may rebuild the
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_AbilityController : MonoBehaviour, IUITabItem, IMVCCallback
    {
        [MVCMember]
        private UI_Panel_AbilityView _view;

        private UI_Scene_HeroConfigure _USHCF;

        private ToggleGroup _tg;

        private UI_Panel_AbilityItem _currentAbilityItem;

        private List<Toggle> _listToggles = new List<Toggle>();

        /// <summary>
        /// Sets up the state that every refresh needs. It caches the ToggleGroup on this object and
        /// the parent scene, whose CurrentHeroTmp every other method reads, then wires the upgrade
        /// button and fills both lists once.
        /// </summary>
        void IMVCCallback.OnMVCReady()
        {
            _tg = GetComponent<ToggleGroup>();
            _USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();


            _view.BtnUpgrade.onClick.AddListener(delegate
            {
                try
                {
                    // Stops before any change when the hero cannot pay the picked ability's
                    // next-level cost. Any exception thrown below also ends the handler without
                    // reporting anything.
                    if (!HasEnoughDogTags()) return;

                    // Each shared ability definition gets the edited hero as owner before the
                    // OnLearn and cost calls that follow.
                    foreach (TroopAbilityBase li in CurrentBaseT<Mivador.Unit.AbilityMgr>.current.ListAllAbilities)
                    {
                        li.HeroOwner = _USHCF.CurrentHeroTmp;
                    }


                    var data = _USHCF.CurrentHeroTmp.AbilityByName(_currentAbilityItem.AbilityName);
                    var res = CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(_currentAbilityItem.AbilityName);
                    if (data != null)
                    {
                        // An ability already learned goes up one level, capped at the definition's
                        // maximum. For example, level 2 with a maximum of 3 becomes 3, and OnLearn
                        // receives that level.
                        var finalLevel = Mathf.Min(data.Level + 1, res.CurrentMaxLevel);
                        res.OnLearn(_USHCF.CurrentHeroTmp, finalLevel);
                        data.Level = finalLevel;
                    }
                    else
                    {
                        // An ability not learned yet gets a new save record at level 1, which is
                        // applied through OnLearn and appended to the hero's ability list.
                        data = new AbilitySaveData();
                        data.Level = 1;
                        data.Count = -1;
                        data.AbilityName = _currentAbilityItem.AbilityName;
                        data.AbilityType = _currentAbilityItem.AbilityType.ToString();
                        res.OnLearn(_USHCF.CurrentHeroTmp, data.Level);
                        _USHCF.CurrentHeroTmp.ListHeroAbility.Add(data);
                    }

                    _currentAbilityItem.SetAvailable(data, _currentAbilityItem.Ta);

                    // The charge is the cost of the level just reached, which is the same level
                    // HasEnoughDogTags checked. In the example above, the level-3 cost is
                    // deducted.
                    _USHCF.CurrentHeroTmp.UnitDogTags -= res.DogTagsByLevelStartFrom1(data.Level);

                    // Refreshes the button and the tag display so the new balance and a possible
                    // maximum level show at once.
                    UpdateUpgradBtn(_currentAbilityItem);

                    // These are sent only after the hero record has changed, and the third message
                    // carries the hero object itself.
                    Share<MessageCenter>.shared.SendMessage("WM_UI_DIRTYDATA");
                    Share<MessageCenter>.shared.SendMessage("WM_UI_UPDATE_HERO_PROPERTIES");
                    Share<MessageCenter>.shared.SendMessage("WM_UI_HERO_DOGTAGS", _USHCF.CurrentHeroTmp);
                }
                catch
                {
                }
            });

            UpdateAbilityItems();
        }

        void IUITabItem.OnTabActive()
        {
            // Clears the old selection first so the upgrade button does not point at a tile from
            // an earlier visit.
            DeselectAllSkillItem();

            UpdateAbilityItems();
            gameObject.SetActive(true);
        }

        void IUITabItem.OnTabDeactive()
        {
            gameObject.SetActive(false);
        }

        protected virtual void UpdateAbilityItems()
        {
            foreach(TroopAbilityBase li in CurrentBaseT<Mivador.Unit.AbilityMgr>.current.ListAllAbilities)
            {
                li.HeroOwner = _USHCF.CurrentHeroTmp;
            }

            _view.TxtDogTags.text = _USHCF.CurrentHeroTmp.UnitDogTags.ToString();

            UpdateAbilityItems(_view.RootActiveSkills,
                CurrentBaseT<Mivador.Unit.AbilityMgr>.current.ListActiveAbilities,
                _view.ListGoActiveSkills);

            UpdateAbilityItems(_view.RootPassiveSkills,
                CurrentBaseT<Mivador.Unit.AbilityMgr>.current.ListPassiveAbilities,
                _view.ListGoPassiveSkills);
        }

        /// <summary>
        /// Fills one root with tiles for the abilities this hero may see. Abilities that need
        /// unlocking stay only when the hero's unit type lists them, and the current trait object,
        /// when one exists, may drop more of them based on the hero's learned list. The tile pool
        /// only grows, and surplus tiles are hidden at the end.
        /// </summary>
        private void UpdateAbilityItems(RectTransform root, List<TroopAbilityBase> Abilities,List<UI_Panel_AbilityItem> ListItem)
        {
            var valid = new HashSet<string>(Singleton<HeroAbilityMgr>.shared.HeroAbility(_USHCF.CurrentHeroTmp.UnitType).Select(e => e.AbilityName));
            var filtered = new List<TroopAbilityBase>(Abilities);
            // Compares the definition's object name with the names allowed for the unit type.
            // Abilities without NeedUnlock always stay.
            filtered.RemoveAll(e => e.NeedUnlock && !valid.Contains(e.name));
            // Keeps the unit-type filtered list when there is no current trait object or when it
            // returns null.
            filtered =  CurrentBaseT<Mivador.Unit.HeroTraitCurrent>.current?.RemoveIncompatible(_USHCF.CurrentHeroTmp.ListHeroAbility,filtered) ?? filtered;
            
            Abilities = filtered;
            
            
            
            while (ListItem.Count < Abilities.Count)
            {
                var newItem = Instantiate(_view.PrefabSkill);
                var item = newItem.GetComponent<UI_Panel_AbilityItem>();
                ListItem.Add(item);
                newItem.transform.SetParent(root);
                newItem.transform.localScale = Vector3.one;

                var tog = newItem.GetComponentInChildren<Toggle>();
                _listToggles.Add(tog);
                tog.group = _tg;
                // The listener captures this tile, so turning its toggle on selects exactly this
                // tile.
                tog.onValueChanged.AddListener(delegate(bool isOn)
                {
                    if (isOn)
                    {
                        _currentAbilityItem = item;
                        UpdateUpgradBtn(item);
                    }
                    else if (!_tg.AnyTogglesOn())
                    {
                        // This runs only when no toggle in the group remains on, so the off event
                        // from the old toggle during a switch does not clear the new selection.
                        _view.BtnUpgrade.gameObject.SetActive(false);
                        _currentAbilityItem = null;
                    }
                });
            }

            for (int i = 0; i < Abilities.Count; i++)
            {
                MivadorTextureUtility.UpdateImage(ListItem[i].Img, Abilities[i].UIIcon.texture);

                // Null when the hero has not learned this ability, which SetAvailable shows as a
                // grey icon with no level.
                var data = _USHCF.CurrentHeroTmp.ListHeroAbility.Find(e => e.AbilityName == Abilities[i].gameObject.name);
                if (ListItem[i].Ta != null)
                {
                    ListItem[i].Ta.HeroOwner = _USHCF.CurrentHeroTmp;
                }

                ListItem[i].AbilityName = Abilities[i].gameObject.name;
                ListItem[i].SetAvailable(data, Abilities[i]);

                ListItem[i].gameObject.SetActive(true);
            }

            // Hides pooled tiles beyond the filtered count. For example, with 6 tiles and 4
            // abilities, the last 2 are hidden.
            for (int i = Abilities.Count; i < ListItem.Count; i++)
            {
                ListItem[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// True when nothing is selected. Otherwise compares the hero's tags with the cost at the
        /// next level (capped), or level 1 if unlearned; for example 3 tags against a cost of 5 returns
        /// false.
        /// </summary>
        private bool HasEnoughDogTags()
        {
            var item = _currentAbilityItem;
            if (item == null) return true;

            var hasData = _USHCF.CurrentHeroTmp.AbilityByName(item.AbilityName);
            int currentLevel = 1;
            if (hasData != null)
            {
                currentLevel = Mathf.Min(hasData.Level + 1, CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(item.AbilityName).CurrentMaxLevel);
            }

            var res = CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(item.AbilityName);
            if (_USHCF.CurrentHeroTmp.UnitDogTags >= res.DogTagsByLevelStartFrom1(currentLevel))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows the learn label for an unlearned ability, shows the upgrade label when CanUpgrade
        /// allows, and otherwise hides the button. When the hero cannot pay, the button stays
        /// visible but is disabled and its label and the tag text turn red.
        /// </summary>
        private void UpdateUpgradBtn(UI_Panel_AbilityItem item)
        {
            _view.DogTagsAnimation?.SetActive(_USHCF.CurrentHeroTmp.UnitDogTags > 0);
            if (item == null)
            {
                _view.BtnUpgrade.gameObject.SetActive(false);
                _view.TxtDogTags.color = Color.white;
                return;
            }

            if (_USHCF.CurrentHeroTmp.AbilityByName(item.AbilityName) == null)
            {
                _view.BtnUpgrade.gameObject.SetActive(true);
                _view.TxtUpgrade.text = "学习";
            }
            else if (item.CanUpgrade())
            {
                _view.BtnUpgrade.gameObject.SetActive(true);
                _view.TxtUpgrade.text = "升级";
            }
            else
            {
                _view.BtnUpgrade.gameObject.SetActive(false);
            }

            _view.TxtDogTags.text = _USHCF.CurrentHeroTmp.UnitDogTags.ToString();

            if (HasEnoughDogTags())
            {
                _view.TxtUpgrade.color = Color.white;
                _view.BtnUpgrade.interactable = true;

                _view.TxtDogTags.color = Color.white;

            }
            else
            {
                _view.TxtUpgrade.color = Color.red;

                _view.TxtDogTags.color = Color.red;
                _view.BtnUpgrade.interactable = false;
            }
        }

        /// <summary>
        /// Clears the selection, then turns off each toggle that is on. Each change fires the
        /// toggle listener, which hides the button once no toggle remains on.
        /// </summary>
        private void DeselectAllSkillItem()
        {
            _currentAbilityItem = null;
            try
            {
                foreach (Toggle t in _listToggles)
                {
                    if (t.isOn)
                    {
                        t.isOn = false;
                    }
                }
            }
            catch
            {
                
            }
        }

        [OnMessage("WM_UI_HERO_REVERTDATA")]
        private void OnMsgRevertHeroData(object w, object l)
        {
            try
            {
                _view.DogTagsAnimation?.SetActive(_USHCF.CurrentHeroTmp.UnitDogTags > 0);
                
                // Inactive panels skip the rebuild, because OnTabActive rebuilds when the tab is
                // shown again.
                if (gameObject.activeInHierarchy)
                {
                    DeselectAllSkillItem();
                    UpdateAbilityItems();
                }
            }
            catch
            {
            }
        }

        [OnMessage("WM_UI_HERO_SELECTION_CHANGE")]
        private void OnMsgHeroSelectionChanged(object w, object l)
        {
            try
            {
                // The first argument must be a boxed int. A negative index only clears the
                // selection, and any other type ends the handler through the catch.
                var changedIndex = (int)w;

                DeselectAllSkillItem();
                _view.BtnUpgrade.gameObject.SetActive(false);

                if (changedIndex >= 0)
                {
                    UpdateAbilityItems();
                }
            }
            catch
            {
            }
        }
    }
}
