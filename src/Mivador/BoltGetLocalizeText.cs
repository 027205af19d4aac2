/*
 * When the control port fires, looks up a localized string by key in the chosen localization table
 * and writes it to the output. If the lookup reports failure, it logs an error and writes the text
 * from the original-string input instead. That input is read only for this fallback.
 */
using Mivador;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("值")]
    [UnitTitle("(Get) 获取本地化String")]
    [UnitSubtitle("获取本地化String")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGetLocalizeText : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("原文字(仅注释)(string)")]
        public ValueInput OriginalString;

        [DoNotSerialize]
        [PortLabel("检索Key值(string)")]
        public ValueInput LocalizeKeyValue;

        [DoNotSerialize]
        [PortLabel("检索表(LocalizeDB.Table)")]
        public ValueInput LocalizeTable;

        [DoNotSerialize]
        [PortLabel("本地化后的输出(string)")]
        public ValueOutput LocalizedString;

        protected override void CustomDefinition()
        {
            OriginalString = ValueInput(nameof(OriginalString), string.Empty);
            LocalizeKeyValue = ValueInput(nameof(LocalizeKeyValue), string.Empty);
            // When nothing is connected, the table defaults to Data_Ability.
            LocalizeTable = ValueInput(nameof(LocalizeTable), LocalizeDB.Table.Data_Ability);
            LocalizedString = ValueOutput<string>(nameof(LocalizedString));
        }

        protected override void DoAction(Flow flow)
        {
            string _tempOriginalString = flow.GetValue<string>(OriginalString);
            string _tempLocalizeKeyValue = flow.GetValue<string>(LocalizeKeyValue);
            string _targetTableName = LocalizeDB.GetTableName(flow.GetValue<LocalizeDB.Table>(LocalizeTable));

            
            // Passes the resolved table name, LocalizeUtil.Suffix, the literal "KeyText" and the
            // key input, and gets back a success flag paired with the text.
            var (_outGetLocalized, _tempLocalizedString) = LocalizeUtil.GetLocalizedWithStatus(_targetTableName, LocalizeUtil.Suffix, "KeyText", _tempLocalizeKeyValue);

            if (!_outGetLocalized)
            {
                Debug.LogError("Bolt Get Localize Text Failed, Use Original text for output. Table:" + _targetTableName + " Column:" + LocalizeUtil.Suffix + " ID:KeyText" + " Value:" + _tempLocalizeKeyValue);
                // On failure the output becomes the original string, so an empty original input
                // gives an empty output.
                _tempLocalizedString = _tempOriginalString;
            }

            flow.SetValue(LocalizedString, _tempLocalizedString);
        }
    }
}
