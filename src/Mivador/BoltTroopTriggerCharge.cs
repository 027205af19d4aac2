/*
 * Makes a troop perform a charge from a visual-scripting graph, with no target position.
 * InternalDoAction hands the troop and a level of at least 1 to Ability_Charge.BoltCharge and
 * returns what it gives back. CoDoAction polls that object's IsAllFinished each frame for up to
 * Timeout seconds, and DoAction triggers without waiting.
 */
using System.Collections;
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;
using Variable = Unity.VisualScripting.Variables;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队释放冲锋击技能")]
    [UnitSubtitle(" 部队释放冲锋击技能")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopTriggerCharge : BoltCustomUnitWithControlPort
    {

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }


        [DoNotSerialize]
        [PortLabel("技能等级 (int, >= 1)")]
        public ValueInput Level { get; private set; }

        [DoNotSerialize]
        [PortLabel("Timeout (秒)")]
        public ValueInput Timeout { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }

        protected override void CustomDefinition()
        {
            // Inputs
            Troop = ValueInput<Troop>(nameof(Troop));
            Level = ValueInput(nameof(Level), 1);
            // Timeout limits only the wait in CoDoAction; it is not passed to BoltCharge.
            Timeout = ValueInput(nameof(Timeout), 10.0f);

            // Outputs
            TroopOut = ValueOutput(nameof(TroopOut), (flow) => BoltUtil.GetTroop(flow, Troop));
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            var ab = InternalDoAction(flow);
            var timeout = flow.GetValue<float>(Timeout);
            // With a null ab, from a null troop or a null BoltCharge result, the loop ends at once
            // and only the final frame is spent.
            while (timeout > 0 && (null != ab && !ab.IsAllFinished))
            {
                timeout -= Time.deltaTime;
                yield return null;
            }
            yield return null;
        }

        protected override void DoAction(Flow flow)
        {
            InternalDoAction(flow);
        }

        protected ITroopAbilityWorkerThreadMgr InternalDoAction(Flow flow)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            // Example: Level -1 becomes 1.
            var level = Mathf.Max(1, flow.GetValue<int>(Level));
            // A null troop skips BoltCharge entirely and returns null.
            if (null != troop)
            {
                return Ability_Charge.BoltCharge(troop, level);
            }
            return null;
        }

    }
}
