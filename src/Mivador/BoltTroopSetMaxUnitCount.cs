/*
 * A visual-scripting command node that changes a troop's unit cap. DoAction resolves the troop and
 * passes a positive count to troop.UpdateInitUnitCount. The output port re-resolves the same troop
 * so later nodes can chain on it.
 */
using Unity.VisualScripting;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 设置部队人数上限")]
    [UnitSubtitle(" 设置部队人数上限 到 指定值")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSetMaxUnitCount : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("人数上限 (int)")]
        public ValueInput UnitCount { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Unit.Troop>("Troop", null);
            // This defaults to 1, so an unconnected port still passes the positive-count check in
            // DoAction.
            UnitCount = ValueInput("UnitCount", 1);

            TroopOutPut = ValueOutput("TroopOutPut", (Flow flow) =>
            {
                return BoltUtil.GetTroop(flow, Troop);
            });
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            if (null == troop || null == troop.Data)
            {
                return;
            }

            int unitCount = flow.GetValue<int>(UnitCount);
            // Zero or negative counts are ignored rather than forwarded. For example, 0 leaves the
            // troop unchanged.
            if (unitCount <= 0)
            {
                return;
            }

            troop.UpdateInitUnitCount(unitCount);
        }
    }
}
