/*
 * Displays one entry in a unit list. Init fills the name, avatar, scaled preview image and arms
 * icon, joins the nearest parent ToggleGroup, and keeps the given data plus a generated preview
 * save data. Selection goes to BaseView and ActionOnSelected. The _initCurrent flag blocks
 * selection raised while Init runs. Selecting also updates the config toggle's visual for units
 * that may be edited.
 */
using System;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitManagement_UnitItem : MonoBehaviour
    {
        [Serializable]
        public class ItemUnitScaler
        {
            public HeroKeys.HeroType UnitType;
            public float Scaler = 1.0f;
        }
        
        public IUnitSelect BaseView;
        public Text TxtUnitName;
        public Text TxtUnitNameReverse;
        public Image ImgUnitAvatar;
        public Image ImgUnitPreview;
        public UI_ArmsIcon UnitArmsIcon;
        public UI_ConfigTabToggle TogConfigs;
        public Toggle TogUnit;

        public UI_UnitManagementBaseView.UnitListSetItem ItemSet;

        public CustomUnitData Data;
        [HideInInspector]
        public HeroSaveData PreviewData;

        public Action<UI_UnitManagement_UnitItem> ActionOnSelected;
        public Action<UI_UnitManagement_UnitItem> ActionOnChangeSet;
        
        /// <summary>
        /// False for null Data, for units that disallow edits, and for editor units.
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                return Data != null && (Data.allowEdit && !Data.editorUnit);
            }
        }

        bool _init = false;
        /// <summary>
        /// True only while Init runs. Changing TogUnit inside Init can raise its event, and
        /// OnSelectUnit ignores it.
        /// </summary>
        bool _initCurrent = false;
        void Awake()
        {
            _Init();
        }

        void _Init()
        {
            if (_init)
            {
                return;
            }
            _init = true;
        }

        public void Init(CustomUnitData ld)
        {
            _Init();
            _initCurrent = true;
            CustomUnitData data = ld;
            if (!ld._Init)
            {
                // Uninitialized data is displayed through the default unit for its type, while
                // Data still keeps the object that was passed in.
                data = CurrentBaseT<TroopDataMgr>.current.DefaultUnitDataByKey(ld.UnitType);
            }
            TxtUnitName.text = data.CustomUnitName;
            if (TxtUnitNameReverse != null)
            {
                TxtUnitNameReverse.text = data.CustomUnitName;
            }
            if (ImgUnitAvatar != null)
            {
                ImgUnitAvatar.sprite = data.SprUnitPortrait;
            }
            if (ImgUnitPreview != null)
            {
                var _initScaler = 1.0f;
                if (BaseView != null)
                {
                    // The preview scale comes from the per-type snapshot config and defaults to 1.
                    // A Scaler of 0.8 gives a localScale of (0.8, 0.8, 0.8).
                    var _configData = BaseView.Preferences.GetSnapshotConfig(data.UnitType);
                    if (_configData != null)
                    {
                        _initScaler = _configData.Scaler;
                    }
                }
                ImgUnitPreview.sprite = data.SprUnitPreview;
                ImgUnitPreview.transform.localScale = Vector3.one * _initScaler;
            }
            if (UnitArmsIcon != null)
            {
                UnitArmsIcon.SetArmIcon(data.UnitKey);
            }
            
            if (TogUnit != null)
            {
                // The search includes this object and inactive parents. The toggle is turned off
                // before joining the group, so the item starts unselected.
                var _parentTogGroup = GetComponentInParent<ToggleGroup>(true);
                TogUnit.isOn = false;
                TogUnit.group = _parentTogGroup;
            }
            
            Data = ld;
            PreviewData = data?.GeneratePreviewSaveData();
            _initCurrent = false;
        }
        
        /// <summary>
        /// Builds the item from the default unit data for the type.
        /// </summary>
        public void Init(HeroKeys.HeroType unitType)
        {
            Init(CurrentBaseT<TroopDataMgr>.current.DefaultUnitDataByKey(unitType));
        }

        public void OnChangeUnitSet()
        {
            ActionOnChangeSet?.Invoke(this);
        }

        public void OnSelectUnit()
        {
            if (_initCurrent)
            {
                return;
            }
            if (BaseView != null)
            {
                BaseView.OnSelectUnit(this);
            }
            ActionOnSelected?.Invoke(this);
        }

        /// <summary>
        /// Deselecting does not call the select path but still updates the config toggle's visual.
        /// The tutorial request runs whenever the unit is editable, even on deselect.
        /// </summary>
        public void OnSelectUnit(bool select)
        {
            if (select)
            {
                OnSelectUnit();
            }
            if (TogConfigs != null)
            {
                TogConfigs.InverseToggleVisualize(select && AllowEdit);

                if (AllowEdit)
                {
                    Share<UI_TutorialPanelMgr>.shared.ShowTutorial("EDITOR_UNIT_MANAEMENT_UNIT_MOVE_SET");
                }
            }
        }

        public void OnSelect()
        {
            if (TogUnit != null)
            {
                // Setting isOn to true when it is already true raises no event, so an already-on
                // item is selected directly. Otherwise turning the toggle on lets its event drive
                // the selection.
                if (TogUnit.isOn)
                {
                    OnSelectUnit(true);
                    return;
                }
                TogUnit.isOn = true;
            }
        }
    }
}
