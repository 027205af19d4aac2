/*
 * Shows one row in the ability AI list, with one unit's ability summary. Init finds the parameter
 * named NAME_ABILITY_DATA and converts its stored string into an AbilitySaveData. It then fills
 * the ability name, cooldown, range and max count, and shows "-" for anything missing. Toggling
 * and deleting are forwarded to the owner's callbacks with the row's data. SetItemIsOn can change
 * the toggle without forwarding, and CheckItem flags abilities missing from a given list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_AbilityItem : MonoBehaviour
    {
        public MapEditAIUnitSaveData Data;
        public System.Action<bool, MapEditAIUnitSaveData> ActionOnItemSelected;
        public System.Action<MapEditAIUnitSaveData> ActionOnItemDelete;

        public Text TxtAbilityCD;
        public Text TxtAbilityMaxCount;
        public Text TxtAbilityRange;
        
        [Space(10)]
        public Toggle TogItem;
        public UI_UnitManagement_AbilityItem AbilityItem;
        public Image ImgAbilityError;
        public void Init(MapEditAIUnitSaveData data)
        {
            Data = data;

            // data must not be null. A missing parameter only makes Find return null, which leaves
            // every field as "-".
            var _pabi = data.ListParams.Find(i => i.ParamName == MapEditAIAbilityUnit.NAME_ABILITY_DATA);
            AbilitySaveData _ab = null;
            string _cd;
            string _range;
            if (_pabi != null)
            {
                var _pabiCCAbility = LogicUnitUtilities.ValueFromStr(_pabi.ParamValue, _pabi.ParamType, false, out var _);
                // A converted value that is not an AbilitySaveData also leaves _ab null.
                _ab = _pabiCCAbility as AbilitySaveData;
            }

            if (_ab == null || !_ab.DictProperties.Dict.TryGetValue(MapEditAIAbilityUnit.PROP_ABILITY_CD, out _cd))
            {
                _cd = "-";
            }
            
            if (_ab == null || !_ab.DictProperties.Dict.TryGetValue(MapEditAIAbilityUnit.PROP_ABILITY_RANGE, out _range))
            {
                _range = "-";
            }
            else
            {
                // The range is stored as a vector string and shown as "x - y", so x 1 and y 5 read
                // "1 - 5".
                var _v2 = LogicUnitUtilities.Str2Vector2(_range);
                _range = $"{_v2.x} - {_v2.y}";
            }

            if (AbilityItem != null)
            {
                if (_ab != null)
                {
                    AbilityItem.Ability = _ab.AbilityName;                
                }
                else
                {
                    AbilityItem.Ability = "";
                }
            }

            if (TxtAbilityMaxCount != null)
            {
                if (_ab != null)
                {
                    // A count of -1 or below shows as unlimited. Zero shows as "0".
                    if (_ab.Count > -1)
                    {
                        TxtAbilityMaxCount.text = _ab.Count.ToString();
                    }
                    else
                    {
                        TxtAbilityMaxCount.text = "∞";
                    }
                }
                else
                {
                    TxtAbilityMaxCount.text = "-";
                }
            }

            if (TxtAbilityCD != null)
            {
                TxtAbilityCD.text = _cd;
            }

            if (TxtAbilityRange != null)
            {
                TxtAbilityRange.text = _range;
            }
        }

        public void OnItemSelect(bool isOn)
        {
            // Skipped while SetItemIsOn is changing the toggle with notify false.
            if (!_notify)
            {
                return;
            }
            ActionOnItemSelected?.Invoke(isOn, Data);
        }

        public void OnItemDelete()
        {
            ActionOnItemDelete?.Invoke(Data);
        }

        public void SetItemError(bool error)
        {
            if (ImgAbilityError != null)
            {
                ImgAbilityError.gameObject.SetActive(error);
            }
        }

        public void CheckItem(List<string> listValidAbilities)
        {
            // A null list leaves the error marker as it was.
            if (listValidAbilities != null)
            {
                if (AbilityItem != null)
                {
                    SetItemError(!listValidAbilities.Contains(AbilityItem.Ability));
                }
            }
        }

        bool _notify = true;
        /// <summary>
        /// Toggle.isOn raises its value-changed event synchronously when the value changes. If
        /// OnItemSelect is hooked to that event, it sees the temporary flag, and the flag is always
        /// set back to true afterwards.
        /// </summary>
        public void SetItemIsOn(bool isOn, bool notify)
        {
            _notify = notify;
            if (TogItem != null)
            {
                TogItem.isOn = isOn;
            }
            _notify = true;
        }
    }
}
