/*
 * Defines a command node that removes the operator from a siege machine, taking either an operator
 * troop or the machine as input. After logging and stopping on a null or dead troop, it uses the
 * troop's EscortTarget when one exists and otherwise the troop itself. It then calls
 * RemoveOperator on that troop's TroopOperator if one is present.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 操作员和护卫部队脱离攻城器
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Command) 操作员及护卫部队脱离攻城器")]
    [UnitSubtitle("操作员及护卫部队脱离攻城器")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopGetOffSiegeMachine : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("操作员部队 或攻城器均可 (Troop)")]
        [NullMeansSelf]
        public ValueInput Troop { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop", null);
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);
            // When run as a coroutine, the node waits one frame after the removal before
            // continuing.
            yield return null;
        }

        protected override void DoAction(Flow flow)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            if (null == troop)
            {
                Debug.LogError($"Get off SiegeMachine Failed, target troop is null!");
                return;
            }
            if (!troop.IsTroopAlive)
            {
                Debug.LogError($"Get off SiegeMachine Failed, target troop is not alive! Troop object name is {troop.name}");
                return;
            }
            // With no EscortTarget the troop's own TroopOperator is removed; with one, the
            // escorted troop's operator is removed instead.
            if (null == troop.EscortTarget)
            {
                if (null != troop.TroopOperator)
                {
                    troop.TroopOperator.RemoveOperator(true);
                }
            }
            else
            {
                if(null != troop.EscortTarget.TroopOperator)
                    troop.EscortTarget.TroopOperator.RemoveOperator(true);
            }
        }
    }
}
