/*
 * Binds one pooled bubble button to a ButtonItem: it sets the caption and icon, and wires the
 * click to the item's action after first leaving possess camera mode if the current controller is
 * in it.
 */
using UnityEngine;
using UnityEngine.UI;

using Mivador.Unit;

namespace Mivador.UI
{
    public class BubbleButtonItem : MonoBehaviour
    {
        public Button BtnDoAction;              // 會在角色上顯示的按鍵物件
        public Text TxtButtonTitle;             // 會在角色上顯示的按鍵物件文字
        public Image ImgButtonIcon;             // 會在角色上顯示的按鍵 icon
        public ButtonBubbleView.ButtonItem Item;

        public void Init(ButtonBubbleView.ButtonItem item)
        {
            if (item == null)
            {
                return;
            }

            this.Item = item;

            if (this.BtnDoAction != null)
            {
                // ButtonBubbleView reuses these items, so old listeners are cleared to keep one
                // handler per click.
                this.BtnDoAction.onClick.RemoveAllListeners();
                this.BtnDoAction.onClick.AddListener(() =>
                {
                    // The lambda uses the item passed to Init; a null item returns early and
                    // leaves the previous binding active.
                    var current = CurrentBaseT<PlatformSpecificController>.current;

                    if (current && current.CurrentCameraControllerState == PlatformSpecificController.CameraControllerState.Possess)
                    {
                        current.SwitchPossessMode();
                    }

                    item.ActOnButtonClick?.Invoke();
                });
            }
                
            if (this.TxtButtonTitle != null)
            {
                this.TxtButtonTitle.text = item.ItemTitle;
            }

            if (this.ImgButtonIcon != null)
            {
                this.ImgButtonIcon.sprite = item.SprButtonIcon;
            }
        }
    }
}
