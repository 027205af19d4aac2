/*
 * Name entry dialog for a save slot. Show remembers the slot index and fills in the field. OK or
 * Enter hides the dialog and passes the slot index and name to OnInputName; Escape hides it
 * without calling anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_InputName : MonoBehaviour
    {
        public InputField TxtName;
        public Action<int/*Slot Index*/, string/*new name*/> OnInputName;
        private int _lastSlotIndex;
        public void OnClickOK()
        {
            gameObject.SetActive(false);
            // Empty text, or the literal "Empty", becomes "NO Name".
            var newname = string.IsNullOrEmpty(TxtName.text) || TxtName.text == "Empty" ? "NO Name" : TxtName.text;
            OnInputName?.Invoke(_lastSlotIndex, newname);
        }

        public void Show(int slotIndex, GameSaveSlotInformation info)
        {
            _lastSlotIndex = slotIndex;
            // A null info fills in prompt text, which becomes the name if it is confirmed
            // unchanged.
            TxtName.text = null == info ? "输入存档描述" : info.Name;
            gameObject.SetActive(true);
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))//Esc
            {
                gameObject.SetActive(false);
                return;
            }
            if (Input.GetKeyDown(KeyCode.Return))//Enter
            {
                OnClickOK();
                return;
            }

        }
    }
}
