/*
 * A visual-scripting node that splits one troop into two by moving units from the end of the
 * original troop's list into a newly spawned troop. DoAction works out how many units stay, as a
 * fraction or as an absolute count. It then instantiates a troop template at the original's
 * position, moves the rest of the units, and initialises the new troop. The results are kept in
 * _troop1 and _troop2 between DoAction and ChooseOuput. ChooseOuput routes the flow to Exit when a
 * second troop exists and to ExitIfFailed otherwise.
 */
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Split)将 1 支部队拆分为 2 支部队")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSplit : BoltCustomSimpleUnitWithControlPort
    {
        public enum BoltTroopSplitTypeEnum
        {
            BY_PERCENTAGE,
            BY_ABSOLUTE_VALUE
        }

        /// <summary>
        /// Both are cleared at the start of each DoAction, so _troop2 is non-null only when that
        /// run created a new troop.
        /// </summary>
        private Unit.Troop _troop1;
        private Unit.Troop _troop2;

        [DoNotSerialize]
        [PortLabel("原部队(Troop, self)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队1单位数量或百分比")]
        public ValueInput Troop1UnitCount { get; private set; }

        [DoNotSerialize]
        [PortLabel("分割方式")]
        public ValueInput SplitType { get; private set; }

        [DoNotSerialize]
        [PortLabel("拆分后的部队1(Troop)")]
        public ValueOutput TroopOuput1 { get; private set; }

        [DoNotSerialize]
        [PortLabel("拆分后的部队2(Troop)")]
        public ValueOutput TroopOuput2 { get; private set; }

        [DoNotSerialize]
        [PortLabel("如果拆分失败")]
        public ControlOutput ExitIfFailed { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Unit.Troop>("Troop", null);
            Troop1UnitCount = ValueInput("Troop1UnitCount", 1.0f);
            SplitType = ValueInput("SplitType", BoltTroopSplitTypeEnum.BY_ABSOLUTE_VALUE);

            TroopOuput1 = ValueOutput<Unit.Troop>("TroopOuput1");
            TroopOuput2 = ValueOutput<Unit.Troop>("TroopOuput2");

            ExitIfFailed = ControlOutput("ExitIfFailed");

            // This registers ExitIfFailed as a possible successor of Enter.
            Succession(Enter, ExitIfFailed);
        }

        private void UpdateOutputValue(Flow flow)
        {
            flow.SetValue(TroopOuput1, _troop1);
            flow.SetValue(TroopOuput2, _troop2);
        }

        protected override void DoAction(Flow flow)
        {
            _troop1 = null;
            _troop2 = null;
            Unit.Troop troop = BoltUtil.GetTroop(flow, Troop);
            if (null == troop)
            {
                UpdateOutputValue(flow);
                return;
            }

            // From here on, the early returns still put the original troop on output 1, with
            // output 2 left null.
            _troop1 = troop;
            BoltTroopSplitTypeEnum splitType = flow.GetValue<BoltTroopSplitTypeEnum>(SplitType);
            float troop1Count = flow.GetValue<float>(Troop1UnitCount);
            int t1UnitCount = 0;
            int t2UnitCount = 0;
            if (splitType == BoltTroopSplitTypeEnum.BY_PERCENTAGE)
            {
                // A fraction of 1 or more would leave nothing for the second troop, so the split
                // fails.
                if (troop1Count >= 1.0f)
                {
                    UpdateOutputValue(flow);
                    return;
                }

                // For example, 10 units at 0.3 gives t1 = 3 and t2 = 7. A fraction that rounds
                // either side to zero, such as 0.04 of 10, fails.
                t1UnitCount = Mathf.RoundToInt(troop.Units.Count * troop1Count);
                t2UnitCount = troop.Units.Count - t1UnitCount;
                if (t1UnitCount == 0 || t2UnitCount == 0)
                {
                    UpdateOutputValue(flow);
                    return;
                }
            }
            else
            {
                // The rounded count must leave at least one unit on each side. For example, 2.6
                // with 3 units rounds to 3 and fails, while with 5 units it keeps 3 and moves 2.
                if (Mathf.RoundToInt(troop1Count) >= troop.Units.Count || Mathf.RoundToInt(troop1Count) <= 0)
                {
                    UpdateOutputValue(flow);
                    return;
                }

                t1UnitCount = Mathf.RoundToInt(troop1Count);
                t2UnitCount = troop.Units.Count - t1UnitCount;
            }

            _troop1 = troop;

            GameObject go = GameObject.Instantiate(Resources.Load("Game/Troop/Assist/Troop-Bolt-Template") as GameObject, _troop1.transform.position, Quaternion.identity);
            _troop2 = go.GetComponentInChildren<Unit.Troop>();
            // The template's own unit list is emptied so the new troop holds only the moved units.
            _troop2.Units.Clear();
            _troop2.GroupID = _troop1.GroupID;
            for (int i = 0; i < t2UnitCount; i++)
            {
                // Units are taken from the end one at a time and reparented before they move, so
                // troop 2 receives them in reverse order.
                TroopUnit u = _troop1.Units.LastOrDefault();
                u.ParentTroop = _troop2;
                _troop2.Units.Add(u);
                _troop1.Units.Remove(u);
            }
            // Init runs only after the GroupID and all moved units are in place.
            _troop2.Init();

            UpdateOutputValue(flow);
        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            if (null != _troop2)
            {
                return Exit;
            }

            return ExitIfFailed;
        }
    }
}
