/*
 * Exposes a visual-scripting node that pops a short message, such as coins or experience gained,
 * above a chosen GameObject. DoAction reads the target, message type and text. It then looks up
 * that object's message view through DialogBubbleMgr.current and asks the view to pop a new
 * PopupAdditionalMsg.
 */
using System;
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;
using Mivador.UI;
using LORVIRA.UI;
using Unity.VisualScripting;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("单位显示提示信息")]
    [UnitSubtitle("在单位头顶显示获得金币/经验等提示信息")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopUnitShowNotifyMsg : BoltCustomSimpleUnit
    {
        [DoNotSerialize, PortLabel("信息显示位置(Game Object)")]
        public ValueInput MsgTarget { get; private set; }
        [DoNotSerialize, PortLabel("信息类型")]
        public ValueInput MsgType { get; private set; }
        [DoNotSerialize, PortLabel("信息内容(string)")]
        public ValueInput  MsgContent { get; private set; }

        protected override void CustomDefinition() {
            MsgTarget = ValueInput<GameObject>("MsgTarget", null);
            MsgType = ValueInput<PopupAdditionalMsg.EnumMsgType>("MsgType",PopupAdditionalMsg.EnumMsgType.Coin);
            MsgContent = ValueInput<string>("MsgContent","");
        }

        protected override void DoAction(Flow flow) 
        {
            // Without a current DialogBubbleMgr there is nowhere to show the message, so the node
            // returns before reading any of its inputs.
            if(DialogBubbleMgr.current == null)
            {
                return;
            }
            var target = flow.GetValue<GameObject>(MsgTarget);
            var type = flow.GetValue<PopupAdditionalMsg.EnumMsgType>(MsgType);
            string content = flow.GetValue<string>(MsgContent);
            // A null target, or a target with no message view, is skipped without error. The
            // message type defaults to Coin and the text to an empty string.
            if(target != null)
            {
                var msgView = DialogBubbleMgr.current.GetMsgView(target);
                if(msgView != null)
                {
                    msgView.PopMsg(new PopupAdditionalMsg(type, content));
                }
            }
        }
    }
}
