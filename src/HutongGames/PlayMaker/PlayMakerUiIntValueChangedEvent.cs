/*
 * Relays a Dropdown's value changes to PlayMaker. Initialize subscribes once, falling back to a
 * Dropdown on the same GameObject if none is assigned. OnDisable unsubscribes and clears the flag
 * so a later Initialize subscribes again. Each change stores the selected index in the FSM event
 * data before sending the int-changed event.
 */
namespace HutongGames.PlayMaker
{
    using UnityEngine;
    using UnityEngine.UI;

    [AddComponentMenu("PlayMaker/UI/UI Int Value Changed Event")]
    public class PlayMakerUiIntValueChangedEvent : PlayMakerUiEventBase
    {
        public Dropdown dropdown;

        protected override void Initialize()
        {
            if (initialized)
                return;

            initialized = true;

            if (dropdown == null)
                dropdown = GetComponent<Dropdown>();

            if (dropdown != null)
                dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        protected void OnDisable()
        {
            initialized = false;

            if (dropdown != null)
                dropdown.onValueChanged.RemoveListener(OnValueChanged);
        }

        void OnValueChanged(int value)
        {
            Fsm.EventData.IntData = value;
            SendEvent(FsmEvent.UiIntValueChanged);
        }
    }
}
