
/*
 * Tavern panel that hosts the candidate panels; releasing Escape closes it through PanelBaseView.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Mivador.UI
{
    public class UI_Panel_TavernV2 : PanelBaseView
    {
        #region Unity event functions
        protected void Update()
        {
            if(Input.GetKeyUp(KeyCode.Escape))
            {
                ClosePanel();
            }
        }
        #endregion
    }
}
