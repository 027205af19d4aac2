/*
 * Pops short message items over a unit or object by cloning a template chosen by message type.
 * Awake indexes the template items by type, gives each the shared lifetime and hides them. PopMsg
 * copies the matching template into MsgContainer, fills and shows it, then runs Update so the
 * bubble is placed in the same call.
 */
using LORVIRA.UI;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class MsgBubbleView : BaseBubbleView
    {
        public List<BubbleMsgItem> BubbleMsgs = new List<BubbleMsgItem>();
        public float ItemLifetime = 1.0f;
        public Transform MsgContainer;

        private Dictionary<PopupAdditionalMsg.EnumMsgType, BubbleMsgItem> _dictCache;

        private void Awake()
        {
            base.Awake();
            _dictCache = new Dictionary<PopupAdditionalMsg.EnumMsgType, BubbleMsgItem>();
            foreach (var msg in BubbleMsgs)
            {
                msg.Lifetime = ItemLifetime;
                // A later template of the same type replaces an earlier one.
                _dictCache[msg.MsgType] = msg;
                msg.gameObject.SetActive(false);
            }

            if(MsgContainer == null)
            {
                MsgContainer = transform;
            }
        }

        public void PopMsg(PopupAdditionalMsg msg)
        {
            // A view made while the bubbles are hidden (the market open) has not woken: it pops nothing.
            if (msg == null || _dictCache == null)
                return;
            var goCopy = GameObject.Instantiate(_dictCache[msg.MsgType].gameObject, MsgContainer);
            var bubbleMsgInst = goCopy.GetComponent<BubbleMsgItem>();

            bubbleMsgInst.UpdateMsg(msg);
            bubbleMsgInst.gameObject.SetActive(true);

            // Places and scales the bubble now rather than on the next frame.
            Update();
        }
    }
}
