/*
 * Node that raises one named CommonEvent, with two optional arguments, on every unit of a Troop.
 * If asked, it also raises the event on the unit currently possessed through the possess
 * controller. DoAction reads all inputs and sends the event to each unit that has subscribers. It
 * then handles the possessed unit and finally writes the troop to OutputTroop.
 */
using UnityEngine;
using Unity.VisualScripting;
using Mivador;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("Events/自定义")]
    [UnitTitle("整队触发TroopUnit事件")]
    [UnitSubtitle("Invoke CommonEvent on every TroopUnit in Troop")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]

    public class BoltTriggerCommonEventByTroop : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("目标Troop")]
        public ValueInput  TargetTroop;


        [DoNotSerialize]
        [PortLabel("是否包含小队附身单位(bool)")]
        public ValueInput IncludePossessUnit;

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
        [PortLabel("Troop")]
        public ValueOutput OutputTroop;

        protected override void CustomDefinition()
        {
            TargetTroop = ValueInput<Troop>(nameof(TargetTroop), null);
            // Including the possessed unit stays on unless the input is set to false.
            IncludePossessUnit = ValueInput<bool>(nameof(IncludePossessUnit), true);
            EventName = ValueInput<string>(nameof(EventName), string.Empty);
            Arg1 = ValueInput<object>(nameof(Arg1), null);
            Arg2 = ValueInput<object>(nameof(Arg2), null);
            OutputTroop = ValueOutput<Troop>(nameof(OutputTroop), null);
        }

        protected override void DoAction(Flow flow)
        {
            Troop tTroop = BoltUtil.HasNoValue(flow, TargetTroop) ? null : (flow.GetValue<Troop>(TargetTroop));
            bool includePossessUnit = flow.GetValue<bool>(IncludePossessUnit);
            string eventName = flow.GetValue<string>(EventName);
            object arg1 = BoltUtil.HasNoValue(flow, Arg1) ? null : flow.GetValue(Arg1);
            object arg2 = BoltUtil.HasNoValue(flow, Arg2) ? null : flow.GetValue(Arg2);

            // A missing troop logs an error and returns before any event is sent or OutputTroop is
            // assigned.
            if (tTroop == null)
            {
                Debug.LogError("Invalid Troop, can't send message.");
                return;
            }

            foreach(TroopUnit tu in tTroop.Units)
            {
                // Null entries and units without subscribers are skipped instead of stopping the
                // loop.
                if(tu != null && tu.OnCommonEvent != null)
                { 
                    tu.OnCommonEvent?.Invoke(eventName, arg1, arg2);
                }
            }

            // The possessed unit is reached only when the flag is set and the troop reports
            // HasPossessUnit. It is taken from the current PossessController, and a missing
            // controller leaves it null, so nothing is sent.
            if( includePossessUnit && tTroop.HasPossessUnit)
            {
                TroopUnit possessUnit = CurrentBaseT<LORVIRA.PossessController>.current?.PossessUnit;
                if(possessUnit != null && possessUnit.OnCommonEvent != null)
                { 
                    possessUnit.OnCommonEvent?.Invoke(eventName, arg1, arg2);
                }
            }
       
            flow.SetValue(OutputTroop, tTroop);
        }
    }
}
