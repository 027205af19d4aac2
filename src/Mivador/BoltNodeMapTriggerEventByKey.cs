/*
 * Triggers a node map event by key. Every given chess piece is first marked as listening for that
 * key, and then a message carrying the key and one piece ID is sent through the message center.
 */
using Mivador.Campaign;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：使用Key触发事件
    /// </summary>
    [UnitTitle("(Command) 触发事件")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("根据指定的事件Key触发对应的事件")]
    [TypeIcon(typeof(IUnit))]
    public class BoltNodeMapTriggerEventByKey : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("事件Key")]
        public ValueInput EventKey { get; private set; }

        [DoNotSerialize]
        [PortLabel("参与棋子")]
        public ValueInput EventChess { get; private set; }

        protected override void CustomDefinition()
        {
            EventKey = ValueInput<string>("EventKey", "");
            // No default is given, so a null list can arrive and is handled below.
            EventChess = ValueInput<List<MapChesspiece>>("EventChess");
        }

        protected override void DoAction(Flow flow)
        {
            string strEventKey = flow.GetValue<string>(EventKey);

            if (string.IsNullOrEmpty(strEventKey))
            {
                return;
            }

            List<MapChesspiece> listCurrentTeamChess = flow.GetValue<List<MapChesspiece>>(EventChess);

            string firstCurremtTeambessID = null;

            if (listCurrentTeamChess != null)
            {
                // Only the first piece on team 0 supplies the ID, and with none the message
                // carries null. Example: pieces on teams 1, 0, 0 send the ID of the second piece.
                MapChesspiece targetChess = listCurrentTeamChess.Find(i => i.ChessTeam == 0);

                if(targetChess != null)
                {
                    firstCurremtTeambessID = targetChess.ChessID;
                }

                foreach (MapChesspiece chess in listCurrentTeamChess)
                {
                    chess.EventListening = strEventKey;
                }
            }

            Share<MessageCenter>.shared.SendMessage("WM.NODEMAP.UPDATE.EVENT.KEY", strEventKey, firstCurremtTeambessID);
        }


    }
}
