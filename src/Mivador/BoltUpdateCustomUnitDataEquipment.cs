/*
 * Merges an array of equipment into a unit data item's equipment list when the control port fires.
 * GetUnitData obtains the working item through BoltUpdateCustomUnitData.FlowGetUnitData.
 * UpdateEquipList then, for each incoming piece, removes existing pieces whose types overlap with
 * it and adds the new piece. The result is kept in _lastUnitData and returned by the output port.
 */
using System.Collections.Generic;
using System.Linq;
using Mivador.Unit;
using Unity.VisualScripting;

namespace Mivador
{
    using LORVIRA.Equipment;

    /// <summary>
    /// 修改CustomUnitData 装备
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(Set) 更新CustomUnitData装备")]
    [UnitSubtitle("更改CustomUnit的装备数据")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltUpdateCustomUnitDataEquipment : BoltCustomSimpleUnitWithControlPort
    {
        #region vars

        [DoNotSerialize]
        [PortLabel("单位数据(CustomUnitData)")]
        public ValueInput UnitDataInput { get; private set; }

        [DoNotSerialize]
        [PortLabel("装备(array)")]
        public ValueInput ArrayEquip;

        [DoNotSerialize]
        [PortLabel("单位数据(CustomUnitData)")]
        public ValueOutput UnitDataOutput { get; private set; }

        private CustomUnitDataItem _lastUnitData;

        #endregion vars

        protected override void CustomDefinition()
        {
            UnitDataInput = ValueInput(nameof(UnitDataInput), (CustomUnitDataItem)null);
            ArrayEquip = ValueInput(nameof(ArrayEquip), (EquipmentBaseData[])null);
            UnitDataOutput = ValueOutput(nameof(UnitDataOutput), flow => _lastUnitData);
        }

        protected override void DoAction(Flow flow)
        {
            _lastUnitData = GetUnitData(flow);
        }

        protected CustomUnitDataItem GetUnitData(Flow flow)
        {
            var _dataItem = BoltUpdateCustomUnitData.FlowGetUnitData(flow, UnitDataInput);

            EquipmentBaseData[] _tempEList = flow.GetValue<EquipmentBaseData[]>(ArrayEquip);

            // With a null or empty array the item is still returned, unchanged apart from the copy
            // FlowGetUnitData may have made.
            if (_dataItem != null && _tempEList != null && _tempEList.Length > 0)
            {
                UpdateEquipList(_dataItem.UnitDataItem.UnitEquipment, _tempEList);
            }

            return _dataItem;
        }

        public static void UpdateEquipList(CustomUnitEquipments list, IList<EquipmentBaseData> listEquip)
        {
            if (listEquip == null) return;
            if (listEquip.Count == 0) return;
            if (list == null) return;

            // Incoming pieces are handled in array order, so a later piece can remove one that an
            // earlier piece just added when their types overlap.
            foreach (EquipmentBaseData _EquipmentData in listEquip)
            {
                //遍历
                for (int i = list.ListEquipments.Count - 1; i >= 0; i--)
                {
                    //如果同Type 或者叠加Type后没有数值， 则移除
                    var _equip = list.ListEquipments[i];
                    if (_equip == null) continue;
                    var _data = _equip.Equipment;
                    if (null == _data) continue;
                    if (_data.Type == null) continue;

                    // Union drops duplicates, so a union smaller than the sum of both counts means
                    // the two type collections share an entry (or one of them repeats an entry).
                    // Example: types {A, B} and {B} give a union of 2 against a sum of 3, so the
                    // existing piece is treated as overlapping.
                    if (_data.Type.Union(_EquipmentData.Type).Count() < _data.Type.Count + _EquipmentData.Type.Count)
                    {
                        if (_data is EquipmentArmorData _armorData && _EquipmentData is EquipmentArmorData _stdArmorData)
                        {
                            // Overlapping armor pieces are replaced only when their ArmorType
                            // matches; armor pieces of different ArmorType stay side by side.
                            if (_armorData.ArmorType != _stdArmorData.ArmorType)
                                continue;
                            list.RemoveEquipment(_data);
                        }
                        else
                            list.RemoveEquipment(_data);
                    }
                }

                //添加单位装备数据
                list.AddEquipment(_EquipmentData);
            }
        }
    }
}
