/*
 * Visual-scripting node that gives a troop an ability from a prefab, or changes an ability the
 * troop already has. DoAction reads every input and passes them to the static
 * Static_BoltTroopLearnAbility, which does all the work; the save-data node calls the same method.
 * In single-player the static method runs once. In multiplayer it runs locally, then
 * PunTroopOthersLearnAbility sends the same arguments so other clients repeat it. The option
 * covers only an ability the troop already owns, and the initial level and counts apply only to a
 * new one, except that AddCount reuses InitCount as its increment.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{

    // (技能) 部队学习新技能
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队学习新技能( 限 主动，建造，高级指令 )")]
    [UnitSubtitle("部队学习新技能")] //副标题
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopLearnAbility : BoltCustomSimpleUnitWithControlPort // Unit
    {
        #region 相关数据

        // 如果部队已学习该技能时的选项
        // 0 什么都不做
        // 1 升级技能，技能次数 保持现有技能次数不变
        // 2 升级技能并补满技能次数
        // 3 增加技能次数
        [System.Serializable]
        public enum OptionEnum
        {
            /// <summary>
            /// The integer values matter because the option travels as an int through the static
            /// method and the network call and is cast back, and the save-data node passes 0
            /// directly.
            /// </summary>
            Do_Nothing = 0,
            UpgradeToNextLevel_KeepCount = 1,
            UpgradeToNextLevel_DefaultCount = 2,
            AddCount = 3,
        };

        // 技能所有者 部队
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        // 学习技能对应的技能的预制体
        [DoNotSerialize]
        [PortLabel("技能预制体 (Prefab)")]
        public ValueInput Prefab { get; private set; }

        // 如果部队已学习该技能，选项
        [DoNotSerialize]
        [PortLabel("如果已学习过该技能")]
        public ValueInput OptionIfExisting { get; private set; }

        // 如果未学习，该技能的初始等级 1
        [DoNotSerialize]
        [PortLabel("如未学习，技能初始等级 (int)")]
        public ValueInput InitLevel { get; private set; }

        // 如果未学习，该技能的初始 使用次数上限 initMaxCount
        [DoNotSerialize]
        [PortLabel("如未学习，技能次数上限 (int, <= 0 表示忽略该项, 使用预制体数据 )")]
        public ValueInput InitMaxCount { get; private set; }

        // 如果未学习，该技能的初始 使用次数 initCount
        [DoNotSerialize]
        [PortLabel("技能使用次数 (int, <= 0 表示忽略该项, 使用预制体数据 )")]
        public ValueInput InitCount { get; private set; }

        // 技能所有者 部队
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }
        #endregion

        // 注册端口 Override
        protected override void CustomDefinition()
        {
            // 指定的部队
            Troop = ValueInput("Troop", default(Mivador.Unit.Troop));

            // 要学习的技能
            Prefab = ValueInput("Prefab", default(GameObject));

            // 如未学习，技能初始等级 1
            InitLevel = ValueInput("InitLevel", 1);

            // 使用次数 0
            InitCount = ValueInput("InitCount", 0);

            // 使用次数上限
            InitMaxCount = ValueInput("InitMaxCount", 0);

            // 如果已学习过该技能的选项，默认什么都不做
            OptionIfExisting = ValueInput("OptionIfExisting", OptionEnum.Do_Nothing);

            // 输出部队
            TroopOutPut = ValueOutput("TroopOutPut", (flow) =>
             {
                 // The output only re-reads the Troop input, so it gives the same troop whether or
                 // not anything was learned.
                 return BoltUtil.GetTroop(flow, Troop);
             });
        }

        // 继承 Bolt Custom Simple Unit 的常规方法
        protected override void DoAction(Flow flow)
        {
            // 指定的部队
            Mivador.Unit.Troop troop = BoltUtil.GetTroop(flow, Troop);

            // 要学习的技能
            GameObject prefab = flow.GetValue<GameObject>(Prefab);

            // 如果已学习过该技能的选项
            OptionEnum TheOptionIfExisting = flow.GetValue<OptionEnum>(OptionIfExisting);

            // 初始使用次数
            int initCount = flow.GetValue<int>(InitCount);

            // 初始等级
            int initLevel = flow.GetValue<int>(InitLevel);

            // 初始使用次数上限
            int initMaxCount = flow.GetValue<int>(InitMaxCount);

            // 执行这些
            if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == false)
            {
                // Single-player path: the change is applied locally and nothing is broadcast.
                Static_BoltTroopLearnAbility(troop, prefab, (int)TheOptionIfExisting, initLevel, initMaxCount, initCount);
            }


            #region 外网版本 调整

            // Single-player returns here, so the static method never runs twice in one call.
            if (false == Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
            {
                return;
            }

            // 对于网络的影响主控端 执行，然后再通知到网络
            Static_BoltTroopLearnAbility(troop, prefab, (int)TheOptionIfExisting, initLevel, initMaxCount, initCount);


            if (null != troop)
            {
                // The same arguments, with the option as an int, are sent so every other client
                // takes the same branch of the static method.
                troop.PunTroopOthersLearnAbility(prefab, (int)TheOptionIfExisting, initLevel, initMaxCount, initCount);
            }
            
            #endregion
            
        }



        // 与自定义类调用一致
        public static void Static_BoltTroopLearnAbility(Mivador.Unit.Troop troop, UnityEngine.GameObject prefab, int TheOptionIfExisting, int initLevel, int initMaxCount, int initCount)
        {
            // Any exception in the body is caught and dropped, so a failure simply ends the call
            // and the caller is not told.
            try
            {
                // An int outside 0–3 casts to an unnamed enum value. A new ability is still added,
                // but an existing one matches no branch, as with Do_Nothing.
                Mivador.BoltTroopLearnAbility.OptionEnum option = (Mivador.BoltTroopLearnAbility.OptionEnum)TheOptionIfExisting;

                if (null == troop || null == prefab)
                {
                    return;
                }

                // 该技能的行为方式
                Mivador.Unit.TroopAbilityBase troopAbilityBase = prefab.GetComponentInChildren<Mivador.Unit.TroopAbilityBase>();
                // The ability component may be on the prefab root or on any child. Without one
                // there is nothing to learn.
                if (null == troopAbilityBase)
                {
                    return;
                }

                // 可学习的技能 AbilityType
                if (troopAbilityBase.AbilityType != Mivador.Unit.TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility &&
                    troopAbilityBase.AbilityType != Mivador.Unit.TroopAbilityBase.TroopAbilityTypeEnum.Constructing &&
                    troopAbilityBase.AbilityType != Mivador.Unit.TroopAbilityBase.TroopAbilityTypeEnum.AdvancedCommand && 
                    troopAbilityBase.AbilityType != Mivador.Unit.TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility)
                {
                    // Only active, constructing, advanced-command and passive abilities are
                    // learnable, and any other type stops here.
                    return;
                }

                // 已经拥有的技能
                Mivador.Unit.ITroopAbility currAbility = troop.GetAbility(troopAbilityBase.AbilityID);
                // Lookup is by AbilityID, so a different prefab that carries the same ID counts as
                // already learned.
                if (null == currAbility)
                {
                    // 构建新技能 ( 什么参数，可以参考 Unit.ability.cs CreateNewTroopAbilityWithDefaultData() )
                    Mivador.Unit.TroopData.TroopAbilityData data = new TroopData.TroopAbilityData();
                    data.Prefab = prefab;
                    // Only prefab and level are filled in, and the other fields keep their
                    // TroopAbilityData defaults.
                    data.Level = initLevel;
                    Mivador.Unit.ITroopAbility newTroopAbility = troop.AddAbility(data);

                    // A value of zero or less leaves whatever MaxCount AddAbility produced, and
                    // the same holds for Count below.
                    if (null != newTroopAbility && initMaxCount > 0)
                    {
                        newTroopAbility.MaxCount = initMaxCount;
                    }

                    if (null != newTroopAbility && initCount > 0)
                    {
                        newTroopAbility.Count = initCount;
                    }

                    #region 激活技能(没有全部生效，还是触发一次技能把)

                    // Runs the ability's units-ready hook once for this troop, so a freshly added
                    // ability acts on units that already exist.
                    newTroopAbility.OnTroopUnitsReady(troop);
                    #endregion
                }
                else
                {
                    // DefaultCount and KeepCount differ only in calling Init or InitKeepCount
                    // after the level step. AddCount sets Count to Count + initCount clamped to
                    // 0..MaxCount: 2 + 5 with MaxCount 4 gives 4. Do_Nothing matches no branch.
                    if (option == OptionEnum.UpgradeToNextLevel_DefaultCount)
                    {
                        // The old level is kept for EffectOnUnit. The new level is old + 1 clamped
                        // to 1..MaxLevel, so level 3 with MaxLevel 3 stays 3 and units get
                        // EffectOnUnit(unit, 3, 3).
                        int oldLevel = currAbility.AbilityLevel;

                        // 升级 保持使用次数上限一致
                        currAbility.AbilityLevel = UnityEngine.Mathf.Clamp(currAbility.AbilityLevel + 1, 1, currAbility.MaxLevel);

                        // 初始化，使用次数恢复
                        currAbility.Init();

                        // for each troopunit in troop
                        for (System.Int32 i = 0; i < troop.Units.Count; i++)
                        {
                            Mivador.Unit.TroopUnit troopUnit = troop.Units[i];

                            // Every unit currently in the troop receives the new and old level so
                            // the effect can be applied at the changed level.
                            currAbility.EffectOnUnit(troopUnit, currAbility.AbilityLevel, oldLevel);
                        }
                    }
                    else if (option == OptionEnum.UpgradeToNextLevel_KeepCount)
                    {
                        // Same level step as above, and the following InitKeepCount leaves the
                        // remaining uses as they were.
                        int oldLevel = currAbility.AbilityLevel;


                        // 升级 保持使用次数上限一致
                        currAbility.AbilityLevel = UnityEngine.Mathf.Clamp(currAbility.AbilityLevel + 1, 1, currAbility.MaxLevel);

                        // 初始化，保持现有技能次数
                        currAbility.InitKeepCount();

                        // for each troopunit in troop
                        for (System.Int32 i = 0; i < troop.Units.Count; i++)
                        {
                            Mivador.Unit.TroopUnit troopUnit = troop.Units[i];

                            currAbility.EffectOnUnit(troopUnit, currAbility.AbilityLevel, oldLevel);
                        }
                    }
                    else if (option == OptionEnum.AddCount)
                    {
                        // 原技能次数增加 initCount
                        currAbility.Count = UnityEngine.Mathf.Clamp(currAbility.Count + initCount, 0, currAbility.MaxCount);
                    }
                }
                // Reached for new and existing abilities alike, including Do_Nothing. The refresh
                // message goes out only while this troop is the selected one.
                if (troop.Selected)
                {
                    Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", troop, null);
                }

            }
            catch
            {
            }

        }
    }
}
