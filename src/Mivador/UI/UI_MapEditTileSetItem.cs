/*
 * Shows one tile set entry in a selector list. Init fills the title, a size caption and two
 * thumbnail images, turns the toggle off and stores the entry's index. When the toggle turns on,
 * OnSelectTileset reports that index to the owning selector. The animator's "isOn" flag follows
 * the toggle, and it is set again each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTileSetItem : MonoBehaviour {
        public Text TxtTitle;
        public Text TxtSizeControl;
        public Image ImgThumbnail;

        public Image ImgThumbnailGray;

        public string StrSizeFormat;

        public UI_MapEditTileSetSelector Selector;

        public Animator AniController;

        public Toggle thisToggle;
        int thisIdx;

        #region Interface
        public void Init(string title, Sprite thumbnail, int idx)
        {
            if(TxtTitle != null) {
                TxtTitle.text = title;
            }

            if(TxtSizeControl != null) {
                // StrSizeFormat is a format string that gets the title as argument {0}; for
                // example "Size: {0}" with title "Forest" gives "Size: Forest".
                string size = string.Format(StrSizeFormat, title);
                TxtSizeControl.text = size;
            }

            if(ImgThumbnail != null) {
                ImgThumbnail.sprite = thumbnail;
            }

            if (ImgThumbnailGray != null)
            {
                ImgThumbnailGray.sprite = thumbnail;
            }

            if (thisToggle == null) {
                // Falls back to a Toggle on this object when none is assigned; if neither exists,
                // the toggle steps below are skipped.
                thisToggle = GetComponent<Toggle>();
            }
            if (thisToggle != null) {
                thisToggle.isOn = false;
            }

            thisIdx = idx;
        }
        #endregion

        #region EDITORMSG
        public void OnSelectTileset(bool isOn)
        {
            // Only turning on reports to the selector; turning off just updates the animation.
            if (isOn && Selector != null)
            {
                Selector.OnSelectTileSet(thisIdx);
            }
            if(AniController != null)
            {
                AniController.SetBool("isOn", isOn);
            }
        }

        private void OnEnable()
        {
            if(thisToggle != null && AniController != null)
            {
                // Sets the animation flag again from the current toggle state so the visuals match
                // after the object is reactivated.
                AniController.SetBool("isOn", thisToggle.isOn);
            }
        }

        /// <summary>
        /// The selector calls this to preselect an entry by switching its toggle on.
        /// </summary>
        public void SetTarget() {
            if(thisToggle != null) {
                thisToggle.isOn = true;
            }
        }
        #endregion
    }

}// end namespace Mivador.UI
