/*
 * Sets a named parameter on a MapEditLogicUnit when the unit is triggered. It resolves the target
 * component through BoltUtil, reads the name and the value as an object, and hands both to
 * SetParamValue. It logs an error when the name is empty or when the set reports failure.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("逻辑组件/Params")]
    [UnitTitle("Set Param")]
    [TypeIcon(typeof(IUnit))]
    public class BoltSetParamOfLogicUnit : BoltCustomSimpleUnit
    {
        /// <summary>
        /// 单位脚本
        /// </summary>
        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("单位脚本 (MapEditLogicUnit)")]
        public ValueInput LogicUnit { get; private set; }

        /// <summary>
        /// 参数名
        /// </summary>
        [DoNotSerialize]
        [PortLabel("参数名")]
        public ValueInput ParamName { get; private set; }

        /// <summary>
        /// 参数值
        /// </summary>
        [DoNotSerialize]
        [PortLabel("参数值")]
        public ValueInput ParamValue { get; private set; }

        protected override void CustomDefinition()
        {
            // NullMeansSelf marks this port, so leaving it unconnected is meant to point at the
            // graph's own object.
            LogicUnit = ValueInput<MapEditLogicUnit>(nameof(LogicUnit), null);
            ParamName = ValueInput(nameof(ParamName), "");
            ParamValue = ValueInput<object>(nameof(ParamValue), null);
        }

        protected override void DoAction(Flow flow)
        {
            // If no MapEditLogicUnit is found, the method ends without setting anything and
            // without logging.
            var unit = BoltUtil.GetComponent<MapEditLogicUnit>(flow, LogicUnit, false, false);
            var paramName = flow.GetValue<string>(ParamName);
            var paramValueObject = flow.GetValue<object>(ParamValue);

            // This check only logs. The empty name is still passed to SetParamValue below.
            if (string.IsNullOrEmpty(paramName))
            {
                Debug.LogError("Param name is missing!");
            }

            if (unit != null)
            {
                // SetParamValue returns false when the set fails, and that is the only case that
                // logs "Set Failed!".
                if(!unit.SetParamValue(paramName, paramValueObject, false))
                {
                    Debug.LogError("Set Failed!");
                }
            }
        }
    }
}
