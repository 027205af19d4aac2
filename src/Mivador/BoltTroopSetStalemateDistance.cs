/*
 * A visual-scripting command node that stores a Vector2 stalemate distance on a troop as the
 * StalemateDistance property. When the ResetDefault header toggle is on, it removes that property
 * instead. The output port hands the resolved input troop on to later nodes.
 */
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 设置部队单位对峙距离")]
    [UnitSubtitle("设置部队单位对峙距离")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSetStalemateDistance : BoltCustomSimpleUnitWithControlPort
    {
        [SerializeField]
        [UnitHeaderInspectable("恢复默认数据？")]
        public bool ResetDefault = false;

        [DoNotSerialize]
        [PortLabel("部队(Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("对峙距离(Vector2)")]
        public ValueInput StalemateDistance { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队(Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Unit.Troop>("Troop", null);

            TroopOutPut = ValueOutput("TroopOutPut", (Flow flow) =>
            {
                return BoltUtil.GetTroop(flow, Troop);
            });

            // With ResetDefault on, no distance port is defined, which matches the reset branch
            // never reading one.
            if (!ResetDefault)
            {
                StalemateDistance = ValueInput("StalemateDistance", Vector2.one);
            }
        }

        protected override void DoAction(Flow flow)
        {
            Unit.Troop troop = BoltUtil.GetTroop(flow, Troop);
            // A missing troop ends the action silently, with no log.
            if (null == troop)
            {
                return;
            }

            if (ResetDefault)
            {
                // Only this one key is removed, and other troop properties stay as they are.
                troop.RemoveProperty("StalemateDistance");
            }
            else
            {
                Vector2 stalemateDistance = flow.GetValue<Vector2>(StalemateDistance);
                troop.AddProperty("StalemateDistance", stalemateDistance);
            }
        }
    }
}
