// Stand-in for Rewired (input manager): the player input queries, controller-template interfaces and settings types the game names. No Rewired input runs here, so a player reads no axis and no button.
namespace Rewired
{
    public class Player
    {
        public float GetAxis(string actionName)
        {
            return 0f;
        }

        public float GetAxisRaw(string actionName)
        {
            return 0f;
        }

        public bool GetButton(string actionName)
        {
            return false;
        }

        public bool GetButtonDown(string actionName)
        {
            return false;
        }

        public bool GetButtonUp(string actionName)
        {
            return false;
        }
    }

    public interface IControllerTemplate
    {
    }

    public interface IControllerTemplateAxis
    {
    }

    public class AxisCalibration
    {
    }
}

namespace Rewired.ComponentControls.Data
{
    public class CustomControllerSelector
    {
    }

    public class CustomControllerElementSelector
    {
    }

    public class CustomControllerElementTargetSetForFloat
    {
    }
}
