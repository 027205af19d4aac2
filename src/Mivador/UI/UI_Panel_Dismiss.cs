/*
 * Confirmation dialog for dismissing a hero. Show fills in the avatar and puts the hero's name
 * into the content template; Enter confirms and Escape cancels. Confirming only broadcasts
 * WM_UI_DISMISS_CURRENT_HERO. The hero removed is therefore the one the hero list last selected,
 * not the data passed to Show.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_Dismiss : MonoBehaviour
    {
        public Image ImgAvatar;

        public Text TxtTile;

        public Text TxtContent;

        private string _contentOrg;
        private void Awake()
        {
            // Keeps the text as placed in the scene as a template, so each Show replaces {0} in
            // the original and not in a previous hero's name.
            _contentOrg = TxtContent.text;
        }

        public void Show(HeroSaveData data)
        {
            if (null == data)
            {
                return;
            }
            gameObject.SetActive(true);
            MivadorTextureUtility.UpdateImage(ImgAvatar, data.CustomizedPortrait.TAvatar, true);
            TxtContent.text = _contentOrg.Replace("{0}", data.CustomizedPortrait.CharacterName);
        }
        private void Update()
        {
            // Update runs only while the dialog is active. Enter is checked first, and the return
            // skips the Escape check in the same frame.
            if (Input.GetKeyDown(KeyCode.Return))//Enter
            {
                OnDismiss();
                return;
            }
            if (Input.GetKeyDown(KeyCode.Escape))//Esc
            {
                OnCancel();
            }
        }

        public void OnDismiss()
        {
            gameObject.SetActive(false);
            Share<MessageCenter>.shared.SendMessage("WM_UI_DISMISS_CURRENT_HERO", null, null);
        }

        public void OnCancel()
        {
            gameObject.SetActive(false);
        }
    }
}
