/*
 * Lets a visual scripting graph switch whether a siege machine troop can be operated. DoAction
 * reads the troop and the flag. When the troop carries a TroopOperator component, the flag is
 * passed to PunTroopOperator_AllClientCanOperateStatus; a null troop, or a troop without that
 * component, is left untouched. CoDoAction runs DoAction and then yields a single frame.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 设置攻城器是否可以操作")]
    [UnitSubtitle("设置攻城器是否可以操作")]
    [TypeIcon(typeof(IUnit))]
    public class BoltTroopCanOperateSiegeMachine : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("攻城器 (Troop)")]
        public ValueInput SiegeMachine { get; private set; }
        [DoNotSerialize]
        [PortLabel("攻城器是否可以操作")]
        public ValueInput CanOperate { get; private set; }
        protected override void CustomDefinition()
        {
            SiegeMachine = ValueInput<Unit.Troop>("SiegeMachine", null);
            // Defaults to false, so an unconnected port turns operation off.
            CanOperate = ValueInput<bool>("CanOperate", false);
        }

        protected override System.Collections.IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);
            yield return null;
        }

        protected override void DoAction(Flow flow)
        {
            var _siege_machine = flow.GetValue<Unit.Troop>(SiegeMachine);
            var _can_operate = flow.GetValue<bool>(CanOperate);
            if(null == _siege_machine) { return; }
            var _operator = _siege_machine.GetComponent<Unit.TroopOperator>();
            if(null != _operator)
            {
                _operator.PunTroopOperator_AllClientCanOperateStatus(_can_operate);
            }
        }
    }
}
