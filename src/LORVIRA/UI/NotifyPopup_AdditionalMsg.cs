/*
 * Holds the extra line a popup can show, a Coin or Exp type plus text, and renders it. The icon of
 * each entry whose type matches is shown and the others are hidden. The text takes the matching
 * entry's positive or negative color. A null message hides the text and all icons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
    [Serializable]
    public class PopupAdditionalMsg
    {
        public enum EnumMsgType
        {
            Coin,
            Exp
        }
        
        public EnumMsgType MsgType;
        public string Msg;

        public PopupAdditionalMsg(EnumMsgType msgType, string msg)
        {
            MsgType = msgType;
            Msg = msg;
        }
    }

    public class NotifyPopup_AdditionalMsg : MonoBehaviour
    {
        [Serializable]
        public class ItemMsgDetail
        {
            public PopupAdditionalMsg.EnumMsgType MsgType;
            public GameObject MsgIcon;
            public Color ColPositive;
            public Color ColNegative;
        }
        
        public Text TxtTarget;
        public List<ItemMsgDetail> ListMsgDetail;

        public void ShowAdditionalMsg(PopupAdditionalMsg msg)
        {
            var col = Color.white;
            var val = 0;
            var txt = "";
            if (msg != null)
            {
                txt = msg.Msg;
                // Example: "50" becomes "+50" in the positive color and "-20" keeps its sign in
                // the negative color. "0" or non-numeric text leaves val at 0, so it gets the
                // positive color and no plus sign.
                if (int.TryParse(msg.Msg, out var courrentVal))
                {
                    val = courrentVal;
                    if (val > 0)
                        txt = "+" + txt;
                }
            }
            
            foreach (var item in ListMsgDetail)
            {
                var currentIconActive = false;
                if (msg != null)
                {
                    currentIconActive = msg.MsgType == item.MsgType;
                }
                if (item.MsgIcon != null)
                    item.MsgIcon.SetActive(currentIconActive);

                // If several entries share the type, the last one sets the color; with no matching
                // entry the text stays white.
                if (currentIconActive)
                {
                    if (val < 0)
                        col = item.ColNegative;
                    else
                        col = item.ColPositive;
                }
            }

            if (TxtTarget != null)
            {
                // With a null message the text object is hidden and its text emptied and set to
                // white.
                TxtTarget.gameObject.SetActive(msg != null);
                TxtTarget.text = txt;
                TxtTarget.color = col;
            } 
        }
        
    }
}
