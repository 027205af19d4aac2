/*
 * Tracks a "selected" highlight for buttons. The component shows or hides its GoSelected object.
 * The SetButtonSelected extensions reach it through the IButtonExtensionSelected interface on a
 * GameObject. A ClearSelectedStatus message sent through MessageCenter turns off each registered
 * component whose ToggleGroupName equals the message's string argument.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class ButtonExtensionMB : MonoBehaviour, IButtonExtensionSelected
    {
        public const string ClearSelectedStatus = "ClearSelectedStatus";
        public string ToggleGroupName;
        public GameObject GoSelected;

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }
        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage(ClearSelectedStatus)]
        private void OnMsgClearSelectedStatus(object w, object l)
        {
            try
            {
                var wstr = w as string;
                // The button is cleared only when the argument is a string exactly equal to a
                // non-empty ToggleGroupName. Any other argument, or an empty group name, leaves it
                // unchanged.
                if (null == wstr || string.IsNullOrEmpty(ToggleGroupName) || string.Compare(wstr, ToggleGroupName) != 0)
                    return;

                (this as IButtonExtensionSelected).SetSelectedStatus(false);
            }
            catch
            {
                //ignore
            }
        }

        void IButtonExtensionSelected.SetSelectedStatus(bool selected)
        {
            if (null != GoSelected)
                GoSelected.SetActive(selected);
        }
    }

    public static class ButtonExtension
    {
        public static void SetButtonSelected(this Button btn, bool selected)
        {
            SetButtonSelected(btn.gameObject, selected);
        }

        public static void SetButtonSelected(this GameObject go, bool selected)
        {
            // Does nothing when the object has no component implementing the interface.
            var mb = go.GetComponent<IButtonExtensionSelected>();
            if (null != mb)
                mb.SetSelectedStatus(selected);
        }
    }
}
