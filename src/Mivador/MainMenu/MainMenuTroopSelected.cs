/*
 * One slot of the selected-team bar. UpdateUI binds the slot to an item and adopts that item's
 * avatar as a child, or hides its buttons when given no avatar. Cancel clears the bound item's
 * Selected flag and broadcasts a selection change, and select broadcasts a focus change carrying
 * the bound item so the preparation screen can jump to it.
 */
using UnityEngine;

namespace Mivador.MainMenu
{
    public class MainMenuTroopSelected : MonoBehaviour
    {
        public UnityEngine.UI.Image HeroAvatar;
        public UnityEngine.UI.Button BtnCancel;
        public UnityEngine.UI.Button BtnSelect;

        MainMenu.MainMenuTroopDataPrepare.MainMenuTroopDataPrepareItem _last;

        private void Awake()
        {
            BtnCancel.onClick.AddListener(() =>
            {
                if (_last != null)
                {
                    _last.Selected = false;
                }
                _last = null;
                Share<MessageCenter>.shared.SendMessage("WM.MAINMENU.TEAMSELECTED.CHANGED", null, null);
            });
            BtnSelect.onClick.AddListener(() =>
            {
                Share<MessageCenter>.shared.SendMessage("WM.MAINMENU.TEAMSELECTED.FOCUS.CHANGED", _last, null);
            });

        }

        public void UpdateUI(GameObject sp, MainMenu.MainMenuTroopDataPrepare.MainMenuTroopDataPrepareItem owner)
        {
            _last = owner;
            if (null == sp)
            {
                BtnCancel.gameObject.SetActive(false);
                BtnSelect.gameObject.SetActive(false);
                return;
            }

            BtnCancel.gameObject.SetActive(true);
            BtnSelect.gameObject.SetActive(true);
            // Re-parenting moves the same avatar object between slots as the selection order
            // shifts, so it is never duplicated.
            sp.transform.SetParent(this.transform);
            sp.transform.localPosition = Vector3.zero;
            sp.transform.localScale = Vector3.one;
            sp.SetActive(true);
        }
    }
}
