/*
 * Node that picks, from an array of objects carrying Troop components, the troop with the most
 * units and routes control by whether one was found. SelectMaximum resolves a Troop from each
 * entry, compares unit counts and keeps the largest. DoAction stores it in _last and on the
 * output, and ChooseOuput reads _last to choose Exit or ExitIfEmpty.
 */
using UnityEngine;
using Unity.VisualScripting;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("选择")]
    [UnitTitle("从 部队数组(A) 中选择 人数最多的部队")]
    [UnitSubtitle("部队数组 中的对象须拥有 Troop 组件")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class SelectTroopByMaxUnitCount : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队数组(A, Troop)")]
        public ValueInput TroopArray { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出(Troop)")]
        public ValueOutput TroopOutput { get; private set; }

        [DoNotSerialize]
        [PortLabel("如果结果为空")]
        public ControlOutput ExitIfEmpty { get; private set; }

        private object _last;

        protected override void CustomDefinition()
        {
            TroopArray = ValueInput<object[]>(nameof(TroopArray), null);
            TroopOutput = ValueOutput<object>(nameof(TroopOutput));
            ExitIfEmpty = ControlOutput(nameof(ExitIfEmpty));

            Succession(Enter, ExitIfEmpty);
        }

        protected override void DoAction(Flow flow)
        {
            _last = SelectMaximum(flow);
            flow.SetValue(TroopOutput, _last);
        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            if (_last != null)
            {
                return Exit;
            }

            return ExitIfEmpty;
        }

        private object SelectMaximum(Flow flow)
        {
            if (BoltUtil.HasNoValue(flow, TroopArray))
            {
                return null;
            }

            object[] objArr = flow.GetValue<object[]>(TroopArray);
            if (objArr == null || objArr.Length == 0)
            {
                return null;
            }

            object tChosen = null;
            int tMaxCount = 0;

            foreach (object obj in objArr)
            {
                Troop tTroop = null;
                {
                    // The Troop is looked up on the entry's GameObject or its children. Entries of
                    // any other type, or with no Troop, are skipped.
                    if (obj is GameObject g)
                    {
                        tTroop = g.GetComponentInChildren<Troop>();
                    }
                    else if (obj is Component c)
                    {
                        tTroop = c.GetComponentInChildren<Troop>();
                    }
                }

                if (null == tTroop)
                {
                    continue;
                }

                // Counting starts at 0 and a null Units list counts as -1, so troops with no units
                // are never chosen. The strict comparison keeps the first of equal counts: for
                // example, counts 3, 5 and 5 choose the first troop with 5.
                if((tTroop.Units?.Count ?? -1) > tMaxCount)
                {
                    tMaxCount = tTroop.Units.Count;
                    tChosen = tTroop;
                }
            }

            return tChosen;
        }
    }
}
