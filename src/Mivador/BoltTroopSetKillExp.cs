/*
 * A visual-scripting command node that sets the experience reward granted when a troop's soldiers
 * or hero are killed. It follows the same path as the kill-coin node but writes the Exp fields.
 * The troop is resolved and the flags are read, then the base value and/or the growth factor go
 * into troop.Data and each current unit. The same arguments are then handed to
 * PunOthersUpdateKillExp and PunOthersUpdateKillExpIncrease. The output port re-resolves the input
 * troop so later nodes can chain on it.
 */
using Unity.VisualScripting;
using Mivador.Unit;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Command) 设置部队单位经验值奖励")]
    [UnitSubtitle(" 设置部队单位被击杀时的经验值奖励")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopSetKillExp : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("目标数值 (int)")]
        public ValueInput TargetValue { get; private set; }

        [DoNotSerialize]
        [PortLabel("目标增长系数 (float)")]
        public ValueInput TargetIncreaseValue { get; private set; }

        [DoNotSerialize]
        [PortLabel("影响士兵单位？ (int)")]
        public ValueInput ChangeUnit { get; private set; }

        [DoNotSerialize]
        [PortLabel("影响英雄单位？ (int)")]
        public ValueInput ChangeHero { get; private set; }

        [DoNotSerialize]
        [PortLabel("影响基础数值？ (bool)")]
        public ValueInput ChangeBase { get; private set; }

        [DoNotSerialize]
        [PortLabel("影响增长系数？ (bool)")]
        public ValueInput ChangeIncrease { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }

        protected override void CustomDefinition()
        {
            Troop = ValueInput<Unit.Troop>("Troop", null);
            TargetValue = ValueInput("TargetValue", 0);
            TargetIncreaseValue = ValueInput("TargetIncreaseValue", 1.0f);

            ChangeUnit = ValueInput("ChangeUnit", false);
            ChangeHero = ValueInput("ChangeHero", false);

            ChangeBase = ValueInput("ChangeBase", true);
            ChangeIncrease = ValueInput("ChangeIncrease", false);

            // The output is computed on read from the input port, independent of whether DoAction
            // ran or succeeded.
            TroopOutPut = ValueOutput("TroopOutPut", (Flow flow) =>
            {
                return BoltUtil.GetTroop(flow, Troop);
            });
        }

        protected override void DoAction(Flow flow)
        {
            Troop troop = BoltUtil.GetTroop(flow, Troop);
            // A missing troop or a troop without Data ends the action with no writes and no
            // PunOthers calls.
            if (null == troop || null == troop.Data)
            {
                return;
            }

            int targetValue = flow.GetValue<int>(TargetValue);
            float targetIncreaseValue = flow.GetValue<float>(TargetIncreaseValue);

            // Both unit-kind flags are read as bools. With the defaults (false, false, true,
            // false), nothing local changes, but PunOthersUpdateKillExp is still called with both
            // kind flags false.
            bool changeUnit = flow.GetValue<bool>(ChangeUnit);
            bool changeHero = flow.GetValue<bool>(ChangeHero);

            bool changeBase = flow.GetValue<bool>(ChangeBase);
            bool changeIncrease = flow.GetValue<bool>(ChangeIncrease);

            TroopUnit heroUnit = troop.HeroUnit;
            if (changeUnit)
            {
                if (changeBase)
                {
                    troop.Data.UnitKillExp = targetValue;
                }
                if (changeIncrease)
                {
                    troop.Data.UnitKillExpIncrease = targetIncreaseValue;
                }
                foreach (var u in troop.Units)
                {
                    // The hero is excluded from the soldier pass so that only changeHero decides
                    // whether its experience reward changes.
                    if (u == heroUnit)
                    {
                        continue;
                    }

                    if (changeBase)
                    {
                        u.UnitKillExp = targetValue;
                    }
                    if (changeIncrease)
                    {
                        u.UnitKillExpIncrease = targetIncreaseValue;
                    }
                }
            }
            if (changeHero)
            {
                if (changeBase)
                {
                    troop.Data.HeroKillExp = targetValue;
                }
                if (changeIncrease)
                {
                    troop.Data.HeroKillExpIncrease = targetIncreaseValue;
                }
                // troop.Data's Hero fields are written even when the troop currently has no hero
                // unit. Only the unit-level write needs one.
                if (null != heroUnit)
                {
                    if (changeBase)
                    {
                        // At unit level the hero stores its reward in UnitKillExp, the same field
                        // soldiers use.
                        heroUnit.UnitKillExp = targetValue;
                    }
                    if (changeIncrease)
                    {
                        heroUnit.UnitKillExpIncrease = targetIncreaseValue;
                    }
                }
            }

            // This comes after the local writes. For value 20 with only changeHero set, it is
            // called as (20, false, true).
            if (changeBase)
            {
                troop.PunOthersUpdateKillExp(targetValue, changeUnit, changeHero);
            }
            if (changeIncrease)
            {
                troop.PunOthersUpdateKillExpIncrease(targetIncreaseValue, changeUnit, changeHero);
            }
        }
    }
}
