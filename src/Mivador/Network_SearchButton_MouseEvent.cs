/*
 * Turns Unity's pointer enter, exit and click callbacks on this object into plain Action fields. A
 * component such as Network_SearchButton can then subscribe without implementing the handler
 * interfaces itself. Actions that are not set are skipped by the null-conditional invoke.
 */
namespace Mivador
{
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class Network_SearchButton_MouseEvent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        public Action OnPointerEnter;
        public Action OnPointerExit;
        public Action OnPointerClick;
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            OnPointerClick?.Invoke();
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            OnPointerEnter?.Invoke();
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            OnPointerExit?.Invoke();
        }
    }
}
