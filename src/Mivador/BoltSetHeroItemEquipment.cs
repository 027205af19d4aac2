/*
 * Visual-scripting node that rewrites the equipment preset of a loot hero item. DoAction does
 * nothing; instead, the HeroItemOutput getter calls UpdateEquipment. UpdateEquipment modifies the
 * input item in place and returns that same object. Two boolean inputs decide whether the actual
 * equipment, the appearance equipment, or both are replaced with fresh objects. A third boolean
 * clears UseEquipments on the replaced objects. An equipment list, with an optional parallel list
 * of counts, fills whichever objects were replaced.
 */
using Mivador.Campaign;
using Mivador.Unit;
using LORVIRA.Equipment;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using ExitGames.Client.Photon;

namespace Mivador
{
    [UnitCategory("节点地图")]
    [UnitTitle("更改战利品用英雄信息的预设装备")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltSetHeroItemEquipment : BoltCustomSimpleUnit
    {
        // 换装备
        #region ValueInput
        /// <summary>
        /// 是否换实际装备
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否更改实际装备？")]
        public ValueInput ChangeEquipment
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 是否换外观装备
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否更改外观装备？")]
        public ValueInput ChangeAppearanceEquipment
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 是否还原默认装备
        /// </summary>
        [DoNotSerialize]
        [PortLabel("是否还原默认装备？")]
        public ValueInput SetDefaultEquipment
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 装备列表
        /// </summary>
        [DoNotSerialize]
        [PortLabel("装备列表（List<EquipmentBaseData）")]
        public ValueInput ListEquipments
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 装备数量列表
        /// </summary>
        [DoNotSerialize]
        [PortLabel("装备数量列表（List<int>）")]
        public ValueInput ListEquipmentCounts
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 英雄数据
        /// </summary>
        [DoNotSerialize]
        [PortLabel("英雄数据")]
        public ValueInput HeroItemInput
        {
            get;
            private set;
        } = null;
        #endregion

        // Output
        #region ValueOutput
        /// <summary>
        /// 英雄数据
        /// </summary>
        [DoNotSerialize]
        [PortLabel("英雄数据")]
        public ValueOutput HeroItemOutput
        {
            get;
            private set;
        } = null;
        #endregion

        #region 初始化
        protected override void CustomDefinition()
        {
            ChangeEquipment = ValueInput("ChangeEquipment", false);
            ChangeAppearanceEquipment = ValueInput("ChangeAppearanceEquipment", false);
            SetDefaultEquipment = ValueInput("SetDefaultEquipment", false);
            ListEquipments = ValueInput<List<EquipmentBaseData>>("ListEquipments", null);
            ListEquipmentCounts = ValueInput<List<int>>("ListEquipmentCounts", null);
            HeroItemInput = ValueInput<MapNodeLootItem.LootHeroItem>("HeroItemInput");
            // The output value is produced by this getter when it is read, not by DoAction.
            HeroItemOutput = ValueOutput<MapNodeLootItem.LootHeroItem>("HeroItemOutput", (flow) =>
            {
                return UpdateEquipment(flow);
            });

        }

        /// <summary>
        /// Empty because all of the work happens in the HeroItemOutput getter.
        /// </summary>
        protected override void DoAction(Flow flow)
        {
        }
        #endregion

        // 换装备
        protected MapNodeLootItem.LootHeroItem UpdateEquipment(Flow flow)
        {
            MapNodeLootItem.LootHeroItem heroItem = flow.GetValue<MapNodeLootItem.LootHeroItem>(HeroItemInput);

            // A null hero item gives a null output, and nothing is changed.
            if (heroItem == null) { return null; }

            List<EquipmentBaseData> list_equipment = null;

            if (!BoltUtil.HasNoValue(flow, ListEquipments))
            {
                list_equipment = flow.GetValue<List<EquipmentBaseData>>(ListEquipments);
            }

            // Counts default to an empty list when the port is unconnected. Every equipment entry
            // then gets a count of one.
            List<int> list_counts = new();
            if (!BoltUtil.HasNoValue(flow, ListEquipmentCounts))
            {
                list_counts = flow.GetValue<List<int>>(ListEquipmentCounts);
            }

            bool need_change_actual = flow.GetValue<bool>(ChangeEquipment);
            bool need_change_appearance = flow.GetValue<bool>(ChangeAppearanceEquipment);
            bool set_default = flow.GetValue<bool>(SetDefaultEquipment);

            // 初始化装备
            if (need_change_actual)
            {
                // Replacing the object drops any equipment it held. When the flag is false, the
                // existing object and its list are left untouched.
                heroItem.CustomEquipment = new();
                // When set_default is true, the fresh object gets UseEquipments false, but any
                // listed equipment is still added to it below.
                heroItem.CustomEquipment.UseEquipments = !set_default;
            }
            if (need_change_appearance)
            {
                heroItem.HeroApperanceEquipment = new();
                heroItem.HeroApperanceEquipment.UseEquipments = !set_default;
            }

            if (list_equipment != null)
            {
                // 计算装备数量
                for (int i = 0; i < list_equipment.Count; i++)
                {
                    EquipmentBaseData data = list_equipment[i];
                    int counts = 1;
                    // Missing counts default to 1, and extra counts are ignored. For example,
                    // three equipments with counts [2] use counts 2, 1 and 1.
                    if (list_counts != null && i < list_counts.Count)
                    {
                        counts = list_counts[i];
                    }
                    // Each selected target gets its own EquipmentItem, built from the same data
                    // and count.
                    if (need_change_actual)
                    {
                        heroItem.CustomEquipment.ListEquipments.Add(new CustomUnitEquipments.EquipmentItem(data, counts));
                    }
                    if (need_change_appearance)
                    {
                        heroItem.HeroApperanceEquipment.ListEquipments.Add(new CustomUnitEquipments.EquipmentItem(data, counts));
                    }
                }
            }

            // Returns the same instance it received, now modified.
            return heroItem;
        }

    }
}
