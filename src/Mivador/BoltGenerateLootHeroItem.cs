/*
 * Node that builds the hero data used as a hero loot reward. The output delegate calls GetHeroItem
 * each time the port is read, so every read creates a new LootHeroItem from the current inputs;
 * DoAction does nothing.
 */
using System.Collections.Generic;
using Unity.Mathematics;
using Unity.VisualScripting;
using UnityEngine;
using LORVIRA;

namespace Mivador
{
    [UnitCategory("节点地图")]
    [UnitTitle("生成战利品用英雄信息")]
    [UnitSubtitle("生成一个作为战利品奖励的英雄信息")]
    [TypeIcon(typeof(IUnit))]
    public class BoltGenerateLootHeroItem : BoltCustomSimpleUnit
    {
        [DoNotSerialize]
        [PortLabel("英雄名")]
        public ValueInput HeroName { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄类型")]
        public ValueInput HeroType { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄成长数据")]
        public ValueInput HeroGrowthData { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄初始等级")]
        public ValueInput HeroLevel { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄技能列表")]
        public ValueInput ListHeroAbilities { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄数据")]
        public ValueOutput HeroItem { get; private set; }

        protected override void CustomDefinition()
        {
            HeroName = ValueInput("HeroName", "");
            // Defaults are an empty name, the Shield type, default growth data, level 0 and no
            // ability list.
            HeroType = ValueInput("HeroType", Mivador.Unit.HeroKeys.HeroType.Shield);
            HeroGrowthData = ValueInput("HeroGrowthData", default(Mivador.Unit.UnitPropertyGrowthData));
            HeroLevel = ValueInput("HeroLevel", 0);
            ListHeroAbilities = ValueInput("ListHeroAbilities", default(List<AbilityData>));
            HeroItem = ValueOutput<Mivador.Campaign.MapNodeLootItem.LootHeroItem>("HeroItem", flow => { return GetHeroItem(flow); });
        }

        protected override void DoAction(Flow flow)
        {

        }


        protected Mivador.Campaign.MapNodeLootItem.LootHeroItem GetHeroItem(Flow flow)
        {
            string name = flow.GetValue<string>(HeroName);
            Mivador.Unit.HeroKeys.HeroType type = flow.GetValue<Mivador.Unit.HeroKeys.HeroType>(HeroType);
            Mivador.Unit.UnitPropertyGrowthData data = flow.GetValue<Mivador.Unit.UnitPropertyGrowthData>(HeroGrowthData);
            int level = flow.GetValue<int>(HeroLevel);
            List<AbilityData> list = flow.GetValue<List<AbilityData>>(ListHeroAbilities);

            Mivador.Campaign.MapNodeLootItem.LootHeroItem heroItem = new Mivador.Campaign.MapNodeLootItem.LootHeroItem();
            heroItem.HeroName = name;
            heroItem.HeroType = type;
            heroItem.HeroGrowthData = data;
            // Level is raised to at least 1: an input of 0 gives 1, while an input of 5 stays 5.
            heroItem.HeroLevel = math.max(level, 1);
            // Abilities go into a fresh list, so adding or removing entries in the input list
            // later doesn't change this item. A null input leaves the list empty.
            heroItem.ListHeroAbilities = new List<AbilityData>();
            if (list != null)
            {
                foreach (AbilityData ability in list)
                {
                    heroItem.ListHeroAbilities.Add(ability);
                }
            }

            // Equipment, portrait and appearance each start as a new default object for every hero
            // item built.
            heroItem.CustomEquipment = new Mivador.Unit.CustomUnitEquipments();
            heroItem.CustomPortrait = new Mivador.UI.PortraitData();
            heroItem.HeroApperanceEquipment = new Mivador.Unit.CustomUnitEquipments();

            return heroItem;
        }
    }
}
