/*
 * Offers one toggle for each HeroType except Undefine, and reports the chosen type through
 * OnValueChanged. The toggles are built lazily from a template, once, either in Awake or on the
 * first Init. Init marks the toggle of the starting type and rewires listeners so that only a
 * toggle turning on selects its type.
 */
using System;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitManagement_UnitTypeSelect : MonoBehaviour
    {
        [Serializable]
        public class ItemUnitType
        {
            public HeroKeys.HeroType HeroType;
            public Toggle Toggle;
        }

        public List<ItemUnitType> ListUnitType;

        public GameObject ItemTypeToggle;

        public Action<HeroKeys.HeroType> OnValueChanged;

        public HeroKeys.HeroType CurrentType;

        bool _init;
        void Awake()
        {
            _InitInternal();
        }

        void _InitInternal()
        {
            if (_init)
            {
                return;
            }
            // The inspector list is replaced by generated entries. Without a template the method
            // returns before setting _init, so later calls clear the list and try again.
            ListUnitType.Clear();
            if (ItemTypeToggle == null)
            {
                return;
            }

            var _type = typeof(HeroKeys.HeroType);
            foreach (HeroKeys.HeroType _value in Enum.GetValues(_type))
            {
                // Undefine is not a choice the player can pick.
                if (_value == HeroKeys.HeroType.Undefine)
                {
                    continue;
                }
                var _item = GameObject.Instantiate(ItemTypeToggle, transform);
                _item.SetActive(true);
                var _tog = _item.GetComponent<Toggle>();
                var _icon = _item.GetComponentInChildren<UI_ArmsIcon>();
                // A copy without a UI_ArmsIcon child is still created and shown, but it is not
                // added to the list and so gets no listener.
                if (_icon != null)
                {
                    _icon.SetArmIcon(HeroKeys.GetKeyByType(_value));
                    var _newData = new ItemUnitType();
                    _newData.HeroType = _value;
                    _newData.Toggle = _tog;
                    ListUnitType.Add(_newData);
                }
            }

            _init = true;
        }

        public void Init(HeroKeys.HeroType initType)
        {
            _InitInternal();
            CurrentType = initType;
            foreach (var _item in ListUnitType)
            {
                if (_item.Toggle != null)
                {
                    // Listeners are removed before isOn is set, so marking the starting type does
                    // not fire OnSelectType. This also stops repeated Init calls from stacking
                    // listeners.
                    _item.Toggle.onValueChanged.RemoveAllListeners();
                    _item.Toggle.isOn = _item.HeroType == CurrentType;
                    _item.Toggle.onValueChanged.AddListener((i) =>
                    {
                        if (!i)
                        {
                            return;
                        }
                        // Each listener captures its own _item, so it reports that toggle's type.
                        OnSelectType(_item.HeroType);
                    });
                }
            }
        }

        /// <summary>
        /// Also callable directly. CurrentType is updated even when no listener is set.
        /// </summary>
        public void OnSelectType(HeroKeys.HeroType targetType)
        {
            CurrentType = targetType;
            OnValueChanged?.Invoke(targetType);
        }
    }
}
