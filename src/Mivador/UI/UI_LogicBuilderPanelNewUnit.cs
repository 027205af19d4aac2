/*
 * Adds a logic unit chosen from the controller's UnitSet. Init lists the unit titles in index
 * order, and confirming passes the selected dropdown index to AddLogicUnit, then hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_LogicBuilderPanelNewUnit : MonoBehaviour
    {
        public UI_MapEditLogicBuilderController _Controller;

        public Dropdown DropdownUnitList;
        public Button BtnConfirm;
        public Button BtnCancel;

        /// <summary>
        /// This goes through _Controller on each access, so the controller must be set before Init.
        /// </summary>
        public LogicUnitSet UnitSet => _Controller.UnitSet;

        public void Init()
        {
            DropdownUnitList.ClearOptions();
            var list = new List<string>();
            // Option i is unit i, which is what lets OnConfirmAdd pass DropdownUnitList.value
            // straight through as the index.
            for (int i = 0; i < UnitSet.UnitCount; i++)
            {
                list.Add(UnitSet[i].UnitTitle);
            }
            DropdownUnitList.AddOptions(list);
        }

        public void OnConfirmAdd()
        {
            var unitIndex = DropdownUnitList.value;
            _Controller.AddLogicUnit(unitIndex);
            
            OnClosePanel();
        }

        public void OnClosePanel()
        {
            gameObject.SetActive(false);
        }
        
    }
}
