/*
 * Two condition nodes with a configurable number of boolean inputs: BoltAll is true when every
 * input is true, and BoltAny is true when at least one is. Definition rebuilds the port list from
 * ConditionCount each time it runs. The overridden CheckIsTrue reads the ports in order and stops
 * at the first deciding value.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// https://youtu.be/fksaCunscrc?t=1852
    /// </summary>

    [UnitCategory("Logic")]
    [UnitTitle("All (所有条件为 true)")]
    [UnitSubtitle("所有条件为true， 返回 true")]
    [TypeIcon(typeof(And))]
    public class BoltAll : BoltConditionBase                                        //该类移植自 And
    {
        #region vars

        /// <summary>
        /// Number of ports, named Condition0, Condition1 and so on; a new count takes effect when
        /// Definition runs again.
        /// </summary>
        [SerializeField]
        [UnitHeaderInspectable]
        [Inspectable]
        public int ConditionCount;

        private List<ValueInput> List = new List<ValueInput>();

        #endregion vars

        protected override void Definition()
        {
            base.Definition();

            // Clearing first keeps index i in the list matched to the freshly created port
            // Condition{i}.
            List.Clear();
            for (var i = 0; i < ConditionCount; i++)
            {
                var condition = ValueInput<bool>(string.Format("Condition{0}", i), false);
                List.Add(condition);
            }
        }

        protected override bool CheckIsTrue(Flow flow)
        {
            // With zero conditions, All returns false rather than a vacuous true.
            if (ConditionCount == 0) return false;

            for (var i = 0; i < ConditionCount; i++)
            {
                if (flow.GetValue<bool>(List[i]) == false)
                    return false;
            }

            return true;
        }

    }

    [UnitCategory("Logic")]
    [UnitTitle("Any (任意条件为 true)")]
    [UnitSubtitle("Any")]
    [TypeIcon(typeof(Or))]
    public class BoltAny : BoltConditionBase
    {
        #region vars

        [SerializeField]
        [UnitHeaderInspectable]
        [Inspectable]
        public int ConditionCount;

        private List<ValueInput> List = new List<ValueInput>();

        #endregion vars

        protected override void Definition()
        {
            base.Definition();

            List.Clear();
            for (var i = 0; i < ConditionCount; i++)
            {
                var condition = ValueInput<bool>(string.Format("Condition{0}", i), false);
                List.Add(condition);
            }
        }

        /// <summary>
        /// With zero conditions the loop never runs, and Any returns false.
        /// </summary>
        protected override bool CheckIsTrue(Flow flow)
        {
            for (var i = 0; i < ConditionCount; i++)
            {
                if (flow.GetValue<bool>(List[i]) == true)
                    return true;
            }

            return false;
        }
    }
}
