/*
 * Shows one troop definition card for a spawn config. Setting TroopConfig calls Init, which fills
 * count, snapshots, portrait, names and arm icon from the config's unit and hero data. When
 * OverrideTroopColor is set and OverrideGroupID is 0 or more, the config's group ID is swapped in
 * for the render so snapshots use that team, then restored. Button handlers report the card
 * through the Action callbacks and to _Controller. The focus methods toggle highlight objects and
 * the definition button's selected state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_MapEditTroopDefinitionItem : MonoBehaviour, IUITroopDefItem
    {
        public ITroopSelector _Controller;

        WFCTroopSpawnConfig _Config;
        public WFCTroopSpawnConfig TroopConfig
        {
            get
            {
                return _Config;
            }
            set
            {
                // Every assignment rebuilds the card, even with the same config.
                _Config = value;
                Init();
            }
        }

        public bool OverrideTroopColor;
        public UI_TroopTeamConvertIndicator ColorIndicator;
        public GameObject ButtonCreateTroop;
        public GameObject ButtonDeleteDefiniton;
        public GameObject ButtonEditDefinition;
        public UI_MapEditTroopDefinitionBtnController DefBtn;
        public List<GameObject> GOItemFocus;
        public GameObject GOItemPlaceFocus;

        public UI_ArmsIcon ArmIcon;
        public Image ImgTroopSnapshot;
        public Image ImgHeroSnapshot;
        public Image ImgAvatar;
        public Text TxtHeroName;
        public Text TxtUnitName;
        public Text TxtTroopAI;
        public Text TxtUnitCount;

        public System.Action<IUITroopDefItem> ActionOnEditItem;
        public System.Action<IUITroopDefItem> ActionOnDeleteItem;
        public System.Action<IUITroopDefItem> ActionOnCreateItem;

        /// <summary>
        /// -1 means no override; it applies only together with OverrideTroopColor.
        /// </summary>
        public int OverrideGroupID = -1;

        public void Init()
        {
            if (TroopConfig == null)
            {
                return;
            }

            CustomUnitData herodata = CustomUnitData.GetHeroData(TroopConfig);
            CustomUnitData unitdata = CustomUnitData.GetUnitData(TroopConfig);
            if(herodata == null || !herodata._Init) {
                // Without initialized hero data the unit data is used, so the hero name shows the
                // unit's name.
                herodata = unitdata;
            }
            if (herodata != null && herodata.CustomizedPortrait != null) {
                // Both portraits are drawn in group color while this card is filled.
                herodata.CustomizedPortrait.UseGroupColor = true;
            }
            if (unitdata != null && unitdata.CustomizedPortrait != null) {
                unitdata.CustomizedPortrait.UseGroupColor = true;
            }

            // Paired with ResetProtraitGroupIDFunc at the end of Init; any early exit between them
            // would skip the reset.
            TroopConfig.UpdateProtraitGroupIDFunc(true);

            // The real group ID is saved so it can be restored after rendering with the override.
            int backupGroupID = TroopConfig.GroupID;
            if(OverrideGroupID >= 0 && OverrideTroopColor) {
                TroopConfig.GroupID = OverrideGroupID;
                // SetUpdateSnapshot follows each GroupID change, both here and on restore.
                TroopConfig.SetUpdateSnapshot();
            }

            // The empty catch swallows any failure while filling the card, so the group restore
            // and reset below still run; the card may be left partly filled.
            try
            {
                string unitCount = TroopConfig.TroopCount.ToString();
                if (TxtUnitCount)
                {
                    TxtUnitCount.text = unitCount;
                }


                if (ImgTroopSnapshot != null)
                {
                    Sprite spriteTroop = TroopConfig.SprTroopSnapshot;
                    if (spriteTroop != null)
                    {
                        // A null sprite leaves the previous image in place.
                        ImgTroopSnapshot.sprite = spriteTroop;
                    }
                }

                if (ImgHeroSnapshot != null)
                {
                    Sprite spriteHero = TroopConfig.SprHeroSnapshot;
                    if (spriteHero != null)
                    {
                        ImgHeroSnapshot.sprite = spriteHero;
                    }
                }

                if (ImgAvatar != null && unitdata != null && unitdata.CustomizedPortrait != null)
                {
                    // The portrait is generated and turned into a new sprite on every Init.
                    unitdata.CustomizedPortrait.GeneratePortrait();
                    ImgAvatar.sprite = MivadorTextureUtility.SpriteFromTexture2D(unitdata.CustomizedPortrait.TPortrait);
                }

                if (TxtUnitName != null && unitdata != null)
                {
                    TxtUnitName.text = unitdata.CustomUnitName;
                }

                if (TxtHeroName != null && herodata != null)
                {
                    TxtHeroName.text = herodata.CustomUnitName;
                }

                if(ArmIcon != null) {
                    ArmIcon.SetArmIcon(TroopConfig.UnitType);
                }

            }
            catch 
            {
            }
            
            if(OverrideGroupID >= 0 && OverrideTroopColor) {
                TroopConfig.GroupID = backupGroupID;
                TroopConfig.SetUpdateSnapshot();
            }

            if(ColorIndicator != null) {
                // The indicator gets the real group and the override, or -1 when the color is not
                // overridden; with OverrideTroopColor set and no override ID it also gets -1.
                ColorIndicator.UpdateIndicator(backupGroupID, OverrideTroopColor ? OverrideGroupID : -1);
            }

            TroopConfig.ResetProtraitGroupIDFunc();
        }

        public void OnCreateTroop()
        {
            // Each handler calls its callback first, then the controller; either may be null.
            ActionOnCreateItem?.Invoke(this);
            _Controller?.OnSelectDefinition(this);
        }

        public void OnDeleteDefinition()
        {
            ActionOnDeleteItem?.Invoke(this);
            _Controller?.OnDeleteDefinition(this);
        }

        public void OnEditDefinition()
        {
            ActionOnEditItem?.Invoke(this);
            _Controller?.OnEditDefinition(this);
        }

        /// <summary>
        /// Highlight objects and the definition button's selected state change together.
        /// </summary>
        public void SetFocus(bool val) {
			if (GOItemFocus != null)
			{				
				foreach (GameObject goFocus in GOItemFocus)
				{
					if (goFocus != null)
					{
                        goFocus.SetActive(val);
					}
				}
			}

            if (DefBtn != null)
            {
                DefBtn.SetSelected(val);
            }
        }

        public void SetPlaceFocus(bool val)
        {
            if (GOItemPlaceFocus != null)
            {
                GOItemPlaceFocus.gameObject.SetActive(val);
            }
        }

        public void OnSelect()
        {
            // Selecting shows only the placement focus, while OnModify shows only the edit focus;
            // OnCancelSelect clears both.
            SetPlaceFocus(true);
        }

        public void OnModify()
        {
            SetFocus(true);
        }

        public void OnCancelSelect()
        {
            SetFocus(false);
            SetPlaceFocus(false);
        }

        public void SetAllowEdit(bool allow)
        {
            if (ButtonEditDefinition != null)
            {
                // Only the edit button's visibility changes; delete and create buttons are
                // untouched.
                ButtonEditDefinition.SetActive(allow);
            }
        }
    }
}
