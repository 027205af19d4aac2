/*
 * Stores a value in the node map save under a key as text, converting it according to the chosen
 * type. The read-variable unit parses the same text back. It runs on control flow and has no
 * outputs.
 */
using Mivador.Campaign;
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：存储变量
    /// </summary>
    [UnitTitle("存储变量")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("将变量存储到节点地图存档中")]
    [TypeIcon(typeof(IUnit))]
    public class BoltSaveVariable : BoltCustomSimpleUnit
    {
        public enum EnumVariableType
        {
            String,
            Boolean,
            Integer,
            Floating,
        }

        [DoNotSerialize]
        [PortLabel("数据类型")]
        public ValueInput VariableType { get; private set; }

        [DoNotSerialize]
        [PortLabel("数据键")]
        public ValueInput VariableKey { get; private set; }

        [DoNotSerialize]
        [PortLabel("数据值")]
        public ValueInput VariableValue { get; private set; }


        protected override void CustomDefinition()
        {
            VariableType = ValueInput<EnumVariableType>("VariableType", EnumVariableType.String);
            VariableKey = ValueInput<string>("VariableKey", "");
            // Takes any object, which the switch below unboxes to the selected type.
            VariableValue = ValueInput<object>("VariableValue");
        }

        protected override void DoAction(Flow flow)
        {
            string variableKey = flow.GetValue<string>(VariableKey);

            // A null or empty key returns before the value is read.
            if (string.IsNullOrEmpty(variableKey))
            {
                return;
            }

            object VariableValueObject = flow.GetValue(VariableValue);

            EnumVariableType iVariableType = flow.GetValue<EnumVariableType>(VariableType);

            string strValue = null;

            switch (iVariableType)
            {
                case EnumVariableType.Boolean:
                    // These casts are unboxing, so the boxed value must be exactly that type; for
                    // example, an int wired into the Floating case throws an InvalidCastException.
                    strValue = ((bool)VariableValueObject).ToString();
                    break;
                case EnumVariableType.Floating:

                    // float.ToString uses the current culture, which matches what float.Parse
                    // expects when the value is read back under the same culture.
                    strValue = ((float)VariableValueObject).ToString();
                    break;
                case EnumVariableType.Integer:

                    strValue = ((int)VariableValueObject).ToString();
                    break;
                case EnumVariableType.String:

                    strValue = ((string)VariableValueObject);
                    break;
                default:
                    break;
            }

            // A type value outside the four cases, or a null string value, stores null under the
            // key.
            MapNodeMgr.SetCustomString(variableKey, strValue);

            Debug.Log(strValue);
        }
    }
}
