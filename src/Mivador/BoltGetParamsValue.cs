/*
 * Visual Scripting units that read named parameters from map-editing components: an AI unit, a
 * logic unit or a custom trigger. A fourth unit reads the target troop from a troop-action
 * trigger. Each unit resolves its component from a flow input when its output port is read. The
 * parameter readers return null for an empty name or an unresolved component. DoAction is empty in
 * every unit here.
 */
using UnityEngine;

using Unity.VisualScripting;
using Mivador.Unit;

namespace Mivador
{
	#region AI

    /// <summary>
    /// Reads one named parameter from a MapEditAIUnit. The value comes back as an untyped object.
    /// </summary>
    [UnitCategory("AI/Params")]
    [UnitTitle("Get Param")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    
    
    public class BoltGetParamFromAIUnit : BoltCustomSimpleUnit
    {

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("单位脚本 (MapEditAIUnit)")]
        public ValueInput AIUnit { get; private set; }

        [DoNotSerialize]
        [PortLabel("参数名")]
        public ValueInput ParamName { get; private set; }

        [DoNotSerialize]
        [PortLabel("参数值")]
        public ValueOutput ParamValue { get; private set; }


        protected override void CustomDefinition()
        {
            AIUnit = base.ValueInput<MapEditAIUnit>("AIUnit", null);
            ParamName = base.ValueInput<string>("ParamName", "");
            ParamValue = base.ValueOutput<object>("ParamValue", (flow) => this.GetParam(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        protected object GetParam(Flow flow)
        {
            object M_return = null;
            MapEditAIUnit M_ai = BoltUtil.GetComponent<MapEditAIUnit>(flow, AIUnit);
            string strkey = flow.GetValue<string>(ParamName);
            // An empty or null name returns null before the lookup runs, whatever the component.
            if (string.IsNullOrEmpty(strkey))
            {
                return null;
            }
            // With no component, the initial null is returned.
            if (M_ai != null)
            {
                M_return = M_ai.GetParamValue(strkey);
            }
            return M_return;
        }
    }

    #endregion

    #region LogicUnit

    /// <summary>
    /// Same pattern as the AI reader, but it resolves a MapEditLogicUnit and calls its
    /// GetParamValue.
    /// </summary>
    [UnitCategory("逻辑组件/Params")]
    [UnitTitle("Get Param")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    
    
    public class BoltGetParamFromLogicUnit : BoltCustomSimpleUnit
    {

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("单位脚本 (MapEditLogicUnit)")]
        public ValueInput LogicUnit { get; private set; }

        [DoNotSerialize]
        [PortLabel("参数名")]
        public ValueInput ParamName { get; private set; }

        [DoNotSerialize]
        [PortLabel("参数值")]
        public ValueOutput ParamValue { get; private set; }


        protected override void CustomDefinition()
        {
            LogicUnit = base.ValueInput<MapEditLogicUnit>("LogicUnit", null);
            ParamName = base.ValueInput<string>("ParamName", "");
            ParamValue = base.ValueOutput<object>("ParamValue", (flow) => this.GetParam(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        /// <summary>
        /// Name check first, then component check. Either failing gives null.
        /// </summary>
        protected object GetParam(Flow flow)
        {
            object M_return = null;
            MapEditLogicUnit M_logicUnit = BoltUtil.GetComponent<MapEditLogicUnit>(flow, LogicUnit);
            string strkey = flow.GetValue<string>(ParamName);
            if (string.IsNullOrEmpty(strkey))
            {
                return null;
            }
            if (M_logicUnit != null)
            {
                M_return = M_logicUnit.GetParamValue(strkey);
            }
            return M_return;
        }
    }
	#endregion

	#region Trigger

    /// <summary>
    /// Parameter reader for custom triggers.
    /// </summary>
    [UnitCategory("逻辑组件/Params")]
    [UnitTitle("Get Param From Trigger")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    
    
    public class BoltGetParamFromTrigger : BoltCustomSimpleUnit
    {

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("触发脚本 (MapEditLogicTrigger)")]
        public ValueInput LogicUnit { get; private set; }

        [DoNotSerialize]
        [PortLabel("参数名")]
        public ValueInput ParamName { get; private set; }

        [DoNotSerialize]
        [PortLabel("参数值")]
        public ValueOutput ParamValue { get; private set; }


        protected override void CustomDefinition()
        {
            // The port is named LogicUnit, but it carries a MapEditLogicTrigger_Custom.
            LogicUnit = base.ValueInput<MapEditLogicTrigger_Custom>("LogicUnit", null);
            ParamName = base.ValueInput<string>("ParamName", "");
            ParamValue = base.ValueOutput<object>("ParamValue", (flow) => this.GetParam(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        protected object GetParam(Flow flow)
        {
            object M_return = null;
            MapEditLogicTrigger_Custom M_trigger = BoltUtil.GetComponent<MapEditLogicTrigger_Custom>(flow, LogicUnit);
            string strkey = flow.GetValue<string>(ParamName);
            if (string.IsNullOrEmpty(strkey))
            {
                return null;
            }
            if (M_trigger != null)
            {
                M_return = M_trigger.GetParamValue(strkey);
            }
            return M_return;
        }
    }

    #endregion

    #region TroopAction

    /// <summary>
    /// Exposes the troop stored on a BoltFunctionTrigger_TroopAction component.
    /// </summary>
    [UnitCategory("逻辑组件/Params")]
    [UnitTitle("Get Param From TroopAction")]
    [TypeIcon(typeof(Unity.VisualScripting.IUnit))]
    public class BoltGetTroopFromTroopAction : BoltCustomSimpleUnit
    {

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("触发脚本（BoltFunctionTrigger_TroopAction）")]
        public ValueInput TroopAction { get; private set; }

        [DoNotSerialize]
        [PortLabel("目标部队(Troop)")]
        public ValueOutput TargetTroop { get; private set; }


        protected override void CustomDefinition()
        {
            // Declared without a default value, unlike the component inputs of the other units
            // here.
            TroopAction = base.ValueInput<BoltFunctionTrigger_TroopAction>("TroopAction");
            TargetTroop = base.ValueOutput<Troop>("TargetTroop", (flow) => this.GetTroop(flow));
        }

        protected override void DoAction(Flow flow)
        {
        }

        /// <summary>
        /// Returns null when the trigger component cannot be resolved. Otherwise it returns the
        /// component's TargetTroop, which may itself be null.
        /// </summary>
        protected Troop GetTroop(Flow flow)
        {
            Troop M_return = null;
            BoltFunctionTrigger_TroopAction M_troopAction = BoltUtil.GetComponent<BoltFunctionTrigger_TroopAction>(flow, TroopAction);
            if (M_troopAction != null)
            {
                M_return = M_troopAction.TargetTroop;
            }
            return M_return;
        }
    }

	#endregion
}
