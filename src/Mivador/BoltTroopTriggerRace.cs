/*
 * Exposes a visual-scripting node that makes a troop use the sprint ability for a given level and
 * timeout. InternalDoAction clamps both inputs. Unlike the other trigger nodes here, it passes the
 * Timeout value into the ability instead of a fixed 10f. The coroutine path hands in a callback
 * that sets a local flag, then waits frame by frame until the flag is set or the elapsed time
 * reaches the timeout.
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
    [UnitTitle("(技能) 部队释放 疾跑 技能")]
    [UnitSubtitle(" 部队释放 疾跑 技能")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopTriggerRace : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize, PortLabel("技能等级 (int, >= 1)")]
        public ValueInput Level { get; private set; }
        [DoNotSerialize, PortLabel("Timeout (秒)")]
        public ValueInput Timeout { get; private set; }
        [DoNotSerialize, PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }

        protected override void CustomDefinition() {
            Troop = ValueInput<Troop>("Troop");
            Level = ValueInput<int>("Level",1);
            Timeout = ValueInput<float>("Timeout",10f);

            TroopOut = ValueOutput("TroopOut", (flow) =>
            {
                return BoltUtil.GetTroop(flow, this.Troop);
            });        
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            float timer = 0f;
            bool finished = false;
            float timeout = Mathf.Max(0f, flow.GetValue<float>(this.Timeout));
            // The callback's bool is ignored, so any call, successful or not, ends the wait.
            InternalDoAction(flow, (f) =>
            {
                finished = true;
            });
            // If no ability was returned, the callback never runs and the coroutine waits the full
            // timeout. A timeout of 0, which includes any negative input after clamping, skips the
            // loop.
            while(!finished && timer < timeout)
            {
                timer += Time.deltaTime;
                yield return null;
            }
            yield return null;
        }

        protected override void DoAction(Flow flow) {
            InternalDoAction(flow, null);
        }

        protected void InternalDoAction(Flow flow, Action<bool> onFinished)
        {
            Troop troop = BoltUtil.GetTroop(flow, this.Troop);
            int level = Mathf.Max(1, flow.GetValue<int>(this.Level));
            // This is read again here so the immediate path gets the same clamped value; for
            // example, -3 becomes 0.
            float timeout = Mathf.Max(0f, flow.GetValue<float>(this.Timeout));
            var ability = AbilityMgr.TroopAddNewAbilityIfNotExist(troop, "AbilityRace");
            // No position argument is given for this ability.
            ability?.BoltTriggerAbility(troop, level, timeout, null, null, onFinished);
        }
    }
}
