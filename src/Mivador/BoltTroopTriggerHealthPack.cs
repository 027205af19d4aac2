/*
 * Exposes a visual-scripting node that makes a troop use the health pack ability at a given level,
 * then passes the same troop to its output. The immediate and coroutine entry points both go
 * through InternalDoAction. That method reads the inputs, gets or adds the ability on the troop,
 * and triggers it with no target position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;
namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队释放 急救包 技能")]
    [UnitSubtitle(" 部队释放 急救包 技能")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopTriggerHealthPack : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize, PortLabel("技能等级 (int, >= 1)")]
        public ValueInput Level { get; private set; }
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }

        protected override void CustomDefinition() {
            Troop = ValueInput<Troop>("Troop");
            Level = ValueInput<int>("Level",1);

            TroopOut = ValueOutput("TroopOut", (flow) =>
            {
                return BoltUtil.GetTroop(flow, this.Troop);
            });
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            InternalDoAction(flow, null);
            // The coroutine doesn't wait for the ability to end; it yields one frame and finishes.
            yield return null;
        }

        protected override void DoAction(Flow flow)
        {
            InternalDoAction(flow, null);
        }

        protected ITroopAbilityWorkerThreadMgr InternalDoAction(Flow flow, Action<bool> onFinished)
        {
            Troop troop = BoltUtil.GetTroop(flow, this.Troop);
            // Levels below 1 are raised to 1, so an input of 0 or -2 triggers level 1.
            int level = Mathf.Max(1, flow.GetValue<int>(this.Level));
            var ability = AbilityMgr.TroopAddNewAbilityIfNotExist(troop, "Ability_HealthPack");
            ability?.BoltTriggerAbility(troop, level, 10f, Vector3.zero, null, onFinished);
            // Always null here, so callers get no handle to poll for completion.
            return null;
        }
    }
}
