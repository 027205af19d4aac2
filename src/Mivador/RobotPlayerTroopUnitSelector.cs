/*
 * Shared unit picker for the troop page. Awake builds one toggle per unit in the parent
 * RobotPlayerTroopUnitConfig, all in one ToggleGroup with an extra clear toggle, and tracks the
 * chosen item in m_curUnitSelected. A troop row sets CurrentTroopConfigItem and calls Show with
 * AllUnits to open it. Apply passes the chosen key to that row's AddUnitKey and Cancel discards
 * it; both return to Nothing, clear focus and restore the troop page's buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class RobotPlayerTroopUnitSelector : CurrentBaseT<RobotPlayerTroopUnitSelector>
    {
        public enum RobotPlayerTroopUnitSelectorShowModeEnum
        {
            Nothing = 0,
            AllUnits
        }
        public GameObject GoClear;
        public GameObject GoBtnApply;
        public GameObject GoBtnCancel;

        public RobotPlayerTroopConfigItem CurrentTroopConfigItem { get; set; }

        public GameObject PrefabUnitSelectorItem;
        public Transform RootUnitSelectorItem;

        RobotPlayerTroopUnitSelectorItem m_curUnitSelected;
        List<RobotPlayerTroopUnitSelectorItem> m_listUnitSelectorItems = new();
        protected void Awake()
        {
            base.Awake();
            m_listUnitSelectorItems.Clear();
            var config = GetComponentInParent<RobotPlayerTroopUnitConfig>();
            var toggleGroup = GetComponent<ToggleGroup>();
            GoClear.GetComponentInChildren<Toggle>().group = toggleGroup;
            // Turning the clear toggle on means no unit is chosen. Apply then sends a null key,
            // and the row removes the slot being edited.
            GoClear.GetComponentInChildren<Toggle>().onValueChanged.AddListener((ison) =>
            {
                if (ison)
                    this.m_curUnitSelected = null;
            });
            foreach (var item in config.UnitItems)
            {
                var goBuff = Instantiate(PrefabUnitSelectorItem, RootUnitSelectorItem);
                var toggleBuff = goBuff.GetComponentInChildren<Toggle>();
                toggleBuff.group = toggleGroup;
                var itemB = goBuff.GetComponent<RobotPlayerTroopUnitSelectorItem>();
                itemB.UpdateData(item.Icon, item.Key);
                // Only a toggle turning on updates the choice; the group turns the previous one
                // off.
                toggleBuff.onValueChanged.AddListener((isOn) =>
                {
                    if (isOn)
                        this.m_curUnitSelected = itemB;
                });

                m_listUnitSelectorItems.Add(itemB);
            }

            // Starts closed with no choice.
            Show(RobotPlayerTroopUnitSelectorShowModeEnum.Nothing, null);
        }

        public void OnBtnApplyClicked()
        {
            var gCtrl = GetComponent<ToggleGroup>();
            if (null != this.CurrentTroopConfigItem)
            {
                // Uses the index the row recorded when it opened the selector.
                CurrentTroopConfigItem.AddUnitKey(CurrentTroopConfigItem.CurrentOperationItemIndex, m_curUnitSelected?.Key);
            }
            Show(RobotPlayerTroopUnitSelectorShowModeEnum.Nothing, null);
            CurrentBaseT<RobotPlayerTroopConfig>.current.GoFocus = null;
            if (null != CurrentBaseT<RobotPlayerTroopConfig>.current)
            {
                CurrentBaseT<RobotPlayerTroopConfig>.current.RestoreAllButtonsInteractable();
            }
        }
        /// <summary>
        /// Leaves the row unchanged. The pending choice is dropped when Show switches back to the
        /// clear toggle.
        /// </summary>
        public void OnBtnCancelClicked()
        {
            Show(RobotPlayerTroopUnitSelectorShowModeEnum.Nothing, null);
            CurrentBaseT<RobotPlayerTroopConfig>.current.GoFocus = null;
            if (null != CurrentBaseT<RobotPlayerTroopConfig>.current)
            {
                CurrentBaseT<RobotPlayerTroopConfig>.current.RestoreAllButtonsInteractable();
            }
        }

        /// <summary>
        /// Nothing turns the clear toggle on, which drops any choice, and hides the action buttons
        /// while still listing units without their buttons. AllUnits preselects the unit whose key
        /// equals unitkeySelected, or the clear toggle when none matches. It then disables the
        /// troop page's buttons until Apply or Cancel restores them.
        /// </summary>
        public void Show(RobotPlayerTroopUnitSelectorShowModeEnum showMode, string unitkeySelected)
        {
            switch (showMode)
            {
                case RobotPlayerTroopUnitSelectorShowModeEnum.Nothing:
                    {
                        GoClear.GetComponentInChildren<Toggle>(true).isOn = true;
                        GoClear.SetActive(false);
                        GoBtnApply.SetActive(false);
                        GoBtnCancel.SetActive(false);
                        foreach (var item in m_listUnitSelectorItems)
                        {
                            item.ShowBtn(false);
                            item.gameObject.SetActive(true);
                        }
                        break;
                    }
                case RobotPlayerTroopUnitSelectorShowModeEnum.AllUnits:
                    {
                        GoClear.SetActive(true);
                        GoBtnApply.SetActive(true);
                        GoBtnCancel.SetActive(true);
                        var matched = false;
                        foreach (var item in m_listUnitSelectorItems)
                        {
                            item.ShowBtn(true);
                            item.gameObject.SetActive(true);
                            if (item.Key == unitkeySelected)
                            {
                                // If several items share the key, each is turned on in turn and
                                // the group leaves the last one on.
                                item.GetComponentInChildren<Toggle>(true).isOn = true;
                                matched = true;
                            }
                        }
                        if (!matched)
                        {
                            GoClear.GetComponentInChildren<Toggle>(true).isOn = true;
                        }
                        if (null != CurrentBaseT<RobotPlayerTroopConfig>.current)
                        {
                            CurrentBaseT<RobotPlayerTroopConfig>.current.DisableAllButtons();
                        }
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
