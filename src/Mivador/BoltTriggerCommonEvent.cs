/*
 * Node that raises a named CommonEvent, with two optional arguments, on a single TroopUnit and
 * then passes that unit on. CustomDefinition declares the ports. DoAction reads them, invokes the
 * unit's OnCommonEvent delegate if it has subscribers, and writes the unit to OutputUnit.
 */
using UnityEngine;
using Unity.VisualScripting;
using Mivador;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("Events/自定义")]
    [UnitTitle("触发TroopUnit事件")]
    [UnitSubtitle("Invoke CommonEvent on TroopUnit")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTriggerCommonEvent : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标TroopUnit")]
        public ValueInput TargetTroopUnit;


        [DoNotSerialize]
        [PortLabel("消息名称(string)")]
        public ValueInput EventName;

        [DoNotSerialize]
        [PortLabel("参数1")]
        public ValueInput Arg1;

        [DoNotSerialize]
        [PortLabel("参数2")]
        public ValueInput Arg2;
    
        [DoNotSerialize]
        [PortLabel("TroopUnit")]
        public ValueOutput OutputUnit;

        protected override void CustomDefinition()
        {
            // TargetTroopUnit defaults to null, so an unconnected port leads to the error branch
            // in DoAction.
            TargetTroopUnit = ValueInput<TroopUnit>(nameof(TargetTroopUnit), null);
            EventName = ValueInput<string>(nameof(EventName), string.Empty);
            Arg1 = ValueInput<object>(nameof(Arg1), null);
            Arg2 = ValueInput<object>(nameof(Arg2), null);
            OutputUnit = ValueOutput<TroopUnit>(nameof(OutputUnit), null);
        }

        protected override void DoAction(Flow flow)
        {
            // Ports that BoltUtil.HasNoValue reports as empty become null rather than being read.
            TroopUnit tTroopUnit = BoltUtil.HasNoValue(flow, TargetTroopUnit) ? null : flow.GetValue<TroopUnit>(TargetTroopUnit);
            string eventName = flow.GetValue<string>(EventName);
            object arg1 = BoltUtil.HasNoValue(flow, Arg1) ? null : flow.GetValue(Arg1);
            object arg2 = BoltUtil.HasNoValue(flow, Arg2) ? null : flow.GetValue(Arg2);


            // A missing unit logs an error and returns before OutputUnit is set, so the output is
            // not assigned on this path.
            if (tTroopUnit == null)
            {
                Debug.LogError("Invalid Troop Unit, can't send message.");
                return;
            }

            // With no subscribers only an informational log is written, and the unit is still
            // passed to OutputUnit.
            if (tTroopUnit.OnCommonEvent != null)
            {
                tTroopUnit.OnCommonEvent?.Invoke(eventName, arg1, arg2);
            }
            else
            {
                Debug.Log("Skip CommonEvent. Target troop unit do not have event receiver, will not invoke anything.");
            }

            flow.SetValue(OutputUnit, tTroopUnit);
        }
    }
}
