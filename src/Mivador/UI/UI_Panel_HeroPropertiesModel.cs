/*
 * Shows one hero's properties and lets the player edit them. Button handlers change the working
 * copy, CurrentHeroTmp, of the parent UI_Scene_HeroConfigure and redraw. Cancel reverts that copy,
 * and the Cancel button's visibility tracks unsaved changes. Messages from other panels drive
 * selection, saving, dirty state and redraws. Campaign mode draws through UpdateUI, which mixes
 * the passed data with the scene's CurrentHero and CurrentHeroTmp. Mercenary and tavern views draw
 * through UpdateUI_Mercenary, which reads only the passed data and also sets up the back-to-tavern
 * button.
 */
namespace Mivador.UI
{
    using UnityEngine;
    using UnityEngine.UI;
    public class UI_Panel_HeroPropertiesModel : MonoBehaviour, IMVCCallback
    {
        [MVCMemberAttribute]
        UI_Panel_HeroPropertiesView _view;


        /// <summary>
        /// Found in OnMVCReady; the button handlers edit its CurrentHeroTmp and read its
        /// CurrentHero at click time.
        /// </summary>
        UI_Scene_HeroConfigure _USHCF;
        UI_Scene_Mercenary_Configure mercenary_configure;

        /// <summary>
        /// The hero last drawn by either UpdateUI method; the back-to-tavern button sends this, not
        /// CurrentHeroTmp.
        /// </summary>
        HeroSaveData hero_on_panel;

        void IMVCCallback.OnMVCReady()
        {
            // Parent lookups are done here, before any handler runs, because every handler and
            // message method reads _USHCF.
            _USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();
            mercenary_configure = GetComponentInParent<UI_Scene_Mercenary_Configure>();

            // Redraws with dirtyData false, which hides Cancel again, then tells other panels that
            // the data was reverted.
            _view.BtnCancel.onClick.AddListener(() =>
            {
                _USHCF.RevertHeroData();
                UpdateUI(_USHCF.CurrentHeroTmp, false);
                MessageCenter.shared.SendMessage("WM_UI_HERO_REVERTDATA");
            });

            // HP changes in steps of 200 on the base value Org; each redraw uses the default
            // dirtyData true, which shows Cancel.
            _view.BtnHPIncrease.onClick.AddListener(() =>
            {
                if (_USHCF.CurrentHeroTmp == null)
                {
                    return;
                }

                _USHCF.CurrentHeroTmp.HeroHP.Org += 200;

                UpdateUI(_USHCF.CurrentHeroTmp);
            });
            _view.BtnHPDecrease.onClick.AddListener(() =>
            {
                if (_USHCF.CurrentHeroTmp == null)
                {
                    return;
                }

                // Clamped at 200: Org 300 becomes max(200, 100) = 200, and Org 200 stays 200.
                _USHCF.CurrentHeroTmp.HeroHP.Org = Mathf.Max(200, _USHCF.CurrentHeroTmp.HeroHP.Org - 200);

                UpdateUI(_USHCF.CurrentHeroTmp);

            });
            _view.BtnUnitCountIncrease.onClick.AddListener(() =>
            {
                if (_USHCF.CurrentHeroTmp == null)
                {
                    return;
                }

                _USHCF.CurrentHeroTmp.UnitCount.Org += 1;

                UpdateUI(_USHCF.CurrentHeroTmp);
            });
            _view.BtnUnitCountDecrease.onClick.AddListener(() =>
            {
                if (_USHCF.CurrentHeroTmp == null)
                {
                    return;
                }

                // Unit count never drops below 1: 1 stays 1 and 3 becomes 2.
                _USHCF.CurrentHeroTmp.UnitCount.Org = Mathf.Max(1, _USHCF.CurrentHeroTmp.UnitCount.Org - 1);

                UpdateUI(_USHCF.CurrentHeroTmp);
            });

            _view.BtnSalaryDecrease.onClick.AddListener(() =>
            {
                if (_USHCF.CurrentHeroTmp == null)
                {
                    return;
                }

                // Salary floors at 0, while the increase below has no upper bound.
                _USHCF.CurrentHeroTmp.Salary = Mathf.Max(0, _USHCF.CurrentHeroTmp.Salary - 1);

                UpdateUI(_USHCF.CurrentHeroTmp);
            });
            _view.BtnSalaryIncrease.onClick.AddListener(() =>
            {
                if (_USHCF.CurrentHeroTmp == null)
                {
                    return;
                }

                _USHCF.CurrentHeroTmp.Salary += 1;

                UpdateUI(_USHCF.CurrentHeroTmp);
            });

            _view.BtnEditSkill.onClick.AddListener(() =>
            {
                MessageCenter.shared.SendMessage("WM_UI_SHOW_SKILL_TAB");
            });

            _view.BtnEditSiegeMachine.onClick.AddListener(() =>
            {
                MessageCenter.shared.SendMessage("WM_UI_SHOW_SIEGEMACHINE_TAB");
            });

            _view.BtnDismissHero.onClick.AddListener(() =>
            {
                _view.DialogDismiss.Show(_USHCF.CurrentHeroTmp);
            });

            // Sends hero_on_panel, the hero last drawn, then hides the button until
            // UpdateUI_Mercenary shows it again.
            _view.BtnBackToTavern.onClick.AddListener(() =>
            {
                MessageCenter.shared.SendMessage("WM_UI_HERO_BACK_TO_TAVERN", hero_on_panel);
                _view.BtnBackToTavern.gameObject.SetActive(false);
            });

            _view.BtnReady.onClick.AddListener(() =>
            {
                // The flag is flipped on the committed hero and copied to the working copy so both
                // agree; the tick image follows the committed value.
                _USHCF.CurrentHero.IsReadyForBattle = !_USHCF.CurrentHero.IsReadyForBattle;
                _USHCF.CurrentHeroTmp.IsReadyForBattle = _USHCF.CurrentHero.IsReadyForBattle;

                _view.ImgReady.gameObject.SetActive(_USHCF.CurrentHero.IsReadyForBattle);

                MessageCenter.shared.SendMessage("WM_UI_HERO_READY");
            });

            _view.BtnLevelUP.onClick.AddListener(() =>
            {
                // Handled by UI_HeroSelectUpgradeController.OnMsgShow, which opens the choice
                // panel for the working copy.
                MessageCenter.shared.SendMessage("WM_UI_HERO_SELECT_UPGRADE", _USHCF.CurrentHeroTmp, true);
            });
        }

        [OnMessage("WM_UI_HERO_SELECTION_CHANGE")]
        void OnMsgHeroSelectionChange(object w, object l)
        {
            // Ignored while the panel is inactive, so a hidden panel does not overwrite
            // CurrentHero.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            try
            {
                // w is a slot index; a negative value only hides the portrait. A non-int w or an
                // out-of-range index throws, and the catch swallows it.
                int index = (int)w;

                if (index >= 0)
                {
                    _view.ImgHeroPortrait.gameObject.SetActive(true);
                    // Reads the slot through the view's own USHCF reference, then refreshes the
                    // working copy from the chosen hero.
                    _USHCF.CurrentHero = _view.USHCF.CurrentSlot.ListHeroes[index];
                    _USHCF.CurrentHeroTmp.CopyDataFrom(_USHCF.CurrentHero);

                    // Any other game mode copies the data but redraws nothing.
                    switch (GameSaveMgr.shared.CurrentGameMode)
                    {
                        case GameSaveMgr.GameMode.Campaign:
                            UpdateUI(_USHCF.CurrentHeroTmp, false);
                            break;
                        case GameSaveMgr.GameMode.Mercenary:
                            UpdateUI_Mercenary(_USHCF.CurrentHeroTmp, false);
                            gameObject.SetActive(true);
                            break;
                    }
                }
                else
                {
                    _view.ImgHeroPortrait.gameObject.SetActive(false);
                }
            }
            catch { }
        }

        [OnMessage("WM_UI_HERO_SELECTION_CHANGE_FROM_TAVERN")]
        void OnMsgTavernHeroSelectionChange(object w = null, object l = null)
        {
            if(w == null)
            {
                Debug.LogError("Hero Properties Panel Receive Empty Data from Tavern");
                return;
            }

            // Draws a new HeroSaveData filled by CopyDataFrom rather than the sent object, and
            // leaves CurrentHero and CurrentHeroTmp untouched.
            HeroSaveData data = new HeroSaveData();
            data.CopyDataFrom(w as HeroSaveData);

            _view.ImgHeroPortrait.gameObject.SetActive(true);

            UpdateUI_Mercenary(data, false);
        }

        [OnMessage("WM_UI_SAVE_SLOT")]
        void OnMsgSaveSlot(object w, object l)
        {
            // After a save there is nothing to revert, so Cancel is hidden.
            _view.BtnCancel.gameObject.SetActive(false);
        }

        [OnMessage("WM_UI_DIRTYDATA")]
        void OnMsgDirtyData(object w, object l)
        {
            // Shows Cancel and refreshes the three ability lists from the working copy without a
            // full redraw.
            _view.BtnCancel.gameObject.SetActive(true);
            try
            {
                _view.SkillsReadOnly.UpdateUI(_USHCF.CurrentHeroTmp.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.HeroGeneralPurpose);
                _view.SiegeMachineReadOnly.UpdateUI(_USHCF.CurrentHeroTmp.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.Constructing);
                _view.HeroTraitReadOnly.UpdateUI(_USHCF.CurrentHeroTmp.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.Trait, false);
            }
            catch { }

        }

        [OnMessage("WM_UI_UPDATE_HERO_PROPERTIES")]
        void OnMsgUpdateHeroProperties(object w, object l)
        {
            // Passes Cancel's current visibility as dirtyData, so a redraw triggered by an unlock
            // keeps the existing unsaved state.
            UpdateUI(_USHCF.CurrentHeroTmp, _view.BtnCancel.gameObject.activeSelf);
        }

        /// <summary>
        /// Campaign redraw. Every call in this class passes CurrentHeroTmp as data. This matters
        /// because the gray portrait, the ready state and the siege option are read from
        /// CurrentHero, and the siege and trait lists are read from CurrentHeroTmp.
        /// </summary>
        void UpdateUI(HeroSaveData data, bool dirtyData = true)
        {
            hero_on_panel = data;

            // Builds the portrait texture first, so TPortrait is ready on the next line.
            data.CustomizedPortrait.GeneratePortrait();

            MivadorTextureUtility.UpdateImage(_view.ImgHeroPortrait, data.CustomizedPortrait.TPortrait, true);

            // Per-hero-type portrait offset; when none is found, the image keeps its previous
            // position.
            RectTransform rT = _view.HeroPortraitRectHelper.FindRectTransformByHeroKey(data.UnitType);
            if (rT != null)
            {
                _view.ImgHeroPortrait.rectTransform.localPosition = rT.localPosition;
            }
            _view.ImgHeroPortrait.material = _USHCF.CurrentHero.IsHeroAvailable() ? null : _view.M_Gray;
            _view.BtnCancel.gameObject.SetActive(dirtyData);
            _view.TxtHeroPoint.text = data.HeroPointLeft.ToString();
            _view.TxtTroopPoint.text = data.UnitDogTags.ToString();
            _view.TxtName.text = data.CustomizedPortrait.CharacterName;
            // Levels are stored from 0, so Level_StartsFrom0 = 0 shows as "1".
            _view.TxtLevel.text = (data.Level_StartsFrom0 + 1).ToString();

            //== number of hero abilities unlocked
            var dataUnlocked = _USHCF.CurrentHeroTmp.ListHeroAbilityUnlocked.Count;

            //== number of hero abilities of this hero
            var dataUnlockable = Unit.HeroAbilityMgr.shared.HeroAbilityTotalCount(_USHCF.CurrentHeroTmp.UnitType);

            // Shows the current XP over the XP needed to leave the current level; the fill bar
            // uses XPPercent of the current XP.
            int xpNeeded = GameReadOnlyDataMgr.shared.DataHeroExperience.XPForLevelUp(data.Level_StartsFrom0);
            _view.TxtExperience.text = $"{data.Experience}/{xpNeeded}";
            _view.ImgExperiencePercent.fillAmount = GameReadOnlyDataMgr.shared.DataHeroExperience.XPPercent(data.Experience);

            xpNeeded = GameReadOnlyDataMgr.shared.DataUnitExperience.XPForLevelUp(data.UnitLevel_StartsFrom0);
            _view.TxtUnitExperience.text = $"Level {data.UnitLevel_StartsFrom0 + 1} | {data.UnitExperience}/{xpNeeded}";
            _view.ImgUnitExperiencePercent.fillAmount = GameReadOnlyDataMgr.shared.DataUnitExperience.XPPercent(data.UnitExperience);

            if (data.HeroHP.Enhanced > 0)
            {
                // With SplitEnhanceValue on, Org 1000 and Enhanced 200 give "1000<color=red> +
                // 200</color>". With it off, or with Enhanced at 0, Value is shown instead.
                _view.TxtHP.text = _view.SplitEnhanceValue ? data.HeroHP.Org.ToString() + string.Format("<color=red> + {0}</color>", data.HeroHP.Enhanced) : data.HeroHP.Value.ToString();
            }
            else
            {
                _view.TxtHP.text = data.HeroHP.Value.ToString();

            }
            _view.TxtSalary.text = data.Salary.ToString();
            _view.TxtUnits.text = data.UnitCount.Value.ToString();

            _view.SkillsReadOnly.UpdateUI(data.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.HeroGeneralPurpose);
            _view.SiegeMachineReadOnly.UpdateUI(_USHCF.CurrentHeroTmp.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.Constructing);
            _view.HeroTraitReadOnly.UpdateUI(_USHCF.CurrentHeroTmp.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.Trait, false);

            _view.HeroStatus.UpdateUI(data);

            // A hero counts as Dying only while some other hero in the slot is not dying. When
            // every hero is dying, none is blocked.
            bool Dying = data.HeroStatusMgr.IsInFatigueLevel("Dying") && !_USHCF.CurrentSlot.AllHeroDying;

            _view.BtnReady.interactable = !Dying;
            if (Dying)
            {
                // Only the committed hero's flag is cleared here, and the code never sets it back
                // to true.
                _USHCF.CurrentHero.IsReadyForBattle = false;

            }
            _view.ImgReady.gameObject.SetActive(_USHCF.CurrentHero.IsReadyForBattle);

            try
            {
                // Each indicator count is the stat divided by what one indicator stands for. When
                // data or the stat is null, ?? makes the count 0. In split mode the bonus gets its
                // own count.
                if (_view.SplitEnhanceValue)
                {
                    _view.UnitAttack.UpdateCount(data?.UnitAtk?.Org / _view.UnitAttack.SingleIndicatorAmount ?? 0, data?.UnitAtk?.Enhanced / _view.UnitAttack.SingleIndicatorAmount ?? 0);
                    _view.UnitHP.UpdateCount(data?.UnitHP?.Org / _view.UnitHP.SingleIndicatorAmount ?? 0, data?.UnitHP?.Enhanced / _view.UnitHP.SingleIndicatorAmount ?? 0);

                }
                else
                {
                    _view.UnitAttack.UpdateCount(data?.UnitAtk?.Value / _view.UnitAttack.SingleIndicatorAmount ?? 0, 0);
                    _view.UnitHP.UpdateCount(data?.UnitHP?.Value / _view.UnitHP.SingleIndicatorAmount ?? 0, 0);

                }
            }
            catch { }

            // Looked up by the committed hero's type. Construct true picks indicator state 0 and
            // shows the siege editor button; false picks state 1 and hides it. If no entry is
            // found, both stay as they were.
            var item = GameReadOnlyDataMgr.shared.ListHeroInitProperties.InitPropertiesByKey(_USHCF.CurrentHero.UnitType);
            if (item != null)
            {
                // don't show the siege machine building option
                _view.ConstructingIndicator.Show(item.Construct ? 0 : 1);
                _view.BtnEditSiegeMachine.gameObject.SetActive(item.Construct);
            }
        }

        /// <summary>
        /// Mercenary redraw built only from data. Unlike UpdateUI, it also draws attack text and
        /// the back-to-tavern button, and it skips hero status and the ready/dying logic.
        /// </summary>
        void UpdateUI_Mercenary(HeroSaveData data, bool dirtyData = true)
        {
            hero_on_panel = data;

            data.CustomizedPortrait.GeneratePortrait();

            MivadorTextureUtility.UpdateImage(_view.ImgHeroPortrait, data.CustomizedPortrait.TPortrait, true);

            RectTransform rT = _view.HeroPortraitRectHelper.FindRectTransformByHeroKey(data.UnitType);
            if (rT != null)
            {
                _view.ImgHeroPortrait.rectTransform.localPosition = rT.localPosition;
            }
            _view.ImgHeroPortrait.material = data.IsHeroAvailable() ? null : _view.M_Gray;
            _view.BtnCancel.gameObject.SetActive(dirtyData);
            _view.TxtHeroPoint.text = data.HeroPointLeft.ToString();
            _view.TxtTroopPoint.text = data.UnitDogTags.ToString();
            _view.TxtName.text = data.CustomizedPortrait.CharacterName;
            _view.TxtLevel.text = (data.Level_StartsFrom0 + 1).ToString();

            //== number of hero abilities unlocked
            var dataUnlocked = data.ListHeroAbilityUnlocked.Count;

            //== number of hero abilities of this hero
            var dataUnlockable = Unit.HeroAbilityMgr.shared.HeroAbilityTotalCount(data.UnitType);

            int xpNeeded = GameReadOnlyDataMgr.shared.DataHeroExperience.XPForLevelUp(data.Level_StartsFrom0);
            _view.TxtExperience.text = $"{data.Experience}/{xpNeeded}";
            _view.ImgExperiencePercent.fillAmount = GameReadOnlyDataMgr.shared.DataHeroExperience.XPPercent(data.Experience);

            xpNeeded = GameReadOnlyDataMgr.shared.DataUnitExperience.XPForLevelUp(data.UnitLevel_StartsFrom0);
            _view.TxtUnitExperience.text = $"Level {data.UnitLevel_StartsFrom0 + 1} | {data.UnitExperience}/{xpNeeded}";
            _view.ImgUnitExperiencePercent.fillAmount = GameReadOnlyDataMgr.shared.DataUnitExperience.XPPercent(data.UnitExperience);

            if (data.HeroHP.Enhanced > 0)
            {
                _view.TxtHP.text = _view.SplitEnhanceValue ? data.HeroHP.Org.ToString() + string.Format("<color=red> + {0}</color>", data.HeroHP.Enhanced) : data.HeroHP.Value.ToString();
            }
            else
            {
                _view.TxtHP.text = data.HeroHP.Value.ToString();

            }

            // Same split-or-total rule as HP above, applied to hero attack.
            if (data.HeroAtk.Enhanced > 0)
            {
                _view.TxtAtk.text = _view.SplitEnhanceValue ? data.HeroAtk.Org.ToString() + string.Format("<color=red> + {0}</color>", data.HeroAtk.Enhanced) : data.HeroAtk.Value.ToString();
            }
            else
            {
                _view.TxtAtk.text = data.HeroAtk.Value.ToString();

            }

            _view.TxtSalary.text = data.Salary.ToString();
            _view.TxtUnits.text = data.UnitCount.Value.ToString();

            _view.SkillsReadOnly.UpdateUI(data.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.HeroGeneralPurpose);
            _view.SiegeMachineReadOnly.UpdateUI(data.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.Constructing);
            _view.HeroTraitReadOnly.UpdateUI(data.ListHeroAbility, Unit.TroopAbilityBase.TroopAbilityTypeEnum.Trait, false);

            try
            {
                if (_view.SplitEnhanceValue)
                {
                    _view.UnitAttack.UpdateCount(data?.UnitAtk?.Org / _view.UnitAttack.SingleIndicatorAmount ?? 0, data?.UnitAtk?.Enhanced / _view.UnitAttack.SingleIndicatorAmount ?? 0);
                    _view.UnitHP.UpdateCount(data?.UnitHP?.Org / _view.UnitHP.SingleIndicatorAmount ?? 0, data?.UnitHP?.Enhanced / _view.UnitHP.SingleIndicatorAmount ?? 0);

                }
                else
                {
                    _view.UnitAttack.UpdateCount(data?.UnitAtk?.Value / _view.UnitAttack.SingleIndicatorAmount ?? 0, 0);
                    _view.UnitHP.UpdateCount(data?.UnitHP?.Value / _view.UnitHP.SingleIndicatorAmount ?? 0, 0);

                }
            }
            catch { }

            var item = GameReadOnlyDataMgr.shared.ListHeroInitProperties.InitPropertiesByKey(data.UnitType);
            if (item != null)
            {
                // don't show the siege machine building option
                _view.ConstructingIndicator.Show(item.Construct ? 0 : 1);
                _view.BtnEditSiegeMachine.gameObject.SetActive(item.Construct);
            }

            // Finds the tavern entry with the same HeroID; null entries never match because of ?.
            // HiredStatus is read at the same index. Without a match, the button keeps its last
            // state.
            for (int i = 0; i < GameSaveMgr.shared.CurrentGameSaveSlot.ListTavernHeroes.Count; i++)
            {
                if (data.HeroID == GameSaveMgr.shared.CurrentGameSaveSlot.ListTavernHeroes[i]?.HeroID)
                {
                    _view.BtnBackToTavern.gameObject.SetActive(GameSaveMgr.shared.CurrentGameSaveSlot.HiredStatus[i]);
                    return;
                }
            }
        }

    }
}
