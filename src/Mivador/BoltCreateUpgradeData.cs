/*
 * Visual Scripting node that builds a TroopUpgradeData asset from three value inputs: a starting
 * skill point count, a list of level config items and a list of market goods offered as upgrades.
 * The node has no control flow of its own, since DoAction is empty. The asset is built only when
 * something pulls the UpgradeData output, which calls GetUpgradeData.
 */
using System.Collections.Generic;
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Create)创建部队升级数据(Upgrade Data)")]
    [UnitSubtitle("创建一个Upgrade Data")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltCreateUpgradeData : BoltCustomSimpleUnit
    {
        //Input
        [DoNotSerialize, PortLabel("(int)初始技能点数")]
        public ValueInput InitSP { get; private set; }
        [DoNotSerialize, PortLabel("List<Level Config Item>升级数值列表")]
        public ValueInput ListLevels { get; private set; }
        [DoNotSerialize, PortLabel("List<Market Goods Item>可用升级选项")]
        public ValueInput ListAbilites { get; private set; }
        //Output
        [DoNotSerialize, PortLabel("升级数据(Troop Upgrade Data)")]
        public ValueOutput UpgradeData { get; private set; }
        
        protected override void CustomDefinition()
        {
            // The defaults are 0 skill points and null lists, and GetUpgradeData replaces the null
            // lists with empty ones.
            InitSP = ValueInput("InitSP", 0);
            ListLevels = ValueInput("ListLevels", (List<TroopUpgradeData.LevelConfigItem>)null);
            ListAbilites = ValueInput("ListAbilites", (List<MarketGoodsItemBase>)null);
            // Each pull of this output creates a new instance, so two reads give two separate
            // assets.
            UpgradeData = ValueOutput("UpgradeData", (flow) =>
            {
                return GetUpgradeData(flow);
            });
        }

        protected override void DoAction(Flow flow)
        {
            
        }

        protected TroopUpgradeData GetUpgradeData(Flow flow)
        {
            int InitSP = flow.GetValue<int>(this.InitSP);
            List<TroopUpgradeData.LevelConfigItem> ListLevels = flow.GetValue<List<TroopUpgradeData.LevelConfigItem>>(this.ListLevels);
            // A null or unconnected list becomes an empty list, so the asset never holds null
            // here; the abilities list below is handled the same way.
            if (ListLevels == null)
            {
                ListLevels = new List<TroopUpgradeData.LevelConfigItem>();
            }
            List<MarketGoodsItemBase> ListAbilities = flow.GetValue<List<MarketGoodsItemBase>>(this.ListAbilites);
            if (ListAbilities == null)
            {
                ListAbilities = new List<MarketGoodsItemBase>();
            }
            // CreateInstance is needed because TroopUpgradeData is a ScriptableObject. The lists
            // are assigned as references, so later edits to the input lists show up in the asset.
            TroopUpgradeData upgradedata = ScriptableObject.CreateInstance<TroopUpgradeData>();
            upgradedata.InitSkillPoint = InitSP;
            upgradedata.ListLevels = ListLevels;
            upgradedata.ListAbilitiesavailable = ListAbilities;
            return upgradedata;
        }
    }
}
