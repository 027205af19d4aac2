/*
 * Visual Scripting node that turns a troop group ID into a player name through
 * GameUtility.TroopGroupId2PlayerName, computed each time PlayerName is pulled.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("游戏")]
    [UnitTitle("从GroupID获取玩家名")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetPlayerNameByGroupID : BoltCustomSimpleUnit
    {
        #region Input Port

        [DoNotSerialize]
        [PortLabel("Group ID (int)")]
        public ValueInput GroupID { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否包含颜色 (bool)")]
        public ValueInput HasColor { get; private set; }

        #endregion

        #region Output Port

        [DoNotSerialize]
        [PortLabel("玩家名 (string)")]
        public ValueOutput PlayerName { get; private set; }
        #endregion

        protected override void CustomDefinition()
        {
            GroupID = ValueInput("GroupID", 0);
            // Defaults to true, so the name is requested with color unless the input says
            // otherwise.
            HasColor = ValueInput("HasColor", true);
            PlayerName = ValueOutput("PlayerName", (flow) => { return GetPlayerName(flow); });
        }

        protected override void DoAction(Flow flow)
        {
        }

        protected string GetPlayerName(Flow flow)
        {
            int value = flow.GetValue<int>(GroupID);
            bool hasColor = flow.GetValue<bool>(HasColor);
            // Both inputs are passed straight through. GameUtility decides what the name looks
            // like for a given ID, with or without color.
            string name = GameUtility.TroopGroupId2PlayerName(value, hasColor);
            return name;
        }
    }
}
