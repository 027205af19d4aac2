/*
 * Visual Scripting node that lists the group IDs belonging to a team ID, as returned by
 * TroopTeamMgr.GetAllGroupsInTeam.
 */
using System.Collections.Generic;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;
using System.Linq;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Get) 根据阵营 ID 获取 GroupID 列表")]
    [UnitSubtitle("根据阵营 ID 获取 GroupID 列表")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetTeammatesGroupID : BoltCustomSimpleUnit
    {
        #region Inout Port
        [DoNotSerialize]
        [PortLabel("TeamID")]
        public ValueInput TeamID { get; private set; }
        #endregion

        #region Output Port
        [DoNotSerialize]
        [PortLabel("部队 GroupID 列表")]
        public ValueOutput ListGroupIDs { get; private set; }
        #endregion

        protected override void CustomDefinition()
        {
            TeamID = ValueInput("TeamID", 0);
            ListGroupIDs = ValueOutput("ListGroupIDs", (flow) => { return GetGroupIDs(flow); });
        }

        protected override void DoAction(Flow flow)
        {
            // DoAction also stores a freshly built list on the flow, so the output works both when
            // pulled and after control passes through the node.
            flow.SetValue(ListGroupIDs, GetGroupIDs(flow));
        }

        protected List<int> GetGroupIDs(Flow flow)
        {
            List<int> IDs = new List<int>();
            var hash = TroopTeamMgr.GetAllGroupsInTeam(flow.GetValue<int>(TeamID));
            // A null or empty result gives an empty list, never null. Otherwise the IDs are copied
            // into a new List<int>, so callers can change it without touching the collection the
            // manager returned.
            if (hash != null && hash.Count > 0)
            {
                IDs.AddRange(hash.ToArray());
            }
            return IDs;
        }
    }
}
