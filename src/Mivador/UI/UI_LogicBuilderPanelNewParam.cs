/*
 * Lets the user add a typed parameter. Init fills the dropdown with the EnumParamType names and
 * builds ListParamType in the same order, so a dropdown index maps directly to a type. Each name
 * edit enables or disables the confirm button through the controller's ValidateParamName.
 * Confirming hands the type and name to the controller's AddParam and then hides the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_LogicBuilderPanelNewParam : MonoBehaviour
    {
        public UI_MapEditLogicBuilderController _Controller;

        public Dropdown DropdownParamType;
        public InputField InputParamName;
        public Button BtnConfirm;
        public Button BtnCancel;

        public List<EnumParamType> ListParamType;

        public void Awake()
        {
        }

        public void Init()
        {
            DropdownParamType.ClearOptions();
            // Enum.GetNames and the Parse loop share one order, so ListParamType[i] is the value
            // shown at option i.
            var names = new List<string>(Enum.GetNames(typeof(EnumParamType)));
            ListParamType = new List<EnumParamType>();
            foreach (var name in names)
            {
                ListParamType.Add(Enum.Parse<EnumParamType>(name));
            }

            DropdownParamType.AddOptions(names);

            // Listeners are removed first so that calling Init again does not stack duplicate
            // OnChangeName handlers.
            InputParamName.onValueChanged.RemoveAllListeners();
            InputParamName.onValueChanged.AddListener(OnChangeName);

            InputParamName.text = "";
            // The direct call sets the button state for the empty name even when setting the text
            // raised no change event.
            OnChangeName("");
        }

        public void OnChangeName(string name)
        {
            BtnConfirm.interactable = _Controller.ValidateParamName(name);
        }

        public void OnConfirm()
        {
            var type = ListParamType[DropdownParamType.value];
            var name = InputParamName.text;
            _Controller.AddParam(type, name);
            OnClosePanel();
        }

        public void OnClosePanel()
        {
            gameObject.SetActive(false);
        }
    }
}
