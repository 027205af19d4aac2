/*
 * Makes a troop cast one ability it already holds, picked by ID or by an ability prefab, and
 * routes control to Exit or ExitIfFail. InternalDoAction resolves the troop, the ability and the
 * level. It packs the four optional inputs into a BoltTroopTriggerAbilityParams and passes that to
 * IBoltTriggerAbility.BoltTriggerAbility. It returns the ability, that parameter object and the
 * success flag. _DoAction branches on the flag at once, while _CoDoAction first waits for
 * IsAllFinished, optionally under a timeout, and copies the four outputs back.
 */
using System;
using Mivador.Unit;
using System.Collections;
using UnityEngine;
using Unity.VisualScripting;
using Variable = Unity.VisualScripting.Variables;

namespace Mivador
{
    /// <summary>
    /// Besides the inherited Exit, the node has ExitIfFail, taken when the cast is rejected or, on
    /// the coroutine path, when the timeout runs out first.
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队释放技能")]
    [UnitSubtitle(" 部队释放技能")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopTriggerAbility : BoltCustomUnitWithControlPort
    {

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }

        [DoNotSerialize]
        [PortLabel("技能 ID")]
        public ValueInput AbilityID { get; private set; }

        /// <summary>
        /// If the prefab carries a TroopAbilityBase component, its TheAbilityID replaces the
        /// AbilityID input; a prefab without one leaves AbilityID in use.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("技能预制体(优先级高于ID)")]
        public ValueInput AbilityPrefab { get; private set; }

        [DoNotSerialize]
        [PortLabel("强制指定技能等级(int, <= 0 使用已学习的技能等级)")]
        public ValueInput Level { get; private set; }

        [DoNotSerialize]
        [PortLabel("可选参数1")]
        public ValueInput Param1 { get; private set; }

        [DoNotSerialize]
        [PortLabel("可选参数2")]
        public ValueInput Param2 { get; private set; }

        [DoNotSerialize]
        [PortLabel("可选参数3")]
        public ValueInput Param3 { get; private set; }

        [DoNotSerialize]
        [PortLabel("可选参数4")]
        public ValueInput Param4 { get; private set; }

        /// <summary>
        /// Read only by _CoDoAction; when false the wait for IsAllFinished has no time limit and a
        /// successful cast always ends on Exit.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("使用超时设置(bool)")]
        public ValueInput UseTimeout { get; private set; }

        [DoNotSerialize]
        [PortLabel("超时Timeout(Seconds)")]
        public ValueInput Timeout { get; private set; }


        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }

        /// <summary>
        /// Output1 to Output4 are written only by _CoDoAction, from the parameter object after the
        /// wait, so the synchronous path leaves them unset.
        /// </summary>
        [DoNotSerialize]
        [PortLabel("输出参数1 (object)")]
        public ValueOutput Output1 { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出参数2 (object)")]
        public ValueOutput Output2 { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出参数3 (object)")]
        public ValueOutput Output3 { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出参数4 (object)")]
        public ValueOutput Output4 { get; private set; }

        [DoNotSerialize]
        [PortLabel("如果失败")]
        public ControlOutput ExitIfFail { get; private set; }


        protected override void CustomDefinition()
        {
            // Inputs
            Troop = ValueInput<Troop>(nameof(Troop));
            AbilityID = ValueInput(nameof(AbilityID), string.Empty);
            AbilityPrefab = ValueInput(nameof(AbilityPrefab), (GameObject)null);
            Level = ValueInput(nameof(Level), 0);
            Param1 = ValueInput<object>(nameof(Param1) , null);
            Param2 = ValueInput<object>(nameof(Param2) , null);
            Param3 = ValueInput<object>(nameof(Param3) , null);
            Param4 = ValueInput<object>(nameof(Param4) , null);
            UseTimeout = ValueInput(nameof(UseTimeout), false);
            Timeout = ValueInput(nameof(Timeout), 10.0f);

            // Outputs
            TroopOut = ValueOutput(nameof(TroopOut), (flow) => BoltUtil.GetTroop(flow, Troop));
            Output1 = ValueOutput<object>(nameof(Output1));
            Output2 = ValueOutput<object>(nameof(Output2));
            Output3 = ValueOutput<object>(nameof(Output3));
            Output4 = ValueOutput<object>(nameof(Output4));

            ExitIfFail = ControlOutput(nameof(ExitIfFail));
            Succession(Enter, ExitIfFail);
        }

        /// <summary>
        /// Coroutine path: triggers, then polls IsAllFinished once per frame, counting Timeout down
        /// by Time.deltaTime when UseTimeout is set.
        /// </summary>
        protected override IEnumerator _CoDoAction(Flow flow)
        {
            var ret = InternalDoAction(flow, null);
            var iab = ret.IBoltTriggerAbility;
            var p = ret.BoltTriggerAbilityParams;
            // Stays false if the cast was rejected, so every rejection ends on ExitIfFail.
            var success_finally = false;
            if (null != iab && ret.Success)
            {
                var timeout = flow.GetValue<float>(Timeout);
                var useTimeout = flow.GetValue<bool>(UseTimeout);
                while((!useTimeout || timeout > 0) && (!iab.IsAllFinished))
                {
                    timeout -= Time.deltaTime;
                    yield return null;
                }
                // Example: Timeout 0.5 with 0.2 s frames counts 0.5, 0.3, 0.1, -0.1; an ability
                // still unfinished then fails the node, while one finished after the first frame
                // leaves 0.3 and succeeds.
                success_finally = !useTimeout || (timeout > 0);
            }
            // One more frame passes in every case, failure included, before the outputs are
            // written and an exit is chosen.
            yield return null;

            // p is null only when the cast was rejected before the parameter object was built; a
            // false return from BoltTriggerAbility still supplies p, so whatever outputs the
            // ability set are copied.
            if (null != p)
            {
                flow.SetValue(Output1, p.Output1);
                flow.SetValue(Output2, p.Output2);
                flow.SetValue(Output3, p.Output3);
                flow.SetValue(Output4, p.Output4);
            }
            if (success_finally)
            {
                yield return Exit;
            }
            else
            {
                yield return ExitIfFail;
            }
        }

        /// <summary>
        /// Synchronous path: triggers and branches on the success flag without waiting or writing
        /// the outputs.
        /// </summary>
        protected override ControlOutput _DoAction(Flow flow)
        {
            var ret = InternalDoAction(flow, null);
            if (!ret.Success)
            {
                return ExitIfFail;
            }
            else
            {
                return Exit;
            }
        }

        protected override IEnumerator CoDoAction(Flow flow)
        {
            yield break;
        }

        /// <summary>
        /// Triggers and discards the result, so there is no branch on failure.
        /// </summary>
        protected override void DoAction(Flow flow)
        {
            InternalDoAction(flow, null);
        }

        /// <summary>
        /// Two-way carrier: the node fills the input fields before the call, and the ability writes
        /// Output1 to Output4 and ErrorMsg, which the node then reads.
        /// </summary>
        public class BoltTroopTriggerAbilityParams
        {
            public Flow flow;
            public Troop troop;// input
            /// <summary>
            /// Holds the forced Level when it is positive, otherwise the troop's learnt level.
            /// </summary>
            public int abilityLevelStartFrom1;// input
            public float timeout;// input
            public System.Action<bool> onFinished;// input

            public object[] Params;// input

            public object Output1;
            public object Output2;
            public object Output3;
            public object Output4;

            public string ErrorMsg;
        }

        /// <summary>
        /// Returns (null, null, false) for a null troop or one with no living units, an unlearnt
        /// ability, or an ability without IBoltTriggerAbility; otherwise the flag is the trigger
        /// call's own result.
        /// </summary>
        protected (IBoltTriggerAbility IBoltTriggerAbility, BoltTroopTriggerAbilityParams BoltTriggerAbilityParams, bool Success) InternalDoAction(Flow flow , System.Action<bool> onFinished)
        {
            var troop = BoltUtil.GetTroop(flow, Troop);
            if (null == troop || (!troop.IsTroopAlive))
            {
                Debug.LogErrorFormat("Bolt 动作[(技能) 部队释放技能] : Troop variable is null or all of troop units are dead");
                return (null, null, false);
            }

            var level = flow.GetValue<int>(Level);
            var timeout = flow.GetValue<float>(Timeout);

            var abilityID = flow.GetValue<string>(AbilityID);
            var abilityPrefab = flow.GetValue<GameObject>(AbilityPrefab);
            if (null != abilityPrefab)
            {
                var i = abilityPrefab.GetComponent<TroopAbilityBase>();
                if (null != i)
                {
                    abilityID = i.TheAbilityID;
                }
            }

            ITroopAbility ability = troop.GetAbility(abilityID);
            var abilityName = string.Empty;
            // The title is fetched only for log messages and stays empty when there is no
            // AbilityMgr.current or it knows no ability with this ID.
            if (null != AbilityMgr.current)
            {
                var a = AbilityMgr.current.AbilityByID(abilityID);
                if (null != a)
                    abilityName = a.DataTitle;
            }
            if (null == ability)
            {
                Debug.LogErrorFormat(
                    "Bolt 动作[(技能) 部队释放技能] : Troop fails to trigger ability ID:{0} ({1}) because this troop has not learnt this ability " ,
                    abilityID , 
                    abilityName);
                return (null, null, false);
            }

            // Example: Level 0 with a learnt level of 3 uses 3; Level 5 uses 5 regardless of the
            // learnt level.
            if (level <= 0)
            {
                level = ability.AbilityLevel;
            }

            // 触发技能
            if (ability is IBoltTriggerAbility bTarget)
            {
                var param = new BoltTroopTriggerAbilityParams()
                {
                    flow = flow,
                    troop = troop,
                    abilityLevelStartFrom1 = level,
                    timeout = timeout,
                    onFinished = null,
                    Params = new object[]
                    {
                        BoltUtil.GetValue<object>(flow, Param1),
                        BoltUtil.GetValue<object>(flow, Param2),
                        BoltUtil.GetValue<object>(flow, Param3),
                        BoltUtil.GetValue<object>(flow, Param4)
                    }
                };
                var result = bTarget.BoltTriggerAbility(param);
                if (!result)
                {
                    Debug.LogErrorFormat(
                    "Bolt 动作[(技能) 部队释放技能] : Troop fails to trigger ability ID:{0} ({1}) because : {2} ",
                    abilityID ,
                    abilityName,
                    param.ErrorMsg);
                }
                // The ability and parameters come back even when the call failed, so _CoDoAction
                // can still copy outputs; it waits only when the flag is true.
                return (bTarget, param, result);
            }
            else
            {
                Debug.LogErrorFormat(
                    "Troop fails to trigger ability ID:{0} because this ability has not implemented IBoltTriggerAbility interface ",
                    abilityID);
                return (null, null, false);
            }
        }

    }
}
