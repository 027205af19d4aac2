/*
 * Node that orders a map chesspiece to move along a route, optionally cut to its first Length
 * nodes, and can hold the flow until the move is done. DoAction issues the move and stores the
 * piece and the wait flag in fields. CoDoAction, the coroutine path, calls DoAction, then checks
 * the piece once per frame until IsCommandFinished is true, and only then leaves through Exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("节点地图")]
    [UnitTitle("(Command) 棋子移动到")]
    [UnitSubtitle("棋子沿路径移动")]
    [TypeIcon(typeof(IUnit))]
    public class BoltChessMoveAlongRoute : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("棋子(Chesspiece)")]
        public ValueInput ChessPiece { get; private set; }
        [DoNotSerialize]
        [PortLabel("路线")]
        public ValueInput Route { get; private set; }
        [DoNotSerialize]
        [PortLabel("距离")]
        public ValueInput Length { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否等待结束 (等待部队移动到指定位置后，动作结束)")]
        public ValueInput IsWait { get; private set; }
        [DoNotSerialize]
        [PortLabel("棋子(Chesspiece)")]
        public ValueOutput ChessOutPut { get; private set; }

        /// <summary>
        /// Set by DoAction and read right after it by CoDoAction.
        /// </summary>
        protected Mivador.Campaign.MapChesspiece _Chess;
        protected bool _isWait;

        protected override void CustomDefinition()
        {
            ChessPiece = ValueInput<Mivador.Campaign.MapChesspiece>("ChessPiece");
            Route = ValueInput<List<Mivador.Campaign.MapNode>>("Route");
            Length = ValueInput("Length", 1);
            IsWait = ValueInput("IsWait", true);
            ChessOutPut = ValueOutput<Mivador.Campaign.MapChesspiece>("ChessOutPut");
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);

            // Copied to locals so that a later run of this node, which overwrites the fields,
            // doesn't change which piece this coroutine waits on.
            var refChess = _Chess;
            bool refWait = _isWait;
            if (refChess != null && refWait == true)
            {
                while (!refChess.IsCommandFinished)
                {
                    yield return null;
                }
            }
            yield return Exit;
        }

        protected override void DoAction(Flow flow)
        {
            _Chess = flow.GetValue<Mivador.Campaign.MapChesspiece>(ChessPiece);
            _isWait = flow.GetValue<bool>(IsWait);

            int length = flow.GetValue<int>(Length);
            var route = flow.GetValue<List<Mivador.Campaign.MapNode>>(Route);
            // Only a Length strictly between 0 and the route size trims the route. A 5-node route
            // with Length 3 keeps nodes 0 to 2, while Length 0 or 5 keeps all five.
            if (route != null && length > 0 && length < route.Count)
            {
                route = route.GetRange(0, length);
            }

            if (_Chess != null)
            {
                // A null route is still passed on here; only a null piece skips the move.
                _Chess.MoveToNodeAcrossBlock(route, false, true, true);
            }

            flow.SetValue(ChessOutPut, _Chess);

            // This check runs after the move command is given and the output is set, so a
            // non-coroutine flow with IsWait true throws only after those steps.
            if (_isWait && !flow.isCoroutine)
            {
                throw new Exception(string.Format("Event's coroutine should set to true if IsWait is set to true {0}", this));
            }
        }
    }
}
