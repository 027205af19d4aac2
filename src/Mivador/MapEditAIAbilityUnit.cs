/*
 * Configures an ability-type AI unit from saved editor parameters and exposes the resulting values
 * back by name. Init first lets the base class take the parameter list. It then reads loose
 * entries for the ability ID, cooldown, count and range. Finally a parsed ability-data entry
 * overrides those values. GetParamValue and GetParamList publish the same values under five names,
 * splitting the range into its two components.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Mivador
{
    public class MapEditAIAbilityUnit : MapEditAIUnit
    {
        /// <summary>
        /// Parameter name of the packed ability-data entry; MapEditAIInitializer.LearnAIAbility
        /// reads the same constant when deciding which abilities a troop learns.
        /// </summary>
        public static readonly string NAME_ABILITY_DATA = "AbilityData";
        /// <summary>
        /// Keys looked up in the ability data's property dictionary for the cooldown and the range;
        /// they are matched exactly as written here.
        /// </summary>
        public static readonly string PROP_ABILITY_CD   = "CountDowm_AI";
        public static readonly string PROP_ABILITY_RANGE = "Range_AI";

        public string AbilityID;
        public int AbilityCD;
        public int AbilityMaxCount;
        /// <summary>
        /// GetParamValue reads x as the minimum range and y as the maximum.
        /// </summary>
        public Vector2 AbilityRange;

        public override EnumUnitType ThisUnitType => EnumUnitType.Ability;

        public override void Init(GameObject msgReceiver, List<ParamUnitSaveData> listVariables)
        {
            base.Init(msgReceiver, listVariables);
            // Each entry is optional; a missing one leaves its field at the current value.
            if (listVariables != null)
            {
                var variable = listVariables.Find(i => i.ParamName == "AbilityName");
                if (variable != null)
                {
                    AbilityID = variable.ParamValue;
                }
                var variable2 = listVariables.Find(i => i.ParamName == "AbilityCD");
                if (variable2 != null)
                {
                    // int.Parse throws a FormatException if the saved value is not an integer, so
                    // a bad cooldown or count aborts the rest of Init.
                    AbilityCD = int.Parse(variable2.ParamValue);
                }
                var variable3 = listVariables.Find(i => i.ParamName == "AbilityCount");
                if (variable3 != null)
                {
                    AbilityMaxCount = int.Parse(variable3.ParamValue);
                }
                var variable4 = listVariables.Find(i => i.ParamName == "AbilityRange");
                if (variable4 != null)
                {
                    AbilityRange = LogicUnitUtilities.Str2Vector2(variable4.ParamValue);
                }
                var variable5 = listVariables.Find(i => i.ParamName == NAME_ABILITY_DATA);
                if (variable5 != null)
                {
                    bool isOK;
                    // Only a successful parse (isOK) into ability data replaces the loose values;
                    // anything else leaves them as they were.
                    var obj = LogicUnitUtilities.ValueFromStr(variable5.ParamValue, variable5.ParamType, out isOK);
                    if (isOK && obj is AbilitySaveData)
                    {
                        var val = obj as AbilitySaveData;
                        AbilityID = val.AbilityID;
                        AbilityMaxCount = val.Count;
                        string str;
                        // The cooldown and range are optional inside the ability data; absent keys
                        // keep whatever the loose parameters set.
                        if (val.DictProperties.Dict.TryGetValue(PROP_ABILITY_CD, out str))
                        {
                            AbilityCD = (int)LogicUnitUtilities.ValueFromStr(str, EnumParamType.INT, out isOK);
                        }
                        if (val.DictProperties.Dict.TryGetValue(PROP_ABILITY_RANGE, out str))
                        {
                            AbilityRange = (Vector2)LogicUnitUtilities.ValueFromStr(str, EnumParamType.RANGE, out isOK);
                        }
                    }
                }
            }

        }

        public override object GetParamValue(string paramName)
        {
            if (paramName == "AbilityName")
            {
                return AbilityID;
            }
            else if (paramName == "AbilityCD")
            {
                return AbilityCD;
            }
            else if (paramName == "AbilityCount")
            {
                return AbilityMaxCount;
            }
            else if (paramName == "AbilityMaxRange")
            {
                return AbilityRange.y;
            }
            else if (paramName == "AbilityMinRange")
            {
                return AbilityRange.x;
            }
            else
            {
                // Names not handled here fall through to the base unit.
                return base.GetParamValue(paramName);
            }
        }

        public override List<string> GetParamList()
        {
            // Extends the base list rather than replacing it, so base parameter names come first.
            // The range appears as separate max and min entries, not as AbilityRange.
            var _paramList = base.GetParamList();
            _paramList.Add("AbilityName");
            _paramList.Add("AbilityCD");
            _paramList.Add("AbilityCount");
            _paramList.Add("AbilityMaxRange");
            _paramList.Add("AbilityMinRange");
            return _paramList;
        }
    }
}
