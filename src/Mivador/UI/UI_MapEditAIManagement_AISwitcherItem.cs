/*
 * A list row for one AI switcher that shows the switcher unit's title and the AI set its saved
 * data switches to, with that set's icon tinted on two images. It also forwards toggle and delete
 * events to callbacks. Init resolves the target through Controller by ID. It does nothing when
 * unit or data is null, and it leaves the target text and icons untouched when Controller is
 * unset. OnSetToggle changes the toggle while temporarily silencing OnSelectItem.
 */
using System;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_AISwitcherItem : MonoBehaviour
    {
        /// <summary>
        /// Used only in Init to resolve data.SwitchTarget to an AI set.
        /// </summary>
        public UI_MapEditAIManagementController Controller;

        public Action<bool> ActionOnItemSelected;

        public Action       ActionOnItemDeleted;

        public Text         TxtSwitcherName;
        public Text         TxtSwitcherTarget;
        public Image        ImgSwitcherTargetIcon;
        public Image        ImgSwitcherTargetIconInverse;
        public Color        ColSwitcherIconMutiplier;
        public Toggle       TogItem;

        private bool        _notify = true;

        public void Init(MapEditAISwitcherUnit unit, MapEditAISwitcherSaveData data, bool isAbility)
        {
            // The early return leaves whatever the row showed before, including the title.
            if (unit == null || data == null)
            {
                return;
            }
            if (TxtSwitcherName != null)
            {
                TxtSwitcherName.text = unit.UnitTitle;
            }

            if (Controller != null)
            {
                (int index, MapEditAIUnitSetSaveData aiSet) = Controller.GetAIByID(data.SwitchTarget, isAbility);
                // Only the set returned by GetAIByID is used, not the index; isAbility is
                // forwarded unchanged.
                if (TxtSwitcherTarget != null)
                {
                    // There are three outcomes: a resolved set shows its name, a null or empty
                    // target ID shows "-", and a non-empty ID with no matching set shows
                    // "MISSING".
                    if (aiSet != null)
                    {
                        TxtSwitcherTarget.text = aiSet.AISetName;
                    }
                    else if (string.IsNullOrEmpty(data.SwitchTarget))
                    {
                        TxtSwitcherTarget.text = "-";
                    }
                    else
                    {
                        TxtSwitcherTarget.text = "MISSING";
                    }
                }

                if (ImgSwitcherTargetIcon != null)
                {
                    // The icons are hidden whenever no set resolves, whether the ID is empty or
                    // unmatched.
                    if (aiSet != null)
                    {
                        ImgSwitcherTargetIcon.gameObject.SetActive(true);
                        ImgSwitcherTargetIcon.sprite = aiSet.SetIcon;
                        ImgSwitcherTargetIcon.color = aiSet.SetColor * ColSwitcherIconMutiplier;
                    }
                    else
                    {
                        ImgSwitcherTargetIcon.gameObject.SetActive(false);
                    }
                }

                if (ImgSwitcherTargetIconInverse != null)
                {
                    if (aiSet != null)
                    {
                        ImgSwitcherTargetIconInverse.gameObject.SetActive(true);
                        ImgSwitcherTargetIconInverse.sprite = aiSet.SetIcon;
                        ImgSwitcherTargetIconInverse.color = aiSet.SetColor * ColSwitcherIconMutiplier;
                    }
                    else
                    {
                        ImgSwitcherTargetIconInverse.gameObject.SetActive(false);
                    }
                }
            }
        }

        public void OnSelectItem(bool isOn)
        {
            if (_notify)
            {
                ActionOnItemSelected?.Invoke(isOn);
            }
        }

        public void OnDeleteItem()
        {
            ActionOnItemDeleted?.Invoke();
        }

        /// <summary>
        /// Unlike AIItem.SetItemIsOn, this method does not call OnSelectItem directly when the
        /// toggle already holds isOn, so no callback fires in that case.
        /// </summary>
        public void OnSetToggle(bool isOn, bool notify)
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
