/*
 * Shows or hides the menu canvas when the SHOW or HIDE message strings defined beside it are
 * received. The handlers are registered with the message center in Awake and removed in OnDestroy.
 */
using UnityEngine;

namespace Mivador.UI
{
    /// <summary>
    /// **Core** 
    /// GameMenu
    /// </summary>
    public class UI_GameMenu : MonoBehaviour
    {

        [SerializeField]
        protected Canvas MenuCanvas;

        [OnMessage(UI_GameMenuMessage.SHOW)]
        protected void OnShowMenu(object w = null, object l = null)
        {
            // Only the canvas is enabled or disabled, so the object and its scripts stay active
            // while the menu is hidden.
            MenuCanvas.enabled = true;
        }

        [OnMessage(UI_GameMenuMessage.HIDE)]
        protected void OnHideMenu(object w = null, object l = null)
        {
            MenuCanvas.enabled = false;
        }

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
    }

    /// <summary>
    ///  MenuCanvas MSG Reference
    /// </summary>
    public class UI_GameMenuMessage
    {
        public const string HIDE = "WM_UI_GAMEMENU_HIDE";
        public const string SHOW = "WM_UI_GAMEMENU_SHOW";
    }

}
