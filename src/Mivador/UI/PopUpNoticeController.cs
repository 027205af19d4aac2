/*
 * Shows short text notices. On a WM_POPUP_NOTICE message whose first argument is a non-empty
 * string, a copy of the notice prefab is parented under the container and given the text. The
 * component registers with the message center in Awake and unregisters in OnDestroy.
 */
using UnityEngine;

namespace Mivador.UI
{
    public class PopUpNoticeController : MonoBehaviour
    {
        public GameObject PrefabNoticeItem;
        public RectTransform RootNoticeContainer;

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
            if (RootNoticeContainer == null)
            {
                // Falls back to this object's own RectTransform so that notices always have a
                // parent.
                RootNoticeContainer = gameObject.GetComponent<RectTransform>();
            }
        }

        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM_POPUP_NOTICE")]
        public void PopANotice(object w, object l)
        {
            if (PrefabNoticeItem == null) return;
            string text = w as string;
            if (string.IsNullOrEmpty(text)) return;
            GameObject noticeObj = Instantiate(PrefabNoticeItem);
            noticeObj.transform.SetParent(RootNoticeContainer);
            noticeObj.transform.localScale = Vector3.one;
            PopUpNoticeItem noticeItem = noticeObj.GetComponent<PopUpNoticeItem>();
            noticeItem.Init(text);
        }
    }
}
