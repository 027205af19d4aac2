/*
 * Sets the kill-reward values of a unit data item: experience, coins, and an increase value for
 * each, each switched on or off in the node header. Every toggle creates its input port in
 * CustomDefinition and gates the matching assignment in GetUnitData. When the control port fires,
 * DoAction fetches a working item through BoltUpdateCustomUnitData.FlowGetUnitData, writes the
 * enabled values into its UnitDataItem, and keeps the item in _lastUnitData for the output port.
 */
using UnityEngine;
using Mivador.Unit;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 修改CustomUnitData 击杀奖励
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 更新CustomUnitData击杀奖励")]
    [UnitSubtitle("更改CustomUnit的击杀奖励数据")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltUpdateCustomUnitDataExpCoin : BoltCustomSimpleUnitWithControlPort
    {
        #region vars

        [UnitHeaderInspectable("更新击杀经验 ?")]
        [Inspectable]
        public bool UpdateExp { get; set; }

        [UnitHeaderInspectable("更新击杀经验递增值 ?")]
        [Inspectable]
        public bool UpdateExpIncrease  { get; set; }

        [UnitHeaderInspectable("更新击杀金币 ?")]
        [Inspectable]
        public bool UpdateCoin { get; set; }

        [UnitHeaderInspectable("更新击杀金币递增值 ?")]
        [Inspectable]
        public bool UpdateCoinIncrease { get; set; }


        [DoNotSerialize]
        [PortLabel("单位数据(CustomUnitData)")]
        public ValueInput UnitDataInput { get; private set; }

        [DoNotSerialize]
        [PortLabel("击杀经验(int)")]
        public ValueInput KillExp { get; private set; }

        [DoNotSerialize]
        [PortLabel("击杀经验递增(float)")]
        public ValueInput KillExpInc { get; private set; }

        [DoNotSerialize]
        [PortLabel("击杀金币(int)")]
        public ValueInput KillCoin { get; private set; }

        [DoNotSerialize]
        [PortLabel("击杀金币递增(float)")]
        public ValueInput KillCoinInc { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位数据(CustomUnitData)")]
        public ValueOutput UnitDataOutput { get; private set; }

        /// <summary>
        /// Null until the first DoAction; the output port returns this stored item rather than
        /// recomputing it.
        /// </summary>
        private CustomUnitDataItem _lastUnitData;

        #endregion vars

        protected override void CustomDefinition()
        {
            UnitDataInput = ValueInput(nameof(UnitDataInput), (CustomUnitDataItem)null);
            // Ports for disabled toggles are not created and remain null. When unconnected, the
            // reward inputs default to 200 and the increase inputs to 0.
            if (UpdateExp) KillExp = ValueInput(nameof(KillExp), 200);
            if (UpdateExpIncrease) KillExpInc = ValueInput(nameof(KillExpInc), 0f);
            if (UpdateCoin) KillCoin = ValueInput(nameof(KillCoin), 200);
            if (UpdateCoinIncrease) KillCoinInc = ValueInput(nameof(KillCoinInc), 0f);
            UnitDataOutput = ValueOutput(nameof(UnitDataOutput), flow => _lastUnitData);
        }

        protected override void DoAction(Flow flow)
        {
            _lastUnitData = GetUnitData(flow);
        }

        protected CustomUnitDataItem GetUnitData(Flow flow)
        {
            // Items not yet flagged _Cache are duplicated first. An item coming from an earlier
            // update node is already flagged, so this node edits that same instance.
            var _dataItem = BoltUpdateCustomUnitData.FlowGetUnitData(flow, UnitDataInput);

            // A null item skips every assignment, and null reaches the output.
            if (_dataItem != null)
            {
                if (UpdateExp)
                {
                    int _tempKillExp = flow.GetValue<int>(KillExp);
                    _dataItem.UnitDataItem.UnitKillExp = _tempKillExp;
                }

                if (UpdateExpIncrease)
                {
                    float _tempKillExpInc = flow.GetValue<float>(KillExpInc);
                    _dataItem.UnitDataItem.UnitKillExpIncrease = _tempKillExpInc;
                }

                if (UpdateCoin)
                {
                    int _tempKillCoin = flow.GetValue<int>(KillCoin);
                    _dataItem.UnitDataItem.UnitKillCoin = _tempKillCoin;
                }

                if (UpdateCoinIncrease)
                {
                    float _tempKillCoinInc = flow.GetValue<float>(KillCoinInc);
                    _dataItem.UnitDataItem.UnitKillCoinIncrease = _tempKillCoinInc;
                }
            }

            return _dataItem;
        }
    }
}
