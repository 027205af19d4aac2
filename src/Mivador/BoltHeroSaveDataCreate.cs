/*
 * Visual-scripting node that assembles a HeroSaveData and writes it to the Data output. Its inputs
 * are a hero type, hero and unit levels, a portrait group, optional special growth data, an
 * equipment list and an ability list. DoAction calls GenerateHeroSaveData, which reads every
 * input, rejects an undefined type and initialises the save data. It then fills equipment from the
 * caller's list, or from the default TroopData for that type, and finally sets abilities before
 * finalising with UpdateData. GenerateHeroSaveData records the outcome in success_mark, and
 * ChooseOuput reads that flag to route to Exit or to ExitIfFailed. On failure, Data receives null.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;
using LORVIRA.Equipment;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Create) 创建HeroSaveData")]
    [UnitSubtitle(" Create HeroSaveData")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltHeroSaveDataCreate : BoltCustomSimpleUnitWithControlPort
    {
        #region ValueInput
        /// <summary>
        /// 基础类型
        /// </summary>
        [DoNotSerialize]
        [PortLabel("单位基础类型(HeroKeys.HeroType)")]
        public ValueInput TroopBasicType;

        /// <summary>
        /// 英雄等级
        /// </summary>
        [DoNotSerialize]
        [PortLabel("英雄等级(初始为0)(int)")]
        public ValueInput HeroLevel;

        /// <summary>
        /// 士兵等级
        /// </summary>
        [DoNotSerialize]
        [PortLabel("士兵等级(初始为0)(int)")]
        public ValueInput UnitLevel;

        /// <summary>
        /// 头像颜色Index
        /// </summary>
        [DoNotSerialize]
        [PortLabel("头像颜色GroupID(int)")]
        public ValueInput PortraitGroupID;

        /// <summary>
        /// 特殊英雄成长数据
        /// </summary>
        [DoNotSerialize]
        [PortLabel("特殊英雄单位(UnitPropertyGrowthData)")]
        public ValueInput SpecialHeroGrowthData;

        /// <summary>
        /// 特殊士兵成长数据
        /// </summary>
        [DoNotSerialize]
        [PortLabel("特殊士兵单位(UnitPropertyGrowthData)")]
        public ValueInput SpecialUnitGrowthData;

        /// <summary>
        /// 装备列表
        /// </summary>
        [DoNotSerialize]
        [PortLabel("装备清单(不填时使用默认装备)(List<EquipmentHeroSlotData>)")]
        public ValueInput EquipmentSlotDataList;

        /// <summary>
        /// 技能列表
        /// </summary>
        [DoNotSerialize]
        [PortLabel("技能清单(List<AbilityData>)")]
        public ValueInput AbilityDataList;
        #endregion

        #region ValueOutput
        /// <summary>
        /// 生成的HeroSaveData
        /// </summary>
        [DoNotSerialize]
        [PortLabel("生成的HeroSaveData")]
        public ValueOutput Data;
        #endregion

        #region Control Port
        [DoNotSerialize]
        [PortLabel("如果生成失败时")]
        public ControlOutput ExitIfFailed
        {
            get;
            private set;
        }
        #endregion

        #region private参数
        /// <summary>
        /// GenerateHeroSaveData sets this flag on each of its return paths, and ChooseOuput reads
        /// it. Its initial value is true, so a node that has not yet generated anything routes to
        /// Exit.
        /// </summary>
        private bool success_mark = true;
        #endregion

        #region 方法
        protected override void CustomDefinition()
        {
            // 基础读取功能
            TroopBasicType = ValueInput("TroopBasicType", HeroKeys.HeroType.Undefine);
            HeroLevel = ValueInput("HeroLevel", 0);
            UnitLevel = ValueInput("UnitLevel", 0);
            // -1 is the portrait group used when the port is left unconnected.
            PortraitGroupID = ValueInput("PortraitGroupID", -1);
            SpecialHeroGrowthData = ValueInput<UnitPropertyGrowthData>("SpecialHeroGrowthData", null);
            SpecialUnitGrowthData = ValueInput<UnitPropertyGrowthData>("SpecialUnitGrowthData", null);

            EquipmentSlotDataList = ValueInput<List<EquipmentHeroSlotData>>("EquipmentSlotDataList", null);
            AbilityDataList = ValueInput<List<AbilityData>>("AbilityDataList", null);

            Data = ValueOutput<HeroSaveData>("Data", null);

            ExitIfFailed = ControlOutput("ExitIfFailed");

            // Registers Enter as able to lead to ExitIfFailed, so the graph accepts this control
            // path alongside the normal exit.
            Succession(Enter, ExitIfFailed);
        }

        /// <summary>
        /// Picks the exit from the flag left by the most recent GenerateHeroSaveData call.
        /// </summary>
        protected override ControlOutput ChooseOuput(Flow flow)
        {
            if (!success_mark)
            {
                return ExitIfFailed;
            }
            else
            {
                return Exit;
            }
        }

        protected override void DoAction(Flow flow)
        {
            HeroSaveData data = GenerateHeroSaveData(flow);
            // Data is written even when generation fails, and in that case it receives null.
            flow.SetValue(Data, data);
            Succession(Enter, ExitIfFailed);
        }

        /// <summary>
        /// 生成HeroSaveData
        /// </summary>
        /// <param name="flow"></param>
        /// <returns></returns>
        protected HeroSaveData GenerateHeroSaveData(Flow flow)
        {
            // 获取基础类型
            HeroKeys.HeroType basic_type = flow.GetValue<HeroKeys.HeroType>(TroopBasicType);

            // 获取级别
            int hero_lvl = flow.GetValue<int>(HeroLevel);
            int unit_lvl = flow.GetValue<int>(UnitLevel);

            // 获取头像颜色
            int port_group_id = flow.GetValue<int>(PortraitGroupID);

            // 获取特殊（如果不存在值就是null）
            UnitPropertyGrowthData special_hero_growthdata = BoltUtil.HasNoValue(flow, SpecialHeroGrowthData)
                ? null
                : flow.GetValue<UnitPropertyGrowthData>(SpecialHeroGrowthData);
            // Unconnected special-growth ports become null. Further down, a null here turns into
            // an empty special ID.
            UnitPropertyGrowthData special_unit_growthdata = BoltUtil.HasNoValue(flow, SpecialUnitGrowthData)
                ? null
                : flow.GetValue<UnitPropertyGrowthData>(SpecialUnitGrowthData);

            // 获取装备数据（不输入时，使用基础类型的默认装备！
            List<EquipmentHeroSlotData> equipment_syncs_data = BoltUtil.HasNoValue(flow, EquipmentSlotDataList)
                ? null
                : flow.GetValue<List<EquipmentHeroSlotData>>(EquipmentSlotDataList);

            // 获取技能数据
            List<AbilityData> ability_sync_data = BoltUtil.HasNoValue(flow, AbilityDataList)
                ? null
                : flow.GetValue<List<AbilityData>>(AbilityDataList);

            #region 开始组装数据

            // 先获取英雄类型
            if (basic_type == HeroKeys.HeroType.Undefine)
            {
                // Undefine is the port default, so an unconnected type port always ends here with
                // failure.
                Debug.LogError("Undefine TroopBasicType, Create HeroSaveData failed.");

                success_mark = false;
                return null;
            }
            string troop_key = HeroKeys.GetKeyByType(basic_type);

            // 读取特殊英雄ID
            string special_hero_id = special_hero_growthdata == null ? string.Empty : special_hero_growthdata.SpecialUnitID;
            // 读取特殊士兵ID
            string special_unit_id = special_unit_growthdata == null ? string.Empty : special_unit_growthdata.SpecialUnitID;

            // 创建HeroSaveData
            HeroSaveData result = new HeroSaveData();

            // 带入均质数据
            result.InitData(troop_key, special_hero_id, hero_lvl, special_unit_id, unit_lvl, port_group_id);

            #region 判断装备

            // equipment_syncs_data为null或者count为0，为空
            // 则读取Key对应的TroopData，调出默认装备情况
            if (equipment_syncs_data == null || equipment_syncs_data.Count == 0)
            {
                // An empty or null equipment list falls back to the default equipment of the
                // TroopData found by the type key. If no TroopData is found, the whole build
                // fails.
                TroopData troop_data = TroopDataMgr.current.TroopDataByName(troop_key);
                if (troop_data == null)
                {
                    Debug.LogError("Failed getting default troop data using troop basic type, Create HeroSaveData failed.");

                    success_mark = false;
                    return null;
                }
                List<EquipmentHeroSlotSaveData> data_saves = new List<EquipmentHeroSlotSaveData>();
                // Each default equipment entry becomes one slot save data, in the same order as
                // the TroopData list.
                foreach (var item in troop_data.ListEquipments)
                {
                    data_saves.Add(new EquipmentHeroSlotSaveData(item));
                }
                result.SetSlotSaveData(data_saves, ref result.EquipmentSlotSaveDatas);
            }
            // 反之
            else
            {
                // These two lists run in parallel, so the same index describes one slot. For
                // example, a first entry with count 2 becomes data_bases[0] with data_counts[0] =
                // 2.
                List<EquipmentBaseData> data_bases = new List<EquipmentBaseData>();
                List<int> data_counts = new List<int>();

                // 计算装备数量
                foreach (var item in equipment_syncs_data)
                {
                    data_bases.Add(item.EquipmentData);
                    data_counts.Add(item.EquipmentCount);
                }

                result.SetSlotSaveData(data_bases, data_counts, ref result.EquipmentSlotSaveDatas);
            }

            #endregion

            // 赋值技能数量
            // 使用跟自定义能力模板来生成自定义数据
            List<TroopAbilityBase.CustomAbilityProperty> ability_params = new List<TroopAbilityBase.CustomAbilityProperty>();
            // A null ability list leaves ability_params empty. SetHeroAbility is still called,
            // with that empty list.
            if (ability_sync_data != null)
            {
                foreach (var item in ability_sync_data)
                {
                    string ability_key;
                    // The ability key is the prefab's name when a prefab is assigned. Otherwise it
                    // is the stored prefab name.
                    if (item.AbilityPrefab == null)
                    {
                        ability_key = item.AbilityPrefabName;
                    }
                    else
                    {
                        ability_key = item.AbilityPrefab.name;
                    }

                    // 使用自定义属性时
                    // 直接使用等级和数量进行赋值
                    if (item.UseCustomProperty)
                    {
                        int lv = item.Level;
                        int count = item.Count;
                        ability_params.Add(new TroopAbilityBase.CustomAbilityProperty(ability_key, lv, count));
                    }
                    // 否则使用prefab的最大数量
                    else
                    {
                        // Without custom properties, the count must come from the prefab. An entry
                        // that has only a name therefore cannot supply it, and the build fails.
                        if (item.AbilityPrefab == null)
                        {
                            Debug.LogError("Ability prefab missing for default count, Create HeroSaveData failed.");

                            success_mark = false;
                            return null;
                        }
                        // Abilities that don't use custom properties are always level 1, with a
                        // count equal to the prefab's DataMaxCount.
                        int lv = 1;
                        int count = item.AbilityPrefab.DataMaxCount;
                        ability_params.Add(new TroopAbilityBase.CustomAbilityProperty(ability_key, lv, count));
                    }

                }
            }
            result.SetHeroAbility(ability_params);


            // 生成最终数据
            result.UpdateData(true);

            #endregion

            // 返回
            success_mark = true;
            // The flag was set to true just above, which clears any failure left by an earlier run
            // before ChooseOuput reads it.
            return result;
        }



        #endregion

    }
}
