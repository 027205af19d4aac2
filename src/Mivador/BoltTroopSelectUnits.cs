/*
 * Node that outputs all units of a troop as an object array and routes control by whether a troop
 * was resolved. DoAction stores the array in _last and on the output. ChooseOuput reads _last
 * afterwards to choose between Exit and ExitIfEmpty.
 */
using UnityEngine;
using Unity.VisualScripting;
using System.Linq;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("选择")]
    [UnitTitle("选择部队中的所有单位")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSelectUnits : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队(Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出(Array,TroopUnit)")]
        public ValueOutput UnitArrayOutput { get; private set; }

        [DoNotSerialize]
        [PortLabel("如果结果为空")]
        public ControlOutput ExitIfEmpty { get; private set; }

        private object[] _last;

        protected override void CustomDefinition()
        {
            Troop = ValueInput<object[]>(nameof(Troop), null);
            UnitArrayOutput = ValueOutput<object[]>(nameof(UnitArrayOutput));
            ExitIfEmpty = ControlOutput(nameof(ExitIfEmpty));

            Succession(Enter, ExitIfEmpty);
        }

        protected override void DoAction(Flow flow)
        {
            _last = SelectAllUnits(flow);
            flow.SetValue(UnitArrayOutput, _last);
        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            // Only a null result counts as empty here: a troop with no units gives a zero-length
            // array and still leaves through Exit.
            if (_last != null)
            {
                return Exit;
            }

            return ExitIfEmpty;
        }

        private object[] SelectAllUnits(Flow flow)
        {
            Troop trp = BoltUtil.GetTroop(flow, Troop);

            if (null == trp)
            {
                return null;
            }

            // ToArray copies the units into a new array, so later changes to the troop's list do
            // not alter this output.
            object[] result = trp.Units.ToArray();
            return result;
        }
    }
}
