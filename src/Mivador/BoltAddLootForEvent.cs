/*
 * Visual-scripting node that adds one loot entry to the loot groups of a map node event.
 * CustomDefinition declares the ports and their defaults. DoAction reads every input and passes
 * the event straight to the output. If the event and the data the chosen loot type needs are both
 * present, it finds the loot group by ID, can create or empty that group, and appends a new
 * MapNodeLootItem built from the inputs that match the type. Inputs that don't apply to the chosen
 * type are read but ignored.
 */
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Campaign;
using LORVIRA.Equipment;

namespace Mivador
{
    [UnitCategory("节点地图")]
    [UnitTitle("为事件Item添加战利品")]
    [UnitSubtitle("输入一个事件Item与战利品信息，将信息添加进Item中")]
    [TypeIcon(typeof(IUnit))]
    public class BoltAddLootForEvent : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("目标事件")]
        public ValueInput EventInput { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否清空/新建战利品列表")]
        public ValueInput ClearList { get; private set; }
        [DoNotSerialize]
        [PortLabel("战利品列表ID")]
        public ValueInput LootID { get; private set; }
        [DoNotSerialize]
        [PortLabel("战利品类型")]
        public ValueInput LootType { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄数据（如果战利品是英雄）")]
        public ValueInput HeroItem { get; private set; }
        [DoNotSerialize]
        [PortLabel("资源类型（如果战利品是资源）")]
        public ValueInput ResourceType { get; private set; }
        [DoNotSerialize]
        [PortLabel("装备物品（如果战利品是装备）")]
        public ValueInput EquipmentItem { get; private set; }
        [DoNotSerialize]
        [PortLabel("资源/装备数量（如果战利品是资源或装备）")]
        public ValueInput ItemCount { get; private set; }
        [DoNotSerialize]
        [PortLabel("事件输出")]
        public ValueOutput EventOutput { get; private set; }

        protected override void CustomDefinition()
        {
            // Unconnected ports fall back to these defaults: ClearList false, an empty LootID,
            // Resource loot, the Coin resource and a count of 1.
            EventInput = ValueInput<MapNodeEventItemCollection>("EventInput");
            ClearList = ValueInput("ClearList", false);
            LootID = ValueInput("LootID", "");
            LootType = ValueInput("LootType", EnumLootType.Resource);
            HeroItem = ValueInput("HeroItem", default(MapNodeLootItem.LootHeroItem));
            ResourceType = ValueInput("ResourceType", MapNodeLootItem.LootResourceItem.EnumRecourceType.Coin);
            EquipmentItem = ValueInput("EquipmentItem", default(EquipmentBaseData));
            ItemCount = ValueInput("ItemCount", 1);

            EventOutput = ValueOutput<MapNodeEventItemCollection>("EventOutput");
        }

        protected override void DoAction(Flow flow)
        {
            var evt = flow.GetValue<MapNodeEventItemCollection>(EventInput);
            bool clear = flow.GetValue<bool>(ClearList);
            string lootID = flow.GetValue<string>(LootID);
            EnumLootType lootType = flow.GetValue<EnumLootType>(LootType);
            MapNodeLootItem.LootHeroItem heroItem = null;
            // The hero port is read only when BoltUtil.HasNoValue reports a value. Otherwise
            // heroItem stays null, and a Hero loot type then returns early below.
            if (!BoltUtil.HasNoValue(flow, HeroItem))
            {
                heroItem = flow.GetValue<MapNodeLootItem.LootHeroItem>(HeroItem);
            }
            EquipmentBaseData equipmentItem = flow.GetValue<EquipmentBaseData>(EquipmentItem);
            MapNodeLootItem.LootResourceItem.EnumRecourceType rcType = flow.GetValue<MapNodeLootItem.LootResourceItem.EnumRecourceType>(ResourceType);
            int count = flow.GetValue<int>(ItemCount);

            // The output is set before any check, so downstream nodes get the same event even when
            // nothing is added.
            flow.SetValue(EventOutput, evt);
            if (evt == null)
            {
                return;
            }

            // Equipment or Hero loot without its data object adds nothing. Resource loot has no
            // such check.
            if (lootType == EnumLootType.Equipment && equipmentItem == null)
            {
                return;
            }

            if (lootType == EnumLootType.Hero && heroItem == null)
            {
                return;
            }

            // Find returns the first group with this ID, so when IDs are duplicated only the first
            // group is changed.
            MapNodeEventLoot loot = evt.ListLoots.Find(i => i.LootID == lootID);
            // A missing group is created only when clear is true. For example, lootID "B" with no
            // such group and clear false leaves the event unchanged.
            if (loot == null && clear)
            {
                loot = new MapNodeEventLoot();
                loot.LootID = lootID;
                evt.ListLoots.Add(loot);
            }

            if (loot == null)
            {
                return;
            }

            // Clearing drops the group's earlier items, so with clear true a group holding 2 items
            // ends up with only the new one.
            if (clear)
            {
                loot.ListLootItems.Clear();
            }

            MapNodeLootItem item = new MapNodeLootItem();
            item.LootType = lootType;
            // count is passed on unchecked, so 0 or a negative number goes straight into the
            // equipment or resource entry.
            switch (lootType)
            {
                case EnumLootType.Equipment:
                    item.EquipmentItem = new MapNodeLootItem.LootEquipmentItem(equipmentItem, count);
                    break;
                case EnumLootType.Hero:
                    // The hero data object from the input is stored as it is; no copy is made
                    // here.
                    item.HeroItem = heroItem;
                    break;
                case EnumLootType.Resource:
                    item.ResourceItem = new MapNodeLootItem.LootResourceItem();
                    item.ResourceItem.ResourceType = rcType;
                    item.ResourceItem.ResourceValue = count;
                    break;
            }
            // The item is added even when lootType matches no case, and then it carries only its
            // LootType.
            loot.ListLootItems.Add(item);
        }
    }
}
