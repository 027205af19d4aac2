/*
 * Creates a process bound to a trigger. Init lists the title of each trigger in the controller's
 * TriggerSet by index, so the dropdown value is the trigger index passed to CreateProcess. Name
 * edits gate the confirm button through ValidateProcessName. Confirming creates the process and
 * hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_LogicBuilderPanelNewProcess : MonoBehaviour
    {
        public UI_MapEditLogicBuilderController _Controller;
        public UI_MapEditProcessList _ProcessList;

        public Dropdown DropdownTriggerList;
        public InputField InputTriggerName;
        public Button BtnConfirm;
        public Button BtnCancel;

        /// <summary>
        /// This is read through _Controller on every access, so the controller must be assigned
        /// before Init runs.
        /// </summary>
        public LogicTriggerSet TriggerSet => _Controller.TriggerSet;

        private void Awake()
        {
            
        }

        public void Init()
        {
            DropdownTriggerList.ClearOptions();
            var list = new List<string>();
            // Options are added in index order 0..TriggerCount-1, which keeps dropdown value i
            // equal to trigger index i.
            for (int i = 0; i < TriggerSet.TriggerCount; i++)
            {
                list.Add(TriggerSet[i].TriggerTitle);
            }
            DropdownTriggerList.AddOptions(list);
            
            // Clearing the listeners first keeps repeated Init calls from adding OnChangeName more
            // than once.
            InputTriggerName.onValueChanged.RemoveAllListeners();
            InputTriggerName.onValueChanged.AddListener(OnChangeName);
            
            InputTriggerName.text = "";
            // Validating the empty name directly fixes the confirm button's starting state even if
            // no change event fired.
            OnChangeName("");
        }

        public void OnChangeName(string name)
        {
            BtnConfirm.interactable = _Controller.ValidateProcessName(name);
        }

        public void OnConfirmAdd()
        {
            var triggerIndex = DropdownTriggerList.value;
            var name = InputTriggerName.text;
            _Controller.CreateProcess(triggerIndex, name);
            OnClosePanel();
        }


        public void OnClosePanel()
        {
            gameObject.SetActive(false);
        }
    }
}
