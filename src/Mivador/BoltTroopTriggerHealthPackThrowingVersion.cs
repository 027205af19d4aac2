/*
 * Exposes a visual-scripting node that makes a troop throw the health pack ability at a target
 * position. InternalDoAction reads the troop, level and position, gets or adds the ability,
 * triggers it, and returns the ability as an ITroopAbilityWorkerThreadMgr. The coroutine path
 * polls that handle each frame until IsAllFinished is true or the Timeout input runs out. The
 * immediate path fires the ability and returns at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using LORVIRA;
using Mivador;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队释放 投掷型医疗包 技能")]
    [UnitSubtitle(" 部队释放 投掷型医疗包 技能")]
    public class BoltTroopTriggerHealthPackThrowingVersion : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize, PortLabel("技能等级 (int, >= 1)")]
        public ValueInput Level { get; private set; }
        [DoNotSerialize, PortLabel("医疗包 技能目标坐标 (Vector3)")]
        public ValueInput TargetPosition { get; private set; }
        [DoNotSerialize, PortLabel("Timeout(Seconds)")]
        public ValueInput Timeout { get; private set; }
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }
        
        protected override void CustomDefinition() {
            Troop = ValueInput<Troop>("Troop");
            Level = ValueInput<int>("Level",1);
            TargetPosition = ValueInput<Vector3>("TargetPosition");
            // Timeout only bounds the coroutine's wait; it is not passed to the ability, which
            // gets a fixed 10f.
            Timeout = ValueInput<float>("Timeout",10f);

            TroopOut = ValueOutput("TroopOut", (flow) =>
            {
                return BoltUtil.GetTroop(flow, this.Troop);
            });        
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            var ability = InternalDoAction(flow, null);
            float timeout = flow.GetValue<float>(Timeout);     
            // The loop is skipped entirely when the handle is null or Timeout is zero or negative.
            // With Timeout 10 and a 0.02 s frame time, it runs at most about 500 frames.
            while(ability != null && timeout > 0f && !ability.IsAllFinished)
            {
                timeout -= Time.deltaTime;
                yield return null;
            }     
            // One more frame passes after the wait, whether the wait ended by finishing or by
            // timeout.
            yield return null;
        }

        protected override void DoAction(Flow flow) {
            InternalDoAction(flow, null);
        }

        protected ITroopAbilityWorkerThreadMgr InternalDoAction(Flow flow, Action<bool> onFinished) {
            Troop troop = BoltUtil.GetTroop(flow, this.Troop);
            int level = Mathf.Max(1, flow.GetValue<int>(this.Level));
            var targetPos = flow.GetValue<Vector3>(this.TargetPosition);
            var ability = AbilityMgr.TroopAddNewAbilityIfNotExist(troop, "Ability_HealthPackThrowingVersion");
            ability?.BoltTriggerAbility(troop, level, 10f, targetPos, null, onFinished);
            // The cast yields null when the ability doesn't implement the interface, and the
            // coroutine then stops waiting at once.
            return ability as ITroopAbilityWorkerThreadMgr;
        }
    }
}
