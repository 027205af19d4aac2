/*
 * Runs the new-custom-unit step. OnInitData builds a CustomUnitData from the first troop entry's
 * key, gives it a unique ID, sets the type selector and draws the portrait. It also registers an
 * escape action that discards the edit. Picking another type reloads the same data object from
 * that type's key and redraws the portrait. OnConfirmInit hands the data to the unit detail tab,
 * and Awake starts the panel hidden.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Mivador.UI
{
    public class UI_UnitManagement_UnitInit : MonoBehaviour
    {
        public Image ImgPortraitPreview;
        public UI_UnitManagement_UnitTypeSelect TypeSelect;

        public UI_UnitManagement_UnitDetail TabUnitDetail;

        CustomUnitData _data;

        void Awake()
        {
            if (TypeSelect != null)
            {
                TypeSelect.OnValueChanged = OnChangeUnitType;
            }
            this.gameObject.SetActive(false);
        }

        public void OnInitData()
        {
            _data = new CustomUnitData();

            // TroopDataMgr's ListData must hold at least one entry.
            _data.LoadFromUnitKey(CurrentBaseT<TroopDataMgr>.current.ListData[0].Key,false,false);
            
            TabUnitDetail.EditView.SetUniqueUnitID(_data);
            
            if (TypeSelect != null)
            {
                TypeSelect.Init(_data.UnitType);
            }
            UpdateUI();

            MapEditEscapeController.current.RegisterAction(TabUnitDetail.OnDiscardEdit, "UNIT_CREATE", "UNIT_MANAGEMENT");
            
            Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_UNIT_MANAEMENT_UNIT_DETAIL_INIT");
        }

        public void UpdateUI()
        {
            if (_data != null)
            {
                // The old portrait is freed before a new one is generated on each refresh.
                _data.CustomizedPortrait.FreePortrait();
                _data.CustomizedPortrait.GeneratePortrait();
                if (ImgPortraitPreview != null)
                {
                    ImgPortraitPreview.sprite = MivadorTextureUtility.SpriteFromTexture2D(_data.CustomizedPortrait.TPortrait);
                }
            }
        }

        void OnChangeUnitType(HeroKeys.HeroType type)
        {
            // A type change before OnInitData only refreshes the UI, which then does nothing
            // because _data is null.
            if (_data != null)
            {
                _data.LoadFromUnitKey(HeroKeys.GetKeyByType(type),false,false);
            }
            UpdateUI();
        }

        public void OnConfirmInit()
        {
            if (TabUnitDetail != null)
            {
                TabUnitDetail.OnConfirmInit(_data);
            }
        }
    }
}
