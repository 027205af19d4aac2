/*
 * Coordinates a set of value inputs so that starting an edit on one drops the pending edits of the
 * rest. Awake registers every child UI_ScrollValueInput, inactive ones included, and points each
 * one back at this group. When an input enters edit mode, OnSelect discards the pending changes of
 * all the others and shows BtnCancelSelect. That button discards every input's pending change,
 * including the one being edited, and then hides itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_ScrollValueInputGroup : MonoBehaviour
    {
        public List<UI_ScrollValueInput> ListValueInput;

        UI_ScrollValueInput CurrentActiveInput;
        public Button BtnCancelSelect;

        void Awake()
        {
            foreach (var t in GetComponentsInChildren<UI_ScrollValueInput>(true)) {
                if (!ListValueInput.Contains(t)) {
                    ListValueInput.Add(t);
                }

                t.Group = this;
            }

            if (BtnCancelSelect != null) {
                BtnCancelSelect.onClick.RemoveAllListeners();
                BtnCancelSelect.onClick.AddListener(OnCancelSelect);
                BtnCancelSelect.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// A null exclude discards every input in the list.
        /// </summary>
        public void ToggleInActive(UI_ScrollValueInput exclude) {
            foreach (var t in ListValueInput) {
                if (t == exclude) {
                    continue;
                }
                t.DiscardValueChange();
            }
        }

        public void OnCancelSelect() {
            if (BtnCancelSelect != null) {
                BtnCancelSelect.gameObject.SetActive(false);
            }

            ToggleInActive(null);
        }

        public void OnSelect(UI_ScrollValueInput target) {
            ToggleInActive(target);
            if (BtnCancelSelect != null) {
                BtnCancelSelect.gameObject.SetActive(true);
            }
        }
    }
}
