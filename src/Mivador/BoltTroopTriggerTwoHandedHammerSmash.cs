/*
 * Exposes a visual-scripting node that makes a troop perform the two-handed hammer smash at a
 * given level, then passes the troop to its output. Both entry points call InternalDoAction, which
 * clamps the level, gets or adds the ability on the troop, and triggers it without a target
 * position. The coroutine path waits one frame and moves on, whether or not the smash has ended.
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
    [UnitTitle("(技能) 部队释放 大锤(奋力一击) 技能")]
    [UnitSubtitle(" 部队释放 大锤(奋力一击) 技能")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopTriggerTwoHandedHammerSmash : BoltCustomUnitWithControlPort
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
            yield return null;
        }

        protected override void DoAction(Flow flow) {
            InternalDoAction(flow, null);
        }

        protected void InternalDoAction(Flow flow, Action<bool> onFinished)
        {
            Troop troop = BoltUtil.GetTroop(flow, this.Troop);
            // Mathf.Max keeps the level at least 1, so an input of 0 triggers level 1.
            int level = Mathf.Max(1, flow.GetValue<int>(this.Level));
            var ability = AbilityMgr.TroopAddNewAbilityIfNotExist(troop, "Ability_TwoHandedHammer_Smash");
            // The null-conditional call skips the trigger when no ability was returned, so the
            // node then does nothing.
            ability?.BoltTriggerAbility(troop, level, 10f, null, null, onFinished);
        }
    }
}
