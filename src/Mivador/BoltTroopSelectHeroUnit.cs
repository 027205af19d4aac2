/*
 * Node that outputs the first living hero unit of a troop and routes control by whether one was
 * found. DoAction stores the pick in _last and on the output port. ChooseOuput then reads _last to
 * pick Exit or ExitIfEmpty, so it relies on DoAction having run first for the same entry.
 */
using UnityEngine;
using Unity.VisualScripting;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("选择")]
    [UnitTitle("选择部队中的英雄单位")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSelectHeroUnit : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队(Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出(TroopUnit)")]
        public ValueOutput UnitHeroOutput { get; private set; }

        [DoNotSerialize]
        [PortLabel("如果结果为空")]
        public ControlOutput ExitIfEmpty { get; private set; }

        private object _last;

        protected override void CustomDefinition()
        {
            Troop = ValueInput<object[]>(nameof(Troop), null);
            UnitHeroOutput = ValueOutput<object>(nameof(UnitHeroOutput));
            ExitIfEmpty = ControlOutput(nameof(ExitIfEmpty));

            // Declares that entering may also leave through ExitIfEmpty.
            Succession(Enter, ExitIfEmpty);
        }

        protected override void DoAction(Flow flow)
        {
            _last = SelectHeroUnit(flow);
            flow.SetValue(UnitHeroOutput, _last);
        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            if (_last != null)
            {
                return Exit;
            }

            return ExitIfEmpty;
        }

        private object SelectHeroUnit(Flow flow)
        {
            Troop trp = BoltUtil.GetTroop(flow, Troop);

            if (null == trp)
            {
                return null;
            }

            // List.Find returns the first match in list order, or null when none matches. A null
            // Units list also yields null.
            return trp.Units?.Find(tu => tu.IsUnitAlive && tu.IsHero);
        }
    }
}
