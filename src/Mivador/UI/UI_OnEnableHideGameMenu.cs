using UnityEngine;

namespace Mivador.UI
{
    /// <summary>
    /// **Core**
    /// 
    /// Hide Menu when enable a current object; 
    /// Show Menu when disable a current object;
    /// </summary>
    public class UI_OnEnableHideGameMenu : MonoBehaviour
    {

        void OnEnable()
        {
            // Each enable sends a hide and each disable a show; with two such objects active,
            // disabling one shows the menu again.
            Share<MessageCenter>.shared.SendMessage(UI_GameMenuMessage.HIDE);
        }

        void OnDisable()
        {
            Share<MessageCenter>.shared.SendMessage(UI_GameMenuMessage.SHOW);
        }

    }

}
