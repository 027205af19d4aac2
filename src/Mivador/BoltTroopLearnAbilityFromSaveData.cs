/*
 * Visual-scripting node that restores a saved ability onto a troop. It finds the ability by name
 * in the AbilityMgr database, then passes that entry's GameObject, with the saved level and
 * counts, to BoltTroopLearnAbility.Static_BoltTroopLearnAbility. Option 0 is used, so an ability
 * the troop already has is left unchanged. In multiplayer the same arguments are then broadcast
 * through PunTroopOthersLearnAbility.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using Mivador.Unit;

namespace Mivador
{
    // 从 AbilitySaveData 学习技能 并继承相关等级信息等
    [UnitCategory("部队")]
    [UnitTitle("（技能）从AbilitySaveData学习技能")]
    [UnitSubtitle("从AbilitySaveData学习技能并继承等级等状态")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopLearnAbilityFromSaveData : BoltCustomSimpleUnit // Unit
    {
        // 技能所有者 部队
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        // 技能存档
        [DoNotSerialize]
        [PortLabel("技能存档 (AbilitySaveData)")]
        public ValueInput ASD { get; private set; }

        // 技能所有者 部队
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }


        // 注册端口 Override
        protected override void CustomDefinition()
        {
            // 指定的部队
            Troop = ValueInput("Troop", default(Mivador.Unit.Troop));

            // 要学习的技能存档
            ASD = ValueInput("ASD", default(AbilitySaveData));

            // 输出部队
            TroopOutPut = ValueOutput("TroopOutPut", (flow) =>
            {
                return BoltUtil.GetTroop(flow, Troop);
            });
        }

        // 继承 Bolt Custom Simple Unit 的常规方法
        protected override void DoAction(Flow flow)
        {
            // Nothing happens unless a save-data value is connected. The troop is checked further
            // down.
            if (BoltUtil.HasNoValue(flow, ASD)) // 如果没输入端口值
            {
                return;
            }

            // 指定的部队
            Mivador.Unit.Troop troop = BoltUtil.GetTroop(flow, Troop);
            // 要学习的技能存档
            AbilitySaveData abilitySaveData = flow.GetValue<AbilitySaveData>(ASD);

            // Troop, save data and the AbilityMgr instance must all exist, and a missing manager
            // skips the whole node without notice.
            if (null != troop && null != abilitySaveData && null != CurrentBaseT<Mivador.Unit.AbilityMgr>.current)
            {
                // 技能数据库里的 原始技能
                Mivador.Unit.TroopAbilityBase originalTroopAbility = CurrentBaseT<Mivador.Unit.AbilityMgr>.current.AbilityByName(abilitySaveData.AbilityName);

                // For Hero
                if (null != originalTroopAbility && Singleton<Mivador.Unit.HeroAbilityMgr>.shared.Init && Singleton<Mivador.Unit.HeroAbilityMgr>.shared.HeroAbility(troop.TroopUnitKey).Find(i => { return i.AbilityName == originalTroopAbility.AbilityName; }) == null)
                {
                    // Reached when the name resolved, the hero ability manager is initialized and
                    // this troop's TroopUnitKey list has no ability of that name, so such troops
                    // learn only listed abilities.
                    return;
                }

                UnityEngine.GameObject originalTroopAbilityPrefab = null;

                if (null != originalTroopAbility)
                {
                    // If the name is not in the database the prefab stays null and the static
                    // method returns without change. In multiplayer the broadcast below is still
                    // sent.
                    originalTroopAbilityPrefab = originalTroopAbility.gameObject;
                }

                // 与自定义方法一致
                BoltTroopLearnAbility.Static_BoltTroopLearnAbility(troop, originalTroopAbilityPrefab, 0, abilitySaveData.Level, abilitySaveData.Count, abilitySaveData.RemainCount);

                // Saved Level, Count and RemainCount fill initLevel, initMaxCount and initCount,
                // and counts of zero or less keep what AddAbility set.
                if (Singleton<SWSNetworkManager>.shared.IsMultiPlayers == false)
                {
                    return;
                }

                // 与自定义方法一致
                troop.PunTroopOthersLearnAbility(originalTroopAbilityPrefab, 0, abilitySaveData.Level, abilitySaveData.Count, abilitySaveData.RemainCount);
            }
        }
    }
}
