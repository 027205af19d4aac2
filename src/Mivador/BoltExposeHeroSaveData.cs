/*
 * Visual Scripting node that reads a HeroSaveData from its input and exposes its fields as
 * separate outputs: name, type, levels, status, combat stats and unit count. Every output lambda
 * fetches the save data again through GetHeroSaveData when pulled, so nothing is cached and
 * DoAction does nothing. For attack, HP, knock-down and knock-down resistance, the IsHeroData flag
 * chooses between the hero's own stat fields and the unit's. Name, type, levels, status and unit
 * count ignore the flag.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 用来曝光每个英雄数据的具体数值
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("获取HeroSaveData具体数值")]
    [UnitSubtitle("输入HeroSaveData，获取英雄的具体数值")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltExposeHeroSaveData : BoltCustomSimpleUnit
    {
        //Input
        [DoNotSerialize]
        [PortLabel("HeroSaveData")]
        public ValueInput TheHeroSaveData { get; private set; }
        /// <summary>
        /// When true, the four stat outputs read the Hero* fields instead of the Unit* fields; it
        /// defaults to false.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("英雄数据？")]
        public ValueInput IsHeroData { get; private set; }
        //Output
        [DoNotSerialize]
        [PortLabel("英雄名")]
        public ValueOutput HeroName { get;private set; }
        [DoNotSerialize]
        [PortLabel("单位类型")]
        public ValueOutput UnitType { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄等级（从1开始）")]
        public ValueOutput HeroLevel { get; private set; }
        [DoNotSerialize]
        [PortLabel("士兵等级（从1开始）")]
        public ValueOutput UnitLevel { get; private set; }
        [DoNotSerialize]
        [PortLabel("英雄状态")]
        public ValueOutput HeroStatus { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位攻击")]
        public ValueOutput UnitAtk { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位生命")]
        public ValueOutput UnitHP { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位击倒")]
        public ValueOutput UnitKD { get; private set; }
        [DoNotSerialize]
        [PortLabel("单位抗击倒")]
        public ValueOutput UnitKDR { get; private set; }
        [DoNotSerialize]
        [PortLabel("队伍最大人数")]
        public ValueOutput MapUnitCount { get; private set; }
        
        protected override void CustomDefinition()
        {
            // Declared without a default value, unlike IsHeroData, so the port expects a connected
            // HeroSaveData.
            TheHeroSaveData = ValueInput<HeroSaveData>("TheHeroSaveData");
            IsHeroData = ValueInput("IsHeroData", false);

            HeroName = ValueOutput<string>("HeroName", delegate (Flow flow)
            {
                return GetHeroSaveData(flow).CustomizedPortrait.CharacterName;
            });
            // The stored UnitType is a key, which HeroKeys.GetTypeByKey converts to the HeroType
            // enum shown on the port.
            UnitType = ValueOutput<HeroKeys.HeroType>("UnitType", delegate (Flow flow)
            {
                return HeroKeys.GetTypeByKey(GetHeroSaveData(flow).UnitType);
            });
            // Adds one to the zero-based stored value so the level starts from 1.
            HeroLevel = ValueOutput("HeroLevel", (Flow flow) =>
            {
                return GetHeroSaveData(flow).Level_StartsFrom0 + 1;
            });
            // This uses the same shift as HeroLevel: a stored UnitLevel_StartsFrom0 of 2 reads as
            // 3.
            UnitLevel = ValueOutput("UnitLevel", (Flow flow) =>
            {
                return GetHeroSaveData(flow).UnitLevel_StartsFrom0 + 1;
            });
            HeroStatus = ValueOutput("HeroStatus", (Flow flow) =>
            {
                return GetHeroSaveData(flow).HeroStatus;
            });
            // With IsHeroData true the output is HeroAtk.Value. With false, or with the flag
            // unconnected (default false), it is UnitAtk.Value; the HP and knock-down outputs
            // below follow the same pattern.
            UnitAtk = ValueOutput("UnitAtk", (Flow flow) =>
            {
                if (GetIsHeroData(flow))
                {
                    return GetHeroSaveData(flow).HeroAtk.Value;
                }
                else
                {
                    return GetHeroSaveData(flow).UnitAtk.Value;
                }
            });
            UnitHP = ValueOutput("UnitHP", (Flow flow) =>
            {
                if (GetIsHeroData(flow))
                {
                    return GetHeroSaveData(flow).HeroHP.Value;
                }
                else
                {
                    return GetHeroSaveData(flow).UnitHP.Value;
                }
            });
            UnitKD = ValueOutput("UnitKD", (Flow flow) =>
            {
                if (GetIsHeroData(flow))
                {
                    return GetHeroSaveData(flow).HeroKnockDown.Value;
                }
                else
                {
                    return GetHeroSaveData(flow).UnitKnockDown.Value;
                }
            });
            UnitKDR = ValueOutput("UnitKDR", (Flow flow) =>
            {
                if (GetIsHeroData(flow))
                {
                    return GetHeroSaveData(flow).HeroKnockDownResist.Value;
                }
                else
                {
                    return GetHeroSaveData(flow).UnitKnockDownResist.Value;
                }
            });
            // Reads UnitCount whatever IsHeroData says.
            MapUnitCount = ValueOutput("MapUnitCount", (Flow flow) =>
            {
                return GetHeroSaveData(flow).UnitCount.Value;
            });
        }

        protected override void DoAction(Flow flow)
        {
            
        }

        /// <summary>
        /// All outputs share this, and each call goes back to the flow, so pulling several outputs
        /// reads the input once per output.
        /// </summary>
        protected HeroSaveData GetHeroSaveData(Flow flow)
        {
            return flow.GetValue<HeroSaveData>(TheHeroSaveData);
        }

        protected bool GetIsHeroData(Flow flow)
        {
            return flow.GetValue<bool>(IsHeroData);
        }
    }
}
