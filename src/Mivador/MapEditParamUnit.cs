/*
 * Holds a shared named value that logic unit parameters can reference, plus that value's saved
 * string form. ParamUnitSaveData keeps the value as text, starting from the type's initial text,
 * and GetUnit parses that text into a live MapEditParamUnit.
 */
using System;
using UnityEngine;

namespace Mivador
{
    [System.Serializable]
    public class MapEditParamUnit
    {
        public string ParamName;

        public object ParamValue;

        public bool IsList;

        public EnumParamType ParamType;

        public object GetValue() // 可调试用
        {
            return ParamValue;
        }

        public void SetValue(object value) // 可调试用
        {
            ParamValue = value;
        }

        /// <summary>
        /// The new unit shares the same value object; nothing beneath the value is copied.
        /// </summary>
        public MapEditParamUnit Duplicate()
        {
            var newUnit = new MapEditParamUnit();
            newUnit.ParamName = ParamName;
            newUnit.ParamValue = ParamValue;
            newUnit.ParamType = ParamType;
            return newUnit;
        }
    }

    [System.Serializable]
    public class ParamUnitSaveData
    {
        public string ParamName;

        public string ParamValue;

        public bool IsList;

        public EnumParamType ParamType;

        public ParamUnitSaveData(EnumParamType paramType, string paramName, bool isList = false)
        {
            ParamName = paramName;
            ParamType = paramType;
            IsList = isList;
            ParamValue = LogicUnitUtilities.GetInitValueStr(paramType);
        }

        /// <summary>
        /// The copy keeps the stored text rather than resetting it to the default.
        /// </summary>
        public ParamUnitSaveData Duplicate()
        {
            var newUnit = new ParamUnitSaveData(ParamType, ParamName, IsList);
            newUnit.ParamValue = ParamValue;
            return newUnit;
        }

        /// <summary>
        /// Parses with the single-value converter; if parsing fails, the unit's value is null.
        /// </summary>
        public MapEditParamUnit GetUnit()
        {
            MapEditParamUnit paramUnit = new MapEditParamUnit();
            paramUnit.ParamType = ParamType;

            paramUnit.ParamName = ParamName;
            paramUnit.IsList = IsList;
            paramUnit.SetValue(LogicUnitUtilities.ValueFromStr(ParamValue, ParamType, out var success));

            return paramUnit;
        }
    }
}
