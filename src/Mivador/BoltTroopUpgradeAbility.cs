/*
 * A visual-script node that raises the level of an ability a troop already has. It finds the
 * ability component in the given prefab and looks up the troop's ability with the same AbilityID.
 * It then sets the new level, re-runs Init and, if the troop is selected, tells the UI to refresh.
 * Nothing happens when the troop, prefab, prefab component or matching troop ability is missing.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    using UnitCategory = Unity.VisualScripting.UnitCategory;
    using UnitShortTitle = Unity.VisualScripting.UnitOptionAttribute;
    using PortLable = Unity.VisualScripting.PortLabelAttribute;
    using IconType = Unity.VisualScripting.TypeIconAttribute;

    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队升级已有技能")]
    [UnitSubtitle("部队升级已有技能")]
    public class BoltTroopUpgradeAbility : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLable("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        // input data
        [DoNotSerialize]
        [PortLable("技能预制体 (Prefab)")]
        public ValueInput Prefab { get; private set; }

        [DoNotSerialize]
        [PortLable("技能升级级数(int)")]
        public ValueInput LevelUpCount { get; private set; }
        [DoNotSerialize]
        [PortLable("是否自动使用prefab数据更新技能可使用数量(bool)")]
        public ValueInput AutoUpdateCount { get; private set; }

        // output data
        [DoNotSerialize]
        [PortLable("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {

            Troop = ValueInput<Troop>("Troop", null);
            Prefab = ValueInput<GameObject>("Prefab", null);
            // Defaults to one level up.
            LevelUpCount = ValueInput("LevelUpCount", 1);
            AutoUpdateCount = ValueInput("AutoUpdateCount", false);

            TroopOutPut = ValueOutput<Troop>("TroopOutPut", (flow) => { return BoltUtil.GetTroop(flow, Troop); });
        }

        protected override void DoAction(Flow flow)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            var prefab = flow.GetValue<GameObject>(Prefab);
            var lvUpCount = flow.GetValue<int>(LevelUpCount);
            var updateCount = flow.GetValue<bool>(AutoUpdateCount);

            if (null == troop || null == prefab)
            {
                return;
            }

            var originAbility = prefab.GetComponentInChildren<TroopAbilityBase>();

            if (null == originAbility)
            {
                return;
            }

            var currentAbility = troop.GetAbility(originAbility.AbilityID);

            if (currentAbility == null)
            {
                return;
            }

            // Clamped to 1..MaxLevel. Level 2 + 3 with MaxLevel 4 gives 4, and a count of -5 from
            // level 2 gives 1, so negative counts lower the level.
            currentAbility.AbilityLevel = Mathf.Clamp(currentAbility.AbilityLevel + lvUpCount, 1, currentAbility.MaxLevel);
            // Saved before Init so they can be put back when AutoUpdateCount is false. When it is
            // true, whatever Init sets is kept.
            var originCount = currentAbility.Count;
            var originMaxCount = currentAbility.MaxCount;
            currentAbility.Init();
            if (!updateCount)
            {
                currentAbility.Count = originCount;
                currentAbility.MaxCount = originMaxCount;
            }
            // The UI message is sent only for a selected troop, with the troop as its argument.
            if (troop.Selected)
            {
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", troop, null);
            }
        }
    }
}
