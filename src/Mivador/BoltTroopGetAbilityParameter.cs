/*
 * Exposes a visual-scripting node that finds an ability a troop has learnt and reads one named
 * parameter from it. GetTroopAbility resolves the troop and the ability ID. A connected prefab's
 * TroopAbilityBase ID replaces the typed ID. GetAbilityParameter and GetAbilityLearnt both build
 * on it. Each output port recomputes its value when read, and DoAction also writes the parameter
 * into Output1 when control passes through the node.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using Unity.VisualScripting;
using UnityEngine.AI;

namespace Mivador
{
    /// <summary>
    /// 部队获取已学习的技能参数
    /// </summary>
    [UnitCategory("部队")]
    [UnitTitle("(技能) 部队获取已学习的技能参数")]
    [UnitSubtitle(" 部队获取已学习的技能参数")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltTroopGetAbilityParameter : BoltCustomUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueInput Troop { get; private set; }
        
        [DoNotSerialize]
        [PortLabel("技能 ID")]
        public ValueInput AbilityID { get; private set; }

        [DoNotSerialize]
        [PortLabel("技能预制体(优先级高于ID)")]
        public ValueInput AbilityPrefab { get; private set; }
        
        [DoNotSerialize]
        [PortLabel("强制指定技能等级(int, <= 0 使用已学习的技能等级)")]
        public ValueInput Level { get; private set; }

        [DoNotSerialize]
        [PortLabel("需要获取的变量名称")]
        public ValueInput ParameterName { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOut { get; private set; }

        [DoNotSerialize]
        [PortLabel("是否学习技能 (bool)")]
        public ValueOutput AbilityLearnt { get; private set; }


        [DoNotSerialize]
        [PortLabel("输出参数1 (object)")]
        public ValueOutput Output1 { get; private set; }
        
        protected override void CustomDefinition()
        {
            Troop = ValueInput<Troop>("Troop");
            AbilityID = ValueInput("AbilityID", string.Empty);
            AbilityPrefab = ValueInput("AbilityPrefab", (GameObject) null);
            Level = ValueInput("Level", 0);
            ParameterName = ValueInput("ParameterName", "");
            
            TroopOut = ValueOutput("TroopOut", flow => BoltUtil.GetTroop(flow, Troop));
            // Output1 and AbilityLearnt each call GetTroopAbility again, so reading both ports
            // resolves the troop twice and can log the dead-troop error twice.
            Output1 = ValueOutput("Output1", flow => GetAbilityParameter(flow));
            AbilityLearnt = ValueOutput("AbilityLearnt", flow => GetAbilityLearnt(flow));
        }
        
        protected override IEnumerator CoDoAction(Flow flow)
        {
            DoAction(flow);
            yield break;
        }

        /// <summary>
        /// Returns null when the troop or ability is missing, when the name is null or empty, or
        /// when the ability does not implement IBoltTriggerAbilityParameterInfo; only otherwise is
        /// the lookup passed to GetParameter.
        /// </summary>
        private object GetAbilityParameter(Flow flow)
        {
            var ability= GetTroopAbility(flow);
            if (ability != null)
            {
                var parameterName = BoltUtil.GetValue<string>(flow, ParameterName);
                // The Level value is passed to GetParameter as read, including zero or negative
                // values; this method does not swap in the learnt level itself.
                var level = flow.GetValue<int>(Level);
                if (!string.IsNullOrEmpty(parameterName))
                {
                    if (ability is IBoltTriggerAbilityParameterInfo parameterInfo)
                    {
                        return parameterInfo.GetParameter(parameterName, level);
                    }
                }
            }
            return null;
        }
        
        private bool GetAbilityLearnt(Flow flow)
        {
            return GetTroopAbility(flow) != null;
        }

        /// <summary>
        /// A null or dead troop logs an error and yields null. If a prefab is connected and
        /// GetComponent finds a TroopAbilityBase on it, that component's TheAbilityID replaces the
        /// typed ID. A prefab without the component leaves the typed ID in place.
        /// </summary>
        protected ITroopAbility GetTroopAbility(Flow flow)
        {
            var troopUnit = BoltUtil.GetTroop(flow, Troop);
            if (null == troopUnit || !troopUnit.IsTroopAlive)
            {
                Debug.LogErrorFormat("Bolt 动作[(技能) 部队获取技能参数] : Troop variable is null or all of troop units are dead");
                return null;
            }

            var id = flow.GetValue<string>(AbilityID);
            var prefab = flow.GetValue<GameObject>(AbilityPrefab);
            if (null != prefab)
            {
                var ability = prefab.GetComponent<TroopAbilityBase>();
                if (null != ability)
                {
                    id = ability.TheAbilityID;
                }
            }

            return troopUnit.GetAbility(id);
        }

        protected override void DoAction(Flow flow)
        {
            flow.SetValue(Output1, GetAbilityParameter(flow));
        }
    }
}
