/*
 * Reads a custom string value saved in the node map by key, converts it to the chosen type and
 * exposes it as an object output. It reads the same text that the store-variable unit writes.
 * Lookup and parsing happen only when the output is read.
 */
using Mivador.Campaign;
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 单元：读取变量
    /// </summary>
    [UnitTitle("读取变量")]
    [UnitCategory("节点地图")]
    [UnitSubtitle("从节点地图存档中读取指定变量")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetVariable : BoltCustomSimpleUnit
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
        public ValueOutput VariableValue { get; private set; }

        protected override void CustomDefinition()
        {
            VariableType = ValueInput<EnumVariableType>("VariableType", EnumVariableType.String);
            VariableKey = ValueInput<string>("VariableKey", "");

            VariableValue = ValueOutput<object>("VariableValue", (flow) => GetVariable(flow));
        }

        protected override void DoAction(Flow flow)
        {

        }

        protected object GetVariable(Flow flow)
        {
            object iResult = null;

            string variableKey = flow.GetValue<string>(VariableKey);

            // A null or empty key returns null without touching the save.
            if (string.IsNullOrEmpty(variableKey))
            {
                return iResult;
            }

            EnumVariableType iVariableType = flow.GetValue<EnumVariableType>(VariableType);

            // A key that is not stored also yields null, whatever type was requested.
            if (MapNodeMgr.GetCustomString(variableKey, out string strValue))
            {
                switch (iVariableType)
                {
                    case EnumVariableType.String:

                        iResult = strValue;

                        break;
                    case EnumVariableType.Boolean:

                        // bool.Parse accepts only "True" or "False", ignoring case; any other
                        // stored text throws a FormatException here.
                        iResult = bool.Parse(strValue);

                        break;
                    case EnumVariableType.Integer:

                        iResult = int.Parse(strValue);

                        break;
                    case EnumVariableType.Floating:

                        // float.Parse uses the current culture, so the stored text must match that
                        // culture's format, for example "1.5" versus "1,5".
                        iResult = float.Parse(strValue);

                        break;
                    default:
                        break;
                }
            }

            return iResult;
        }
    }
}
