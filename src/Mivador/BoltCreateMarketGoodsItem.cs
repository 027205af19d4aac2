/*
 * Turns the values on a visual-scripting unit's input ports into a MarketGoodsItemForBolt.
 * DoAction builds the item through GenerateGoodsItem and keeps it in _lastItem. The GoodsItem
 * output only hands back that stored instance, so a read is meaningful only after the unit has
 * run. The optional check list and extra-property dictionary are read only when
 * BoltUtil.HasNoValue says their ports carry a value, and the dictionary is copied key by key into
 * a new string-keyed dictionary on the item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;
using UnityEngine.UI;

namespace Mivador
{
    [UnitCategory("游戏")]
    [UnitTitle("(Create) 创建自定义商品")]
    [TypeIcon(typeof(IUnit))]
    public class BoltCreateMarketGoodsItem : BoltCustomSimpleUnit
    {
        /// <summary>
        /// The item from the latest DoAction; it is null until the unit first runs, and each run
        /// replaces it for every later reader of GoodsItem.
        /// </summary>
        protected MarketGoodsItemForBolt _lastItem;

        [DoNotSerialize, PortLabel("商品键值，用于记录已购数量 (string)")]
        public ValueInput Key { get; private set; }

        [DoNotSerialize, PortLabel("商品名 (string)")]
        public ValueInput Title { get; private set; }

        [DoNotSerialize, PortLabel("商品描述 (string)")]
        public ValueInput Description { get; private set; }

        [DoNotSerialize, PortLabel("默认可购买状态 (enum)")]
        public ValueInput ValidStatus { get; private set; }

        [DoNotSerialize, PortLabel("可购买状态检查列表，会覆盖默认值 (list)")]
        public ValueInput ValidCheckList { get; private set; }

        [DoNotSerialize, PortLabel("商品价格 (int)")]
        public ValueInput Price { get; private set; }

        [DoNotSerialize, PortLabel("商品数量 (int)")]
        public ValueInput Count { get; private set; }

        [DoNotSerialize, PortLabel("商品图标 (Sprite)")]
        public ValueInput Icon { get; private set; }

        [DoNotSerialize, PortLabel("额外参数 (Dictionary)")]
        public ValueInput Properties { get; private set; }

        [DoNotSerialize, PortLabel("执行操作 (GameObject)")]
        public ValueInput Target { get; private set; }

        // item
        [DoNotSerialize, PortLabel("商品Item")]
        public ValueOutput GoodsItem { get; private set;  }


        protected override void CustomDefinition()
        {
            Key = ValueInput("Key", "");
 
            Title = ValueInput("Title", "");
            Description = ValueInput("Description", "");

            ValidStatus = ValueInput("ValidStatus", EnumGoodsValidStatus.VALID);
            // Defaulting to null lets GenerateGoodsItem leave ListValidCheck null when nothing is
            // supplied.
            ValidCheckList = ValueInput<List<ItemValidCheck>>("ValidCheckList", null);

            Price = ValueInput("Price", 0);
            Count = ValueInput("Count", 0);

            Icon = ValueInput<Sprite>("Icon", null);

            Target = ValueInput<GameObject>("Target", null);

            Properties = ValueInput<AotDictionary>("Properties", null);

            GoodsItem = ValueOutput<MarketGoodsItemForBolt>("GoodsItem"
                , flow => {
                    // Nothing is built here; the getter returns whatever the last DoAction stored.
                    return _lastItem;
                });
        }

        protected override void DoAction(Flow flow)
        {
            _lastItem = this.GenerateGoodsItem(flow);
        }

        protected MarketGoodsItemForBolt GenerateGoodsItem(Flow flow)
        {
            // get value
            string key = flow.GetValue<string>(Key);
            string title = flow.GetValue<string>(Title);
            string desc = flow.GetValue<string>(Description);

            EnumGoodsValidStatus valid_status = flow.GetValue<EnumGoodsValidStatus>(ValidStatus);
            List<ItemValidCheck> valid_check = null;
            // Without a value on the port, valid_check stays null and that null is what the item
            // receives.
            if (false == BoltUtil.HasNoValue(flow, ValidCheckList))
            {
                valid_check = flow.GetValue<List<ItemValidCheck>>(ValidCheckList);
            }

            int price = flow.GetValue<int>(Price);
            int count = flow.GetValue<int>(Count);

            Sprite icon = flow.GetValue<Sprite>(Icon);

            GameObject target = flow.GetValue<GameObject>(Target);

            // An empty default means the copy loop below runs zero times when Properties has no
            // value.
            AotDictionary extra_property = new AotDictionary();
            if (false == BoltUtil.HasNoValue(flow, Properties))
            {
                extra_property = flow.GetValue<AotDictionary>(Properties);
            }


            // result
            MarketGoodsItemForBolt res = new MarketGoodsItemForBolt();
            // key
            res.ItemKey = key;

            res.ItemTitle = title;
            res.ItemDescription = desc;

            res.ValidStatus = valid_status;
            res.ItemPrice = price;
            // The Count input becomes the item's maximum count.
            res.ItemMaxCount = count;

            res.ItemIcon = icon;

            res.Target = target;

            res.ListValidCheck = valid_check;

            // dict
            res.DictProperties = new Dictionary<string, System.Object>();
            // Only string keys are copied; entries with other key types are dropped.
            foreach (var one in extra_property.Keys)
            {
                // Example: an input holding the keys "speed" and 3 yields a DictProperties with
                // just "speed"; the value is assigned as is, so a reference-type value is the same
                // object in both dictionaries.
                if (one is string)
                {
                    var tmp = extra_property[one];

                    res.DictProperties[one as string] = tmp;
                }
            }

            return res;
        }
    }
}
