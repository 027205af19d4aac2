/*
 * Overwrites selected stat fields on a unit data item that flows through a visual scripting graph.
 * Each header toggle both creates its input port in CustomDefinition and enables the matching
 * assignment in GetUnitData, so the two must stay in step. When the control port fires, DoAction
 * gets a working item through FlowGetUnitData, applies the enabled stats and stores the item in
 * _lastUnitData, which the output port returns on read. The equipment and kill-reward nodes use
 * FlowGetUnitData too.
 */
using UnityEngine;
using Mivador.Unit;
using Unity.VisualScripting;

namespace Mivador
{
    /// <summary>
    /// 修改CustomUnitData
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 更新CustomUnitData")]
    [UnitSubtitle("更改CustomUnit的数值数据")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltUpdateCustomUnitData : BoltCustomSimpleUnitWithControlPort
    {
        #region vars

        [UnitHeaderInspectable("更新攻击 ?")]
        [Inspectable]
        public bool UpdateATK { get; set; }

        [UnitHeaderInspectable("更新生命 ?")]
        [Inspectable]
        public bool UpdateHP { get; set; }

        [UnitHeaderInspectable("更新击倒 ?")]
        [Inspectable]
        public bool UpdateKD { get; set; }

        [UnitHeaderInspectable("更新抗击倒 ?")]
        [Inspectable]
        public bool UpdateKDR { get; set; }

        [UnitHeaderInspectable("更新移动速度 ?")]
        [Inspectable]
        public bool UpdateSPD { get; set; }

        [UnitHeaderInspectable("更新单位尺寸 ?")]
        [Inspectable]
        public bool UpdateScaler { get; set; }

        [DoNotSerialize]
        [PortLabel("单位数据(CustomUnitData)")]
        public ValueInput UnitDataInput { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位攻击(int)")]
        public ValueInput UnitATK { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位生命(int)")]
        public ValueInput UnitHP { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位击倒(float)")]
        public ValueInput UnitKD { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位抗击倒(float)")]
        public ValueInput UnitKDR { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位速度(float)")]
        public ValueInput UnitSPD { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位尺寸(Vector3)")]
        public ValueInput UnitScaler { get; private set; }

        [DoNotSerialize]
        [PortLabel("单位数据(CustomUnitData)")]
        public ValueOutput UnitDataOutput { get; private set; }

        /// <summary>
        /// Holds the item from the most recent DoAction. The output returns this stored value
        /// rather than recomputing, so reading the output before the control port has fired gives
        /// null.
        /// </summary>
        private CustomUnitDataItem _lastUnitData;

        #endregion vars

        protected override void CustomDefinition()
        {
            UnitDataInput = ValueInput(nameof(UnitDataInput), (CustomUnitDataItem)null);
            // Ports for disabled stats are never created and stay null. GetUnitData reads each
            // port only under the same flag that created it.
            if (UpdateATK) UnitATK = ValueInput(nameof(UnitATK), 200);
            if (UpdateHP) UnitHP = ValueInput(nameof(UnitHP), 200);
            if (UpdateKD) UnitKD = ValueInput(nameof(UnitKD), 1f);
            if (UpdateKDR) UnitKDR = ValueInput(nameof(UnitKDR), 1f);
            if (UpdateSPD) UnitSPD = ValueInput(nameof(UnitSPD), 2.289031f);
            if (UpdateScaler) UnitScaler = ValueInput(nameof(UnitScaler), Vector3.one);
            UnitDataOutput = ValueOutput(nameof(UnitDataOutput), flow => _lastUnitData);
        }

        protected override void DoAction(Flow flow)
        {
            _lastUnitData = GetUnitData(flow);
        }

        protected CustomUnitDataItem GetUnitData(Flow flow)
        {
            CustomUnitDataItem _dataItem = FlowGetUnitData(flow, UnitDataInput);

            // A null item (nothing connected, or a null or destroyed value) skips every update and
            // is returned as null.
            if (_dataItem != null)
            {
                if (UpdateATK)
                {
                    int _tempAtk = flow.GetValue<int>(UnitATK);
                    _dataItem.UnitDataItem.UnitAtk = _tempAtk;
                }

                if (UpdateHP)
                {
                    int _tempHP = flow.GetValue<int>(UnitHP);
                    _dataItem.UnitDataItem.UnitHP = _tempHP;
                }

                if (UpdateKD)
                {
                    float _tempKD = flow.GetValue<float>(UnitKD);
                    _dataItem.UnitDataItem.UnitKD = _tempKD;
                }

                if (UpdateKDR)
                {
                    float _tempKDR = flow.GetValue<float>(UnitKDR);
                    _dataItem.UnitDataItem.UnitKDR = _tempKDR;
                }

                if (UpdateSPD)
                {
                    float _tempSPD = flow.GetValue<float>(UnitSPD);
                    _dataItem.UnitDataItem.UnitSPD = _tempSPD;
                }

                if (UpdateScaler)
                {
                    Vector3 _tempScaler = flow.GetValue<Vector3>(UnitScaler);
                    _dataItem.UnitDataItem.UnitScaler = _tempScaler;
                }
            }

            return _dataItem;
        }

        /// <summary>
        /// Returns null when the flow, the port or the port's value is missing. An item whose
        /// _Cache flag is false is replaced by a new CustomUnitDataItem instance holding a
        /// duplicate of its UnitDataItem, with _Cache and _Init set to true. An item already
        /// flagged _Cache is returned as it is. Nodes chained after the first one therefore receive
        /// the flagged item and modify that same instance instead of creating another.
        /// </summary>
        public static CustomUnitDataItem FlowGetUnitData(Flow flow, ValueInput vi)
        {
            if (flow == null) return null;
            if (vi == null) return null;
            if (BoltUtil.HasNoValue(flow, vi)) return null;

            CustomUnitDataItem _customUnitData = flow.GetValue<CustomUnitDataItem>(vi);

            //非空 并且非缓存
            if (_customUnitData != null && !_customUnitData._Cache)
            {
                //复制一个实体量 并且标记已经被初始化过
                CustomUnitDataItem _item = ScriptableObject.CreateInstance<CustomUnitDataItem>();
                // Marking the new wrapper as cached makes any later FlowGetUnitData call pass it
                // through without making another copy.
                _item._Cache = true;

                var unitdataitem = _customUnitData.UnitDataItem.Duplicate(); //复制原数据
                _item.UnitDataItem = unitdataitem;
                _item.UnitDataItem._Init = true;


                _customUnitData = _item;
            }

            return _customUnitData;
        }
    }
}
