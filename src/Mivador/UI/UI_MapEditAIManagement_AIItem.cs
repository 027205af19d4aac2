/*
 * A list row for one AI set that shows the set's name and its tinted icon on both a normal and a
 * reverse image, and passes toggle and delete events on to callbacks. Init fills the visuals, or
 * shows a "MISSING" text with hidden icons when data is null, and then turns the toggle off
 * without notifying. SetItemIsOn lets a caller change the toggle with the selection callback
 * silenced, and turns notification back on afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_AIItem : MonoBehaviour
    {
        public Toggle    ToggleItem;
        public Text      TxtAIName;
        public Image     ImgAIIcon;
        public Image     ImgAIIconReverse;
        public Color     ColorMultiplier;

        public Action<bool> ActionOnItemSelected;
        public Action       ActionOnItemDeleted;

        /// <summary>
        /// Gates ActionOnItemSelected; it is false only while SetItemIsOn runs with notify false.
        /// </summary>
        private bool _notify = true;

        public void Init(MapEditAIUnitSetSaveData data)
        {
            if (data == null)
            {
                if (TxtAIName != null)
                {
                    TxtAIName.text = "MISSING";
                }
                if (ImgAIIcon != null)
                {
                    ImgAIIcon.gameObject.SetActive(false);
                }
                if (ImgAIIconReverse != null)
                {
                    ImgAIIconReverse.gameObject.SetActive(false);
                }
            }
            else
            {
                if (TxtAIName != null)
                {
                    TxtAIName.text = data.AISetName;
                }
                if (ImgAIIcon != null)
                {
                    ImgAIIcon.gameObject.SetActive(true);
                    ImgAIIcon.sprite = data.SetIcon;
                    // Unity multiplies colors component by component, so a white set color with a
                    // multiplier of (1, 1, 1, 0.5) gives half-transparent white.
                    ImgAIIcon.color = data.SetColor * ColorMultiplier;
                }
                if (ImgAIIconReverse != null)
                {
                    ImgAIIconReverse.gameObject.SetActive(true);
                    ImgAIIconReverse.sprite = data.SetIcon;
                    ImgAIIconReverse.color = data.SetColor * ColorMultiplier;
                }
            }

            // Every Init ends with the toggle off and no callback fired, so a reused row never
            // keeps an earlier selection.
            SetItemIsOn(false, false);
        }

        public void SetItemIsOn(bool isOn, bool notify)
        {
            _notify = notify;
            if (ToggleItem != null)
            {
                // Assigning the value a Toggle already holds does not raise onValueChanged, so the
                // selection handler is called directly here; with notify false it still stays
                // silent.
                if (ToggleItem.isOn == isOn)
                {
                    OnSelectItem(isOn);
                }
                ToggleItem.isOn = isOn;
            }
            // Reset so that later user clicks always notify.
            _notify = true;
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
    }
}
