/*
 * Holds parameterless static stubs, each marked with Unity's Preserve attribute. Each stub
 * evaluates one UnityEngine.Object operator (the implicit bool conversion, == or !=) on default
 * null values, then builds a StaticFunctionInvoker whose generic arguments match that operator's
 * signature. Whatever prefix a method name carries, every body works only on UnityEngine.Object,
 * so the stubs differ in name but share three body shapes. No method reads shared state, returns a
 * value or calls another stub, and nothing in the class requires an order of calls. Preserve keeps
 * Unity's managed code stripping from removing the methods, so the operator references and the
 * closed invoker types they name stay in ahead-of-time player builds.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Unity.VisualScripting.Generated.Aot
{
    [UnityEngine.Scripting.Preserve]
    public partial class AotStubs
    {
        
        /// <summary>
        /// Pairs the UnityEngine.Object equality operator with an invoker closed over two Object
        /// arguments and a bool result. The PossessCommand prefix has only this stub and the
        /// inequality stub below, with no implicit-conversion stub like the later prefixes have.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessCommand_op_Equality()
        {
            // Both locals are null, because the default of a reference type is null, so no Object
            // instance is created, loaded or found in a scene.
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            // UnityEngine.Object overloads ==, so this calls Unity's operator rather than a plain
            // reference comparison; with two nulls, ret is true.
            var ret = (bool)(arg0 == arg1);
            // The type arguments follow the operator's shape: the first two are the operand types
            // and the last, bool, is the result type.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The leading argument is null, and the two null operands follow it, matching the
            // invoker's two parameter types in order.
            invoker.Invoke(null, arg0, arg1);
            // Calls Invoke again with only the leading null argument, so both call forms appear
            // for this closed invoker type.
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Same shape as the equality stub above, but it evaluates Unity's != operator, the
        /// negation of its ==; with both operands null, ret is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessCommand_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Two nulls compare equal under Unity's operator, so this expression yields false.
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Exercises UnityEngine.Object's implicit conversion to bool, which is true only for an
        /// object that exists and has not been destroyed. The null default converts to false, so
        /// ret is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessControl_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            // The cast goes through Unity's user-defined conversion operator, not a bare reference
            // null check.
            var ret = (bool)arg0;
            // Only one argument type precedes bool here, unlike the two-operand invokers in the
            // equality and inequality stubs.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Supplies the leading null and then the single null Object operand.
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Same body as the PossessCommand equality stub, under the PossessControl prefix: Unity's
        /// == on two null Objects, giving true, then a two-argument invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessControl_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            // Unity's == also treats a destroyed Object as equal to null, though here both sides
            // are plain null references.
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the PossessControl prefix. Its != on two nulls gives false, the
        /// opposite of the equality stub just above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessControl_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the PossessDialog prefix: the null Object converts to false through
        /// Unity's implicit bool operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessDialog_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the PossessDialog prefix. Both operands are null Objects, so ret is
        /// true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessDialog_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the PossessDialog prefix. Its invoker type is the same closed type
        /// as in the equality stub; only the operator in the expression differs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_BattleUI_PossessDialog_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the UICountIndicatorItem prefix. Despite the prefix, the operand is
        /// typed as UnityEngine.Object, not as any derived type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UICountIndicatorItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the UICountIndicatorItem prefix, with the same null operands and
        /// invoker shape as every other equality stub here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UICountIndicatorItem_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the UICountIndicatorItem prefix; ret is false for the two nulls.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UICountIndicatorItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the UI_FollowCursor prefix; casting the null Object to bool yields
        /// false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_FollowCursor_op_Implicit()
        {
            // No instance of a prefixed component exists here; the local is a null
            // UnityEngine.Object.
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the UI_FollowCursor prefix, built on Unity's overloaded == rather than
        /// object reference equality.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_FollowCursor_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the UI_FollowCursor prefix. Because != negates Unity's ==, two nulls
        /// give false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_FollowCursor_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the UI_LayoutSizeFitter prefix; its invoker has one Object parameter
        /// type and a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_LayoutSizeFitter_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the UI_LayoutSizeFitter prefix; true for the two null operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_LayoutSizeFitter_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the UI_LayoutSizeFitter prefix; false for the two null operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_LayoutSizeFitter_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the UI_PageScroll prefix, with the same three steps as the others:
        /// cast, build the invoker, then call Invoke twice.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_PageScroll_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the UI_PageScroll prefix. Each Invoke call passes null as its first
        /// argument, as in all stubs here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_PageScroll_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the UI_PageScroll prefix; ret ends up false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_PageScroll_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the UI_Panel_ConfirmCancel prefix. Using the default value means no
        /// Object is constructed, so the body needs no scene or asset to run.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_Panel_ConfirmCancel_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the UI_Panel_ConfirmCancel prefix; null == null is true under Unity's
        /// operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_Panel_ConfirmCancel_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the UI_Panel_ConfirmCancel prefix; null != null is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_Panel_ConfirmCancel_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the DisplayUICenterTips prefix. The invoker's single parameter type
        /// is the operand type of the bool conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DisplayUICenterTips_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the DisplayUICenterTips prefix; the two null Objects make ret true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DisplayUICenterTips_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the DisplayUICenterTips prefix; the two null Objects make ret false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DisplayUICenterTips_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the PostProcessingPureColor prefix; a null Object converts to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PostProcessingPureColor_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the PostProcessingPureColor prefix, comparing two null Objects with
        /// Unity's ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PostProcessingPureColor_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the PostProcessingPureColor prefix, using the same two-argument
        /// invoker type as its equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PostProcessingPureColor_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the UICenterTips prefix. Apart from the name, its body matches the
        /// DisplayUICenterTips conversion stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UICenterTips_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the UICenterTips prefix; ret is true for the null pair.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UICenterTips_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the UICenterTips prefix; ret is false for the null pair.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UICenterTips_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the DelMeRepoConfig prefix; (bool) on the null default gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMeRepoConfig_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the DelMeRepoConfig prefix. Like every equality stub, it names the
        /// invoker type with two Object arguments and a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMeRepoConfig_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the DelMeRepoConfig prefix, with the same closed invoker type as the
        /// equality stub above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMeRepoConfig_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the DelMe_RaycastTester prefix; the single null Object operand
        /// converts to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_RaycastTester_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the DelMe_RaycastTester prefix; null equals null here, so ret is true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_RaycastTester_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the DelMe_RaycastTester prefix; ret is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_RaycastTester_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the CustomBtnPngExporter prefix; the first Invoke passes the leading
        /// null plus one operand.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomBtnPngExporter_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the CustomBtnPngExporter prefix; the first Invoke passes the leading
        /// null plus two operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomBtnPngExporter_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the CustomBtnPngExporter prefix; the != result for two nulls is
        /// false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CustomBtnPngExporter_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the DelMe_SpritePngExporter prefix, evaluating Unity's implicit bool
        /// operator on null.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_SpritePngExporter_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the DelMe_SpritePngExporter prefix, evaluating Unity's == on two
        /// nulls, which gives true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_SpritePngExporter_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the DelMe_SpritePngExporter prefix, evaluating Unity's != on two
        /// nulls, which gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_SpritePngExporter_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the DelMe_TipsReposition prefix; the invoker's type arguments are
        /// Object then bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_TipsReposition_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the DelMe_TipsReposition prefix; the invoker's type arguments are
        /// Object, Object, then bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_TipsReposition_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the DelMe_TipsReposition prefix; its result type is bool, as with
        /// the equality operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DelMe_TipsReposition_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the GizmoSphere prefix; the null operand makes ret false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GizmoSphere_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the GizmoSphere prefix; matching null operands make ret true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GizmoSphere_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the GizmoSphere prefix; matching null operands make ret false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GizmoSphere_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the customButtonWordFilterTester prefix. The lower-case prefix is
        /// kept as it stands in the method name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void customButtonWordFilterTester_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the customButtonWordFilterTester prefix; both operands are the null
        /// default.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void customButtonWordFilterTester_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the customButtonWordFilterTester prefix; ret is false for the two
        /// null defaults.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void customButtonWordFilterTester_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the WordFilterTester prefix; its body is identical to every other
        /// conversion stub in the class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void WordFilterTester_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the WordFilterTester prefix; ret is true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void WordFilterTester_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the WordFilterTester prefix; ret is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void WordFilterTester_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Conversion stub for the IntroLoadNextScene prefix, the last group in the class; the null
        /// Object converts to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void IntroLoadNextScene_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            var ret = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Equality stub for the IntroLoadNextScene prefix, using the same operands, operator and
        /// invoker as the other equality stubs, so ret is true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void IntroLoadNextScene_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
        
        
        /// <summary>
        /// Inequality stub for the IntroLoadNextScene prefix. With both operands null, Unity's !=
        /// yields false, the opposite of the equality stub above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void IntroLoadNextScene_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object); UnityEngine.Object arg1 = default(UnityEngine.Object);
            var ret = (bool)(arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
    }

}
