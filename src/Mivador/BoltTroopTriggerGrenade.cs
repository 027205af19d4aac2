/*
 * Makes a troop throw a grenade at TargetPosition from a visual-scripting graph. InternalDoAction
 * obtains the troop's ability under the key "Ability_Grenade" through
 * AbilityMgr.TroopAddNewAbilityIfNotExist and triggers it with the level clamped to at least 1,
 * the target and a fixed 10.0f. It returns the ability as ITroopAbilityWorkerThreadMgr. CoDoAction
 * polls IsAllFinished on that result each frame, bounded by Timeout, and DoAction triggers without
 * waiting.
 */
using System.Collections;
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;
using Variable = Unity.VisualScripting.Variables;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队释放 手榴弹 技能")]
    [UnitSubtitle(" 部队释放 手榴弹 技能")]
    public class BoltTroopTriggerGrenade : BoltCustomUnitWithControlPort
    {

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("技能等级 (int, >= 1)")]
        public ValueInput Level { get; private set; }

        [DoNotSerialize]
        [PortLabel("燃烧罐 技能目标坐标 (Vector3)")]
        public ValueInput TargetPosition { get; private set; }

        [DoNotSerialize]
        [PortLabel("Timeout(Seconds)")]
        public ValueInput Timeout { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }

        protected override void CustomDefinition()
        {
            // Inputs
            Troop = ValueInput<Troop>(nameof(Troop));
            Level = ValueInput(nameof(Level), 1);
            TargetPosition = ValueInput<Vector3>(nameof(TargetPosition));
            Timeout = ValueInput(nameof(Timeout), 10.0f);

            // Outputs
            TroopOut = ValueOutput(nameof(TroopOut), (flow) => BoltUtil.GetTroop(flow, Troop));
        }

        /// <summary>
        /// Example: Timeout 1 at 0.25 s frames counts 1, 0.75, 0.5, 0.25, 0, so at most four
        /// polling frames plus one final frame pass if the ability never finishes.
        /// </summary>
        protected override IEnumerator CoDoAction(Flow flow)
        {
            var ab = InternalDoAction(flow);
            var timeout = flow.GetValue<float>(Timeout);
            while (timeout > 0 && null != ab && !ab.IsAllFinished)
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

        protected ITroopAbilityWorkerThreadMgr InternalDoAction(
            Flow flow, 
            System.Action<bool> onFinished = null)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            var level = Mathf.Max(1, flow.GetValue<int>(Level));
            var targetPos = flow.GetValue<Vector3>(TargetPosition);

            var result = AbilityMgr.TroopAddNewAbilityIfNotExist(
                    troop, "Ability_Grenade");
            // When no ability is returned nothing is triggered and null comes back, which
            // CoDoAction treats as nothing to wait for.
            if (null != result)
            {
                result.BoltTriggerAbility(troop, 
                    level, 10.0f, 
                    targetPos, null, onFinished);
            }
            return result as ITroopAbilityWorkerThreadMgr;
        }
    }
}
