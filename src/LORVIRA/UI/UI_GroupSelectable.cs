/*
 * Forwards the pointer events it receives to a list of Selectables, so the whole group reacts as
 * one control when any part of it is pressed, released, entered or exited.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LORVIRA.UI
{

    [DisallowMultipleComponent]
    public class UI_GroupSelectable : MonoBehaviour,
        IPointerEnterHandler, IPointerExitHandler,
        IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private Selectable[] selectables;

        /// <summary>
        /// Down and up pass the received event data through unchanged to every selectable.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            for (var i = 0; i < selectables.Length; i++)
            {
                selectables[i].OnPointerDown(eventData);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            for (var i = 0; i < selectables.Length; i++)
            {
                selectables[i].OnPointerUp(eventData);
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            // A fresh event, reused across the loop, names each selectable's own object as the
            // entered one, rather than the object that actually received the pointer.
            var evt = new PointerEventData(EventSystem.current);
            for (var i = 0; i < selectables.Length; i++)
            {
                var select = selectables[i];
                evt.pointerEnter = select.gameObject;

                select.OnPointerEnter(evt);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // Uses the same per-selectable event as OnPointerEnter.
            var evt = new PointerEventData(EventSystem.current);
            for (var i = 0; i < selectables.Length; i++)
            {
                var select = selectables[i];
                evt.pointerEnter = select.gameObject;

                select.OnPointerExit(evt);
            }
        }
    }
}
