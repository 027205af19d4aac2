/*
 * Exposes a visual-scripting node that makes a troop throw an axe in a given direction, then
 * outputs the troop. InternalDoAction clamps the level, gets or adds the ability on the troop, and
 * triggers it. The direction goes in the slot that other nodes use for a target position. The
 * coroutine path doesn't track the ability at all; it holds the flow for a fixed time.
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
    [UnitTitle("(技能) 部队释放 飞斧 技能")]
    [UnitSubtitle(" 部队释放 飞斧 技能")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopTriggerThrowingAxe : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize, PortLabel("技能等级 (int, >= 1)")]
        public ValueInput Level { get; private set; }
        [DoNotSerialize, PortLabel("释放飞斧方向 (Vector3)")]
        public ValueInput Direction { get; private set; }
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }
        
        protected override void CustomDefinition() {
            Troop = ValueInput<Troop>("Troop");
            Level = ValueInput<int>("Level",1);
            Direction = ValueInput<Vector3>("Direction");

            TroopOut = ValueOutput("TroopOut", (flow) =>
            {
                return BoltUtil.GetTroop(flow, this.Troop);
            });        
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            InternalDoAction(flow, null);
            // WaitForSeconds runs on scaled time, so with Time.timeScale at 0.5 the two seconds
            // take four real seconds. The ability's own progress has no effect on this wait.
            yield return new WaitForSeconds(2f);
        }

        protected override void DoAction(Flow flow) {
            InternalDoAction(flow, null);
        }

        protected void InternalDoAction(Flow flow, Action<bool> onFinished)
        {
            Troop troop = BoltUtil.GetTroop(flow, this.Troop);
            // A level of 0 or below is raised to 1.
            int level = Mathf.Max(1, flow.GetValue<int>(this.Level));
            var direction = flow.GetValue<Vector3>(this.Direction);
            var ability = AbilityMgr.TroopAddNewAbilityIfNotExist(troop, "AbilityThrowAxe");
            // Neither the ability nor its completion is returned, so callers cannot wait on it.
            ability?.BoltTriggerAbility(troop, level, 10f, direction, null, onFinished);
        }
    }
}
