/*
 * Relays a ScrollRect's scroll position changes to PlayMaker. Initialize subscribes once, falling
 * back to a ScrollRect on the same GameObject if none is assigned. OnDisable unsubscribes and
 * resets the flag so a later Initialize can subscribe again. Each change stores the Vector2
 * position in the FSM event data before sending the Vector2-changed event.
 */
namespace HutongGames.PlayMaker
{
    using UnityEngine;
    using UnityEngine.UI;

    [AddComponentMenu("PlayMaker/UI/UI Vector2 Value Changed Event")]
    public class PlayMakerUiVector2ValueChangedEvent : PlayMakerUiEventBase
    {
        public ScrollRect scrollRect;

        protected override void Initialize()
        {
            if (initialized)
                return;

            initialized = true;

            if (scrollRect == null)
                scrollRect = GetComponent<ScrollRect>();

            if (scrollRect != null)
                scrollRect.onValueChanged.AddListener(OnValueChanged);
        }

        protected void OnDisable()
        {
            initialized = false;

            if (scrollRect != null)
                scrollRect.onValueChanged.RemoveListener(OnValueChanged);
        }

        void OnValueChanged(Vector2 value)
        {
            Fsm.EventData.Vector2Data = value;
            SendEvent(FsmEvent.UiVector2ValueChanged);
        }
    }
}
