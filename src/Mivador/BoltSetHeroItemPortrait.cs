/*
 * Visual-scripting node that rebuilds the custom portrait of a loot hero item from parallel lists
 * of part keys and values. DoAction is empty; the HeroItemOutput getter calls UpdatePortrait,
 * which modifies the item's CustomPortrait in place and returns the item. When the key and value
 * lists match and are not empty, they become the portrait parts. A Body part from the hero type is
 * added if the keys lack one. Otherwise the portrait is reset to that Body part alone. Both paths
 * set the body colour and then regenerate the portrait.
 */
using Mivador.Campaign;
using Mivador.UI;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("节点地图")]
    [UnitTitle("更改战利品用英雄信息的头像与立绘")]
    [UnitSubtitle("")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltSetHeroItemPortrait : BoltCustomSimpleUnit
    {
        // Input
        #region ValueInput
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

        /// <summary>
        /// 图片数据Key，可不输入（默认会使用默认的图片数据）
        /// </summary>
        [DoNotSerialize]
        [PortLabel("指定头像数据Key(List<string>)")]
        public ValueInput PortraitDataParts_Keys
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 图片数据Value，可不输入（默认会使用默认的图片数据）
        /// </summary>
        [DoNotSerialize]
        [PortLabel("指定头像数据Value(List<string>)")]
        public ValueInput PortraitDataParts_Values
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
            HeroItemInput = ValueInput<MapNodeLootItem.LootHeroItem>("HeroItemInput");
            PortraitDataParts_Keys = ValueInput<List<string>>("PortraitDataParts_Keys", null);
            PortraitDataParts_Values = ValueInput<List<string>>("PortraitDataParts_Values", null);
            HeroItemOutput = ValueOutput<MapNodeLootItem.LootHeroItem>("HeroItemOutput", (flow) =>
            {
                return UpdatePortrait(flow);
            });

        }

        protected override void DoAction(Flow flow)
        {
        }
        #endregion

        protected MapNodeLootItem.LootHeroItem UpdatePortrait(Flow flow)
        {
            // 修改英雄立绘
            MapNodeLootItem.LootHeroItem heroItem = flow.GetValue<MapNodeLootItem.LootHeroItem>(HeroItemInput);

            // An unconnected list becomes empty, which leads to the default Body-only portrait.
            var keys = BoltUtil.HasNoValue(flow, PortraitDataParts_Keys)
                ? new List<string>()
                : flow.GetValue<List<string>>(PortraitDataParts_Keys);

            var values = BoltUtil.HasNoValue(flow, PortraitDataParts_Values)
                ? new List<string>()
                : flow.GetValue<List<string>>(PortraitDataParts_Values);

            List<PortraitData.PortraitDataPartItem> list_items = new();

            // Lists of different lengths count as no input at all. For example, two keys with one
            // value give the Body-only portrait, not a partial one.
            if (keys.Count != 0 && values.Count != 0 && keys.Count == values.Count)
            {
                for (int i = 0; i < keys.Count; i++)
                {
                    PortraitData.PortraitDataPartItem temp_item = new(keys[i], values[i]);
                    list_items.Add(temp_item);
                }
            }

            if (list_items.Count == 0)
            {
                // A missing portrait is created on both paths, so CustomPortrait is set from here
                // on.
                if (heroItem.CustomPortrait == null)
                {
                    heroItem.CustomPortrait = new();
                }
                // The list and the dictionary are cleared together and refilled with the same
                // pairs, so they stay in step.
                heroItem.CustomPortrait.ListParts.Clear();
                heroItem.CustomPortrait.DictParts.Dict.Clear();
                heroItem.CustomPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", HeroKeys.GetKeyByType(heroItem.HeroType)));
                heroItem.CustomPortrait.DictParts.Dict.Add("Body", HeroKeys.GetKeyByType(heroItem.HeroType));
                // When no colour manager exists, the existing body colour is kept. Otherwise the
                // UI colour at index 0 is used.
                heroItem.CustomPortrait.ColorBody = TroopColorMgr.current != null ? TroopColorMgr.current.TroopColorUI(0) : heroItem.CustomPortrait.ColorBody;
                // Regeneration runs after the parts and colour are set, so it uses the final
                // values.
                heroItem.CustomPortrait.GeneratePortrait();
            }
            else
            {
                if (heroItem.CustomPortrait == null)
                {
                    heroItem.CustomPortrait = new();
                }
                heroItem.CustomPortrait.ListParts.Clear();
                heroItem.CustomPortrait.DictParts.Dict.Clear();
                // 如果没指定Body Key把默认的加上
                if (!keys.Contains("Body"))
                {
                    list_items.Add(new PortraitData.PortraitDataPartItem("Body", HeroKeys.GetKeyByType(heroItem.HeroType)));
                }
                heroItem.CustomPortrait.ListParts.AddRange(list_items);
                for (int i = 0; i < list_items.Count; i++)
                {
                    heroItem.CustomPortrait.DictParts.Dict.Add(list_items[i].Key, list_items[i].Value);
                }

                heroItem.CustomPortrait.ColorBody = TroopColorMgr.current != null ? TroopColorMgr.current.TroopColorUI(0) : heroItem.CustomPortrait.ColorBody;
                // As on the default path, the colour is applied before the portrait is
                // regenerated.
                heroItem.CustomPortrait.GeneratePortrait();
            }

            return heroItem;
        }


    }
}
