/*
 * Node that spawns a map chesspiece on a given node. DoAction checks the prefab and the node, then
 * picks an ID that MapNodeMgr doesn't already hold. It fills a temporary MapChesspiece with AP,
 * team, node and profile and hands it to ItemMapChesspiece, which instantiates the prefab. The new
 * instance is registered with the shared MapNodeMgr, entered into the node through OnEnterNode,
 * and sent to the output.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("节点地图")]
    [UnitTitle("(Create) 创建棋子")]
    [UnitSubtitle("在指定节点创建棋子")]
    [TypeIcon(typeof(IUnit))]
    public class BoltCreateChesspiece : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("预制体")]
        public ValueInput ChessPrefab { get; private set; }
        [DoNotSerialize]
        [PortLabel("棋子配置")]
        public ValueInput ChessProfile { get; private set; }
        [DoNotSerialize]
        [PortLabel("节点")]
        public ValueInput TargetNode { get; private set; }
        [DoNotSerialize]
        [PortLabel("棋子ID")]
        public ValueInput ChessID { get; private set; }
        [DoNotSerialize]
        [PortLabel("棋子行动点")]
        public ValueInput ChessAP { get; private set; }
        [DoNotSerialize]
        [PortLabel("棋子阵营")]
        public ValueInput ChessTeam { get; private set; }
        [DoNotSerialize]
        [PortLabel("创建棋子")]
        public ValueOutput ChessCreated { get; private set; }
        protected Mivador.Campaign.MapChesspiece _Chess;

        protected override void CustomDefinition()
        {
            ChessPrefab = ValueInput<GameObject>("ChessPrefab", null);
            TargetNode = ValueInput<Mivador.Campaign.MapNode>("TargetNode");
            ChessProfile = ValueInput<Mivador.Campaign.MapChessProfile>("ChessProfile", null);
            ChessID = ValueInput("ChessID", "");
            // AP and team default to 0 when their ports are unconnected.
            ChessAP = ValueInput<int>("ChessAP", 0);
            ChessTeam = ValueInput<int>("ChessTeam", 0);
            ChessCreated = ValueOutput<Mivador.Campaign.MapChesspiece>("ChessCreated");
        }

        protected override void DoAction(Flow flow)
        {
            var node = flow.GetValue<Mivador.Campaign.MapNode>(TargetNode);
            var prefab = flow.GetValue<GameObject>(ChessPrefab);
            var profile = flow.GetValue<Mivador.Campaign.MapChessProfile>(ChessProfile);
            var ID = flow.GetValue<string>(ChessID);
            var ap = flow.GetValue<int>(ChessAP);
            var team = flow.GetValue<int>(ChessTeam);

            // A missing prefab or node logs an error and returns without creating anything or
            // setting ChessCreated.
            if (prefab == null)
            {
                Debug.LogError("Chess prefab is Missing!");
                return;
            }

            if (node == null)
            {
                Debug.LogError("Target Node is Missing!");
                return;
            }

            // A null or empty ID falls back to "Chess".
            if (string.IsNullOrEmpty(ID))
            {
                ID = "Chess";
            }

            string mainID = ID;
            int index = 0;

            // Suffixes are added to the base ID, not to the last attempt. If "Chess" and "Chess0"
            // both exist, the loop tries "Chess", then "Chess0", and settles on "Chess1".
            while (Mivador.Campaign.MapNodeMgr.ChesspieceByKey(mainID) != null)
            {
                mainID = ID + (index++).ToString();
            }

            // The same ap value sets both MaxAP and RemainingAP, so the piece starts with all its
            // action points.
            Mivador.Campaign.MapChesspiece chess = new Mivador.Campaign.MapChesspiece()
            {
                ChessID = mainID,
                MaxAP = ap,
                RemainingAP = ap,
                ChessTeam = team,
                CurrentNode = node,
                OverrideProfile = profile,
            };
            chess.Profile.SerializeInit();

            var item = new Mivador.Campaign.MapNodeMgr.ItemMapChesspiece(chess);
            item.InstantiateChesspiece(prefab);

            // Destroy temp chess
            GameObject.Destroy(chess);
            // From here on only item.Instance, the object built from the prefab, is used; the
            // temporary piece takes no further part.
            _Chess = item.Instance;

            // Registration comes before OnEnterNode, so the manager already holds the piece when
            // the node handles its arrival.
            Share<Mivador.Campaign.MapNodeMgr>.shared.Register(_Chess);
            node.OnEnterNode(_Chess, false);
            flow.SetValue(ChessCreated, _Chess);
        }
    }
}
