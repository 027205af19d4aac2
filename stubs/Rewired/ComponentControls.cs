// Stand-in for Rewired's on-screen touch controls and player components. No touch reaches them here, so a button keeps its settings and its events are never raised.
using System;
using UnityEngine;

namespace Rewired.ComponentControls
{
    public class TouchController : MonoBehaviour
    {
    }

    public class TouchInteractable : MonoBehaviour
    {
        public class InteractionStateTransitionEventHandler
        {
        }

        public class VisibilityChangedEventHandler
        {
        }

        public bool interactable = true;
    }

    public class TouchButton : TouchInteractable
    {
        public class AxisValueChangedEventHandler
        {
        }

        public class ButtonValueChangedEventHandler
        {
        }

        public class ButtonDownEventHandler
        {
        }

        public class ButtonUpEventHandler
        {
        }

        public event Action ButtonDownEvent;
        public event Action ButtonUpEvent;

        /// <summary>
        /// Empty in this stub, so nothing is reset; Rewired's TouchButton clears the button's
        /// current value when this is called.
        /// </summary>
        public void ClearValue()
        {
        }
    }

    public class TouchJoystick : TouchInteractable
    {
        public class ValueChangedEventHandler
        {
        }

        public class StickPositionChangedEventHandler
        {
        }

        public class TapEventHandler
        {
        }

        public class TouchStartedEventHandler
        {
        }

        public class TouchEndedEventHandler
        {
        }
    }

    public class TouchPad : TouchInteractable
    {
        public class ValueChangedEventHandler
        {
        }

        public class TapEventHandler
        {
        }

        public class PressDownEventHandler
        {
        }

        public class PressUpEventHandler
        {
        }
    }
}

namespace Rewired.Components
{
    public class PlayerController : MonoBehaviour
    {
        public class ButtonStateChangedHandler
        {
        }

        public class AxisValueChangedHandler
        {
        }

        public class EnabledStateChangedHandler
        {
        }
    }

    public class PlayerMouse : PlayerController
    {
        public class ScreenPositionChangedHandler
        {
        }
    }
}
