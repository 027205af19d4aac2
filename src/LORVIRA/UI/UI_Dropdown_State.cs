/*
 * Keeps a Dropdown highlighted while its list is open and clears the highlight once the list
 * closes. Awake records the dropdown's child count, and Update treats a higher count as the open
 * list. When the count drops back while the dropdown still holds EventSystem selection, Reset
 * sends a synthetic pointer-exit and the selection is cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Dropdown))]
    public class UI_Dropdown_State : MonoBehaviour
    {
        private Dropdown dropdown;
        /// <summary>
        /// Used only when no Dropdown is found; otherwise Awake replaces it with the real child
        /// count.
        /// </summary>
        private int defaultChildCount = 3;

        void Awake()
        {
            dropdown = GetComponentInChildren<Dropdown>();
            if (dropdown) {
                defaultChildCount = dropdown.transform.childCount;
            }
        }

        void Update()
        {
            if (dropdown) {
                if (dropdown.transform.childCount > defaultChildCount) {
                    dropdown.Select();
                } else if (EventSystem.current.currentSelectedGameObject ==
                           dropdown.gameObject) {
                    Reset(dropdown);
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }

        public static void Reset(Dropdown dropdown)
        {
            if (dropdown) {
                // pointerEnter is set to the dropdown itself, so the synthetic event describes the
                // pointer leaving that dropdown.
                var data = new PointerEventData(EventSystem.current) {
                    pointerEnter = dropdown.gameObject
                };
                dropdown.OnPointerExit(data);
            }
        }
    }
}
