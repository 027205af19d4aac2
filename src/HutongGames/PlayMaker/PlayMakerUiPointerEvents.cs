/*
 * Forwards the five Unity UI pointer callbacks (click, down, enter, exit, up) to PlayMaker as
 * matching FSM events. Each handler first stores the pointer data in a static field on the
 * last-pointer-data action, then sends the event. Doing it in this order means the pointer data
 * for that event is already in place when the event goes out.
 */
namespace HutongGames.PlayMaker
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using HutongGames.PlayMaker.Actions;

    [AddComponentMenu("PlayMaker/UI/UI Pointer Events")]
    public class PlayMakerUiPointerEvents : PlayMakerUiEventBase, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            UiGetLastPointerDataInfo.lastPointerEventData = eventData;
            SendEvent(FsmEvent.UiPointerClick);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            UiGetLastPointerDataInfo.lastPointerEventData = eventData;
            SendEvent(FsmEvent.UiPointerDown);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            UiGetLastPointerDataInfo.lastPointerEventData = eventData;
            SendEvent(FsmEvent.UiPointerEnter);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            UiGetLastPointerDataInfo.lastPointerEventData = eventData;
            SendEvent(FsmEvent.UiPointerExit);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            UiGetLastPointerDataInfo.lastPointerEventData = eventData;
            SendEvent(FsmEvent.UiPointerUp);
        }
    }
}
