using UnityEngine;
using Unity.VisualScripting;
using Mivador.Unit;
using UnityEngine.AI;
using static Mivador.BoltUtil;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Get) 获取距离最近的城门")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetNearestGate : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("部队(self, Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("最近的城门(Troop)")]
        public ValueOutput Gate { get; private set; }

        [DoNotSerialize]
        [PortLabel("最近的城门位置(Vector3)")]
        public ValueOutput Position { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            Gate = ValueOutput<Troop>("Gate", (flow) =>
            {
                var nearestGate = NearestGate(flow, Troop);
                return null != nearestGate ? nearestGate.ParentTroop : null;
            });
            Position = ValueOutput<Vector3>("Position", (flow) =>
            {
                var nearestGate = NearestGate(flow, Troop);
                return null != nearestGate ? nearestGate.transform.position : (gameObject(flow).transform.position + gameObject(flow).transform.forward);
            });
        }

        private TroopUnit NearestGate(Flow flow, ValueInput v)
        {
            var troop = BoltUtil.GetTroop(flow, v);
            TroopUnit res = null;
            if (null != troop)
            {
                float nearest = float.PositiveInfinity;
                TroopUnit nearestGate = null;
                foreach (var item in TroopUnitMgr.shared.Buildings)
                {
                    if (null == item || !item.IsUnitAlive)
                        continue;
                    if (TroopTeamMgr.GetTeamByGroupID(troop.GroupID) == TroopTeamMgr.GetTeamByGroupID(item.GroupID))
                        continue;
                    if (item.ContainProperty("MainGate"))
                    {
                        var dist = (item.MassCenter - troop.transform.position).sqrMagnitude;
                        if (dist < nearest)
                        {
                            nearest = dist;
                            nearestGate = item;
                        }
                    }
                }
                res = nearestGate;
            }
            return res;
        }

        protected override void DoAction(Flow flow)
        {
        }
    }
}
