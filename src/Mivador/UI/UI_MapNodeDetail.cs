/*
 * Fills a node-detail panel from a MapNodeProfileItem delivered through the shared MessageCenter.
 * Registration happens in Awake and is undone in OnDestroy, so the show-detail handler runs only
 * while the object exists. The hide message is received but changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador.Campaign;

namespace Mivador.UI
{
    /// <summary>
    /// Holds the item sent by the show-detail message and puts it into the text and image (Init).
    /// </summary>
    public class UI_MapNodeDetail : MonoBehaviour
    {
        // external
        public MapNodeProfileItem Item;

        // Components
        public GameObject GOPanelRoot;
        public Text TxtNodeTitle;
        public Text TxtNodeDetail;
        public Image ImgNodeThumbnail;

        #region UnityClass

        private void Awake()
        {
            // Without an assigned panel root, the component's own object is used.
            if (GOPanelRoot == null)
            {
                GOPanelRoot = this.gameObject;
            }
            Share<MessageCenter>.shared.Register(this, true);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }
        #endregion

        #region class functions

        public bool Init()
        {
            // Returns false only when no item is held; each missing text or image component is
            // simply skipped.
            if (Item == null)
            {
                return false;
            }
            if (TxtNodeTitle != null)
            {
                TxtNodeTitle.text = Item.NodeTitle;
            }
            if (TxtNodeDetail != null)
            {
                TxtNodeDetail.text = Item.NodeDescription;
            }
            if (ImgNodeThumbnail != null)
            {
                ImgNodeThumbnail.sprite = Item.SprTexLevelThumbnail;
            }
            return true;
        }
        #endregion

        #region events
        [OnMessage("WM.NODEMAP.SHOW.DETAIL")]
        public void OnShowDetail(object w, object l)
        {
            // A payload that is not a MapNodeProfileItem leaves Item null, so Init returns false
            // and the previous texts stay on screen.
            Item = w as MapNodeProfileItem;
            Init();
        }

        [OnMessage("WM.NODEMAP.HIDE.DETAIL")]
        public void OnHideDetail(object w, object l)
        {

        }
        #endregion
    }
}
