/*
 * Reacts to a parent troop unit giving out a resource. The base class hooks the unit's
 * give-resource event in Start, unhooks it in OnDestroy and leaves the handler empty for
 * subclasses. TroopUnitPopMsgOnGiveRes shows a bubble over the killing unit and a formatted
 * notification. TroopUnitSendMsgOnGiveRes packs the event into a GiveResMsgWrapper and sends it
 * through the shared message center.
 */
using UnityEngine;
using LORVIRA;
using LORVIRA.UI;
using Mivador.UI;
using Unity.VisualScripting;

namespace Mivador.Unit
{
    public class TroopUnitOnGiveResBase : MonoBehaviour
    {
        protected TroopUnit _tu;

        protected virtual void Start()
        {
            _tu = GetComponentInParent<TroopUnit>();
            var pv = GetComponentInParent<Photon.Pun.PhotonView>();

            // The event is hooked only if the unit exists and is alive when Start runs.
            if (null != _tu && _tu.IsUnitAlive)
            {
                _tu.OnUnitGiveResource += OnUnitGiveResource;
            }
        }

        protected virtual void OnDestroy()
        {
            if (null != _tu)
            {
                _tu.OnUnitGiveResource -= OnUnitGiveResource;
            }
        }

        public virtual void OnUnitGiveResource(TroopUnit tu, TroopUnit killUnit, InGamePlayerResourcesMgr.EnumResourceType resType, int val)
        {

        }
    }

    public class TroopUnitPopMsgOnGiveRes : TroopUnitOnGiveResBase
    {
        public bool PopMsgOnUnit = true;
        public bool PopNotification = true;

        public InGamePlayerResourcesMgr.EnumResourceType ResType;
        public string NotifyMsg;
        public bool NotifyHasAdditioalMsg = true;
        public float NotifyDuration = 2f;

        public override void OnUnitGiveResource(TroopUnit tu, TroopUnit killUnit, InGamePlayerResourcesMgr.EnumResourceType resType, int val)
        {
            // Each instance reacts to one configured resource type only.
            if (resType != ResType)
                return;

            if (null == DialogBubbleMgr.current)
                return;

            PopupAdditionalMsg paMsg = null;

            // Only coins produce an extra message. For other types paMsg stays null, so neither a
            // bubble nor an attached message is shown.
            if (resType == InGamePlayerResourcesMgr.EnumResourceType.Coin)
            {
                paMsg = new PopupAdditionalMsg(PopupAdditionalMsg.EnumMsgType.Coin, val.ToString());
            }

            if (PopMsgOnUnit && paMsg != null && null != killUnit)
            {
                MsgBubbleView mbv = DialogBubbleMgr.current.GetMsgView(killUnit);
                if (null != mbv)
                {
                    mbv.PopMsg(paMsg);
                }
            }

            if (PopNotification)
            {
                string troopName = string.Empty;
                string playerName = string.Empty;
                Troop troop = null;
                // The player name starts from the killer's group. When the killer's troop has an
                // Operator, both the troop and the player name switch to that operator.
                if (null != killUnit)
                {
                    troop = killUnit.ParentTroop;
                    playerName = GameUtility.TroopGroupId2PlayerName(killUnit.GroupID, true);
                }

                if (null != troop)
                {
                    // A failed name lookup is swallowed and leaves troopName empty, so it is not
                    // colourised.
                    try
                    {
                        if (null != troop.Operator)
                        {
                            troop = troop.Operator;
                            playerName = GameUtility.TroopGroupId2PlayerName(troop.GroupID, true);
                        }

                        troopName = troop.Data.CustomizedPortrait.CharacterName;
                    }
                    catch
                    {

                    }
                    if (!string.IsNullOrEmpty(troopName))
                    {
                        troopName = GameUtility.StringSetGroupColor(troopName, troop.GroupID);
                    }
                }

                // {t} becomes the coloured troop name and {p} the player name. For example, "{t}
                // earned coins for {p}" with troop "Scout" and player "P1" becomes "Scout earned
                // coins for P1".
                Notification.ShowMessage(NotifyMsg.Replace("{t}", troopName).Replace("{p}", playerName), NotifyDuration, msg: NotifyHasAdditioalMsg ? paMsg : null);
            }
        }
    }

    public class TroopUnitSendMsgOnGiveRes : TroopUnitOnGiveResBase
    {
        public string MsgID = "WM.Unit.GiveRes";
        public string ParamL;

        public override void OnUnitGiveResource(TroopUnit tu, TroopUnit killUnit, InGamePlayerResourcesMgr.EnumResourceType resType, int val)
        {
            // A new wrapper is built per event. TargetTroop stays null when there is no killing
            // unit, and ParamL travels as the message's extra argument.
            GiveResMsgWrapper msg = new GiveResMsgWrapper();
            msg.ResourceType = resType;
            msg.SourceUnit = tu;
            if(null != killUnit)
            {
                msg.TargetTroop = killUnit.ParentTroop;
            }
            msg.Val = val;
            Share<MessageCenter>.shared.SendMessage(MsgID, msg, ParamL);
        }
    }

    /// <summary>
    /// IncludeInSettings(true) exposes this payload type to Unity Visual Scripting, so graphs
    /// receiving the message can read its fields.
    /// </summary>
    [IncludeInSettings(true)]
    public class GiveResMsgWrapper
    {
        public TroopUnit SourceUnit;
        public Troop TargetTroop;
        public InGamePlayerResourcesMgr.EnumResourceType ResourceType;
        public int Val;
    }
}
