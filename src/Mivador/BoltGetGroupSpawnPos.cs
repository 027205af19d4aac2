/*
 * Visual Scripting unit that returns a group's default spawn point as both a position and a
 * Transform. Each output port calls GetSpawnPos on its own, so reading both ports runs the lookup
 * twice.
 */
using Newtonsoft.Json;

using UnityEngine;

using Unity.VisualScripting;

namespace Mivador
{

	[UnitCategory("游戏")]
    [UnitTitle("获取部队默认生成位置")]
    [UnitSubtitle("获取指定GroupID的默认生成位置")]
    [TypeIcon(typeof(IUnit))]

    public class BoltGetGroupSpawnPos : BoltCustomSimpleUnit
    {

        [DoNotSerialize]
        [PortLabel("GroupID (-1为当前玩家Group) (int)")]
        public ValueInput GroupID { get; private set; }

        [DoNotSerialize]
        [PortLabel("部署位置(Vector3)")]
        public ValueOutput TargetPos { get; private set; }

        [DoNotSerialize]
        [PortLabel("部署位置(Transform)")]
        public ValueOutput TargetTrans { get; private set; }

        protected override void CustomDefinition()
        {
            GroupID = base.ValueInput<int>("GroupID", -1);
            TargetPos = base.ValueOutput<Vector3>("TargetPos", (flow) => this.GetSpawnPos(flow).Item1);
            TargetTrans = base.ValueOutput<Transform>("TargetTrans", (flow) => this.GetSpawnPos(flow).Item2);
        }

        protected override void DoAction(Flow flow)
        {
        }

        protected (Vector3, Transform) GetSpawnPos(Flow flow)
        {
            int M_groupid = flow.GetValue<int>(GroupID);
            // A negative GroupID, including the default -1, is replaced by the local player's
            // group.
            if (M_groupid < 0)
            {
                M_groupid = Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;
            }

            
            // The initial-spawn component takes priority when it exists. Its bool result is
            // ignored, and its position and transform are passed through as they are.
            if (Network_InitialSpawnPos.current != null)
            {
                (bool, Transform, Vector3) M_pos = Network_InitialSpawnPos.current.GetPlayerSpawnPos(M_groupid);
                return (M_pos.Item3, M_pos.Item2);
            }
            else
            {
                // Fallback lookup by group. A null transform gives Vector3.zero as the position
                // and null as the transform.
                Transform M_tran = Network_GroupSpawnPos.GetSpawnPos(M_groupid);
                return (M_tran == null ? Vector3.zero : M_tran.position, M_tran);

            }
        }

    }
}
