// Required to build AOT platforms properly
using System;
using Unity.VisualScripting;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Keeps UnityEngine.Object's implicit bool conversion and its == and != operators usable
        /// through Visual Scripting's StaticFunctionInvoker in ahead-of-time builds. Each
        /// [Preserve] method first writes the operator out directly, so the operator itself is
        /// referenced. It then constructs a StaticFunctionInvoker closed over that operator's exact
        /// operand and return types and calls two of its Invoke overloads, so those closed generic
        /// types and methods are present in the build. The methods share no state and need no call
        /// order; each works only on local nulls. Each method name joins a type name with an
        /// operator, but every body uses UnityEngine.Object alone.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelAbility_op_Inequality()
        {
            // Both operands are null because only their static type, UnityEngine.Object, matters
            // here; Unity's overloaded != treats two nulls as equal, so result is false.
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            // Null is passed to the constructor instead of a method. The type arguments copy the
            // operator's shape: two UnityEngine.Object operands and a bool return. Changing any of
            // them would close the invoker over a different type than the one these stubs exist to
            // keep.
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // A null target suits a static operator; this overload takes the two operands as
            // separate arguments after the target.
            invocationInstance.Invoke(null, left, right);
            // The call with only a target reaches a different Invoke overload, so both overloads
            // are referenced for this closed invoker type.
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// The implicit stubs close the invoker over &lt;Object, bool&gt;, one operand and the bool
        /// result, instead of the three-type form used by the comparison stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelAbilityUnit_op_Implicit()
        {
            UnityEngine.Object target = null;
            // Casting a null UnityEngine.Object to bool yields false under Unity's conversion;
            // writing the cast out references the implicit operator directly.
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // One argument after the null target matches the conversion's single operand.
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// This matches the inequality stubs with == in place of !=. Both operators share one
        /// signature, so the same &lt;Object, Object, bool&gt; invoker type appears again.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelAbilityUnit_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            // Two nulls compare equal under Unity's operator, so result is true, the reverse of
            // what the inequality stubs compute.
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// The body is the same as the first method in the file; only the name differs, so renaming
        /// or reordering these stubs changes nothing they reference.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelAbilityUnit_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// [Preserve] keeps this method, and with it the operator and invoker references in its
        /// body, from being removed by Unity's code stripping; any new stub needs the same
        /// attribute.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelBase_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// The operands are typed UnityEngine.Object, not PanelBase, so the operator reached is the
        /// one UnityEngine.Object declares.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelBase_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// This completes PanelBase's set of three: implicit bool, equality and inequality. Every
        /// type from PanelAbilityUnit to the end of the file gets the same trio.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelBase_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// PanelNavigation's stubs repeat the PanelBase pattern exactly; the local shapes, a single
        /// target or a left and right pair, never vary between types.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelNavigation_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality for PanelNavigation, built from the same two null locals and the same
        /// &lt;Object, Object, bool&gt; invoker as every equality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelNavigation_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality for PanelNavigation; result is false for the two nulls, as in each inequality
        /// stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelNavigation_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// PanelSwitcher's implicit stub. Keep its invoker at two type arguments, since a third
        /// would describe a two-operand function that the conversion does not have.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelSwitcher_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality for PanelSwitcher. Unity's == handles null operands itself, so evaluating it on
        /// two nulls raises nothing.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelSwitcher_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality for PanelSwitcher, following the same two Invoke calls as the equality stub
        /// just above.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_PanelSwitcher_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UnitSelector's implicit stub; the cast on the null target evaluates to false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_UnitSelector_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The argument passed here is the same null local that the cast above used.
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UnitSelector, using the standard three-type invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_UnitSelector_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UnitSelector. After it come the stubs for UnitSelector_SelectPanel,
        /// whose name is used as it stands.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_UnitSelector_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UnitSelector_SelectPanel gets its own three stubs, although each body is identical to
        /// UnitSelector's, because the bodies reference only UnityEngine.Object members.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_UnitSelector_SelectPanel_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UnitSelector_SelectPanel. Result is true for the two null operands.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_UnitSelector_SelectPanel_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UnitSelector_SelectPanel; both Invoke calls follow the direct !=, so
        /// the operator and the invoker are referenced in one method.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_UnitSelector_SelectPanel_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// WaypointSelector's implicit stub, the last in the run of names that carry the
        /// UI_MapEditAIManagement segment.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_WaypointSelector_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for WaypointSelector; result is true for the two null operands.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_WaypointSelector_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for WaypointSelector, closing the group before EscapePanelToggle breaks
        /// the naming pattern.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAIManagement_WaypointSelector_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// EscapePanelToggle sits directly under Mivador_UI rather than under the UI_ prefix. Its
        /// three stubs are otherwise the same as the rest.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_EscapePanelToggle_op_Implicit()
        {
            // A null target cast to bool gives false here too, and the invoker keeps the two-type
            // form that matches the conversion.
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_EscapePanelToggle_op_Equality()
        {
            // Two null operands for EscapePanelToggle's equality check, which evaluates to true.
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_EscapePanelToggle_op_Inequality()
        {
            // EscapePanelToggle's inequality operands; the comparison gives false.
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// From here the names return to the Mivador_UI_UI_ prefix and cover the LogicBuilderPanel
        /// names, each with the same three stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewParam_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_LogicBuilderPanelNewParam, with the common two-operand invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewParam_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_LogicBuilderPanelNewParam; result is false because both sides are
        /// null.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewParam_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_LogicBuilderPanelNewProcess's implicit stub, using the single-operand invoker form.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewProcess_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_LogicBuilderPanelNewProcess; the result is true for two nulls.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewProcess_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_LogicBuilderPanelNewProcess, paired with the equality stub above
        /// it.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewProcess_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_LogicBuilderPanelNewUnit's implicit stub; the cast and both Invoke calls match every
        /// other implicit stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewUnit_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_LogicBuilderPanelNewUnit.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewUnit_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_LogicBuilderPanelNewUnit; false for the two null operands.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelNewUnit_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_LogicBuilderPanelTriggerConfig's implicit stub, the last of the LogicBuilderPanel
        /// names.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelTriggerConfig_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            // The target-only overload is called after the one-argument call, as in every stub;
            // the two calls are independent, so their order carries no meaning.
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_LogicBuilderPanelTriggerConfig.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelTriggerConfig_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_LogicBuilderPanelTriggerConfig.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_LogicBuilderPanelTriggerConfig_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_MapEditLogicBuilderController has the same three stubs. No body in the file depends
        /// on another, so stubs can be added or removed one at a time.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicBuilderController_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_MapEditLogicBuilderController; true for its two nulls.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicBuilderController_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_MapEditLogicBuilderController; false for its two nulls.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicBuilderController_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_MapEditLogicUnitItem's implicit stub, with the usual single null target.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicUnitItem_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_MapEditLogicUnitItem.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicUnitItem_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_MapEditLogicUnitItem.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicUnitItem_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_MapEditLogicUnitParamItem's implicit stub, following the same shape as the item stubs
        /// just above.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicUnitParamItem_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_MapEditLogicUnitParamItem.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicUnitParamItem_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_MapEditLogicUnitParamItem.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditLogicUnitParamItem_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_MapEditParamItem's implicit stub; the cast of its null target yields false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamItem_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_MapEditParamItem.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamItem_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_MapEditParamItem.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamItem_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_MapEditParamItemBase's stubs match the rest. Whatever the relation of other names
        /// here to it, the bodies reference only UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamItemBase_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_MapEditParamItemBase, with the shared three-type invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamItemBase_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_MapEditParamItemBase.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamItemBase_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// UI_MapEditParamWaypointItem's implicit stub begins the last group in the file.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamWaypointItem_op_Implicit()
        {
            UnityEngine.Object target = null;
            var result = (bool)target;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, target);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_MapEditParamWaypointItem; true for the two null operands.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamWaypointItem_op_Equality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left == right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }

        /// <summary>
        /// This is the final stub. Like every inequality stub, it yields false for its two nulls
        /// and references both Invoke overloads of the three-type invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditParamWaypointItem_op_Inequality()
        {
            UnityEngine.Object left = null;
            UnityEngine.Object right = null;
            var result = left != right;
            var invocationInstance = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invocationInstance.Invoke(null, left, right);
            invocationInstance.Invoke(null);
        }
    }
}
