/*
 * Static stubs that reference UnityEngine.Object's bool conversion, == and != operators, and build
 * Unity Visual Scripting StaticFunctionInvoker objects with the matching signatures, so those
 * operators and closed generic invoker types show up in compiled code. Each stub carries Unity's
 * Preserve attribute, which keeps it and everything it references from being removed by managed
 * code stripping. No stub returns a value, reads shared state or calls another stub, so the stubs
 * depend on no call order. The method names carry UI type names, but every body works only on
 * UnityEngine.Object, so stubs with the same operator suffix have identical bodies.
 */
using System;
using System.Runtime.CompilerServices;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Scripting;
using Cinemachine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using Photon.Realtime;
using Photon.Pun;
using Steamworks;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve keeps this stub through managed code stripping. Without it, the linker could
        /// drop the method, and with it the operator and invoker references below, because it
        /// removes methods it finds no reference to.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_MainMenu_Option_op_Inequality()
        {
            // Default for a reference type is null, so both operands here are null. They only need
            // the static type UnityEngine.Object so that overload resolution picks that class's
            // operator rather than plain reference comparison.
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Binds to UnityEngine.Object's != overload because both operands are statically typed
            // as UnityEngine.Object; for null and null it gives false. out0 is never read: the
            // expression exists only to reference the operator.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            // Naming the closed type StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object,
            // bool> lets an ahead-of-time compiler see it, since such a compiler cannot create
            // generic instantiations at run time. Null is passed as the only constructor argument.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The target is null because a static function has no instance. This call references
            // the Invoke overload that takes the two operands after the target.
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            // References the overload that takes only the target, so that member of the same
            // closed type is compiled too.
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Together with the Equality and Inequality stubs after it, this covers all three
        /// UnityEngine.Object operators for this name; this one covers the conversion to bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_Blur_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // The explicit cast invokes UnityEngine.Object's implicit bool operator, which is true
            // only for a non-null object that has not been destroyed. For this null value it gives
            // false.
            bool out0 = (bool)unityEngineObject0;

            // The conversion has a single operand, so the invoker has one parameter type plus the
            // bool result, unlike the two-operand shape used for == and !=.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // One operand after the null target, matching the single parameter type of this
            // invoker.
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Same shape as the Inequality stub at the top of the class, with == in place of !=.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_Blur_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // UnityEngine.Object's == treats a destroyed object as equal to null, unlike plain
            // reference equality. Here null == null gives true.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Same closed type as in the Inequality stubs. Both operators take two
            // UnityEngine.Object values and return bool, so one instantiation fits both.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Completes the operator set for this name. Its body matches the stub at the top of the
        /// class word for word.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_Blur_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // UnityEngine.Object's != is the negation of its ==, so a destroyed object compared !=
            // null gives false. Here null != null gives false.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The LowRes name is the only difference from the Blur conversion stub. The body still
        /// converts a plain UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_LowRes_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // Null converts to false. A live object converts to true, and the same object after
            // Destroy converts to false.
            bool out0 = (bool)unityEngineObject0;

            // Generic arguments are listed parameters first and result last: one
            // UnityEngine.Object operand, then bool.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Its operands are statically UnityEngine.Object, so a derived type in the
        /// name plays no part in which operator is bound.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_LowRes_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Both sides are null, so the result is true. Two distinct live objects would compare
            // unequal, since Unity compares the objects themselves rather than their contents.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // If the operand types were changed to a derived UnityEngine type, the inherited
            // operator would still bind, but this would become a different closed invoker type.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality counterpart to the stub above, with the same two null operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_LowRes_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Same expression as the Blur and LowRes inequality stubs; the discarded result here
            // is false.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the VSync name. It creates no engine object, so it needs no scene
        /// and no loaded asset.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_VSync_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for this null value. The cast names the same operator used when an object
            // appears directly in an if condition.
            bool out0 = (bool)unityEngineObject0;

            // The closed type StaticFunctionInvoker<UnityEngine.Object, bool> repeats here;
            // repeating a closed generic type adds no new instantiation.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for VSync. Its body is identical to the other Equality stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_VSync_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Gives true for the two null operands.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // The constructor takes null, so this invoker names a type rather than a callable
            // function.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for VSync.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_VSync_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Gives false, the negation of the matching == result of true.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for SlideShow; nothing in the body depends on that name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_SlideShow_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // The bool cast would give true only if a live object were assigned above; with
            // default it gives false.
            bool out0 = (bool)unityEngineObject0;

            // One-parameter invoker shape, paired with the one-operand cast above.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Passes the operand after a null target, as a static call needs no instance.
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for SlideShow.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_SlideShow_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true, because both operands are the same null reference.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two operand types followed by the bool result, matching the signature of ==.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for SlideShow.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_SlideShow_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false, the negation of the == result for the same null operands.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for ConfirmUI, the same body as every other Implicit stub here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ConfirmUI_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // Null converts to false. The operator also reports false for an object whose
            // underlying engine object has been destroyed.
            bool out0 = (bool)unityEngineObject0;

            // Builds the invoker with null, so no function is attached to it.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for ConfirmUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ConfirmUI_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Null == null gives true under UnityEngine.Object's overload.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // The two-operand invoker type again; closed type identity depends only on the generic
            // arguments.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for ConfirmUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ConfirmUI_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Null != null gives false.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for ArtilleryCommand_MobileUI. Only the method name ties it to that
        /// type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ArtilleryCommand_MobileUI_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // Evaluates to false; the value is discarded after the operator is referenced.
            bool out0 = (bool)unityEngineObject0;

            // Same single-parameter closed type as the other conversion stubs.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for ArtilleryCommand_MobileUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ArtilleryCommand_MobileUI_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls; a live object compared with null would give false.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Both operand slots are UnityEngine.Object, so derived objects could be passed as
            // arguments without a different closed type.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for ArtilleryCommand_MobileUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ArtilleryCommand_MobileUI_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false here. A live object compared != null would give true.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for UI_BattleUI_AdvCmd_Toggle.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_BattleUI_AdvCmd_Toggle_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for the null default.
            bool out0 = (bool)unityEngineObject0;

            // The invoker references the conversion's signature of one object in and bool out.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_BattleUI_AdvCmd_Toggle.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_BattleUI_AdvCmd_Toggle_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for the two null operands.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two UnityEngine.Object parameters and a bool result.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_BattleUI_AdvCmd_Toggle.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_BattleUI_AdvCmd_Toggle_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for the two null operands.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for ChangelogUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ChangelogUI_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // Null gives false; the result is unused.
            bool out0 = (bool)unityEngineObject0;

            // Single-operand closed invoker type.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for ChangelogUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ChangelogUI_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true when both are null.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Same closed type as every Equality and Inequality stub in this class.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for ChangelogUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_ChangelogUI_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false when both are null.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for UIShortcut.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UIShortcut_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // A destroyed but non-null reference would also give false here, because the operator
            // checks the underlying engine object and not only the reference.
            bool out0 = (bool)unityEngineObject0;

            // One parameter type plus the bool result.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UIShortcut.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UIShortcut_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Null == null gives true; a destroyed object compared with null would also give true.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two-operand invoker with a null constructor argument.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UIShortcut.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UIShortcut_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls; a destroyed object != null would also give false.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for UI_Dropdown_State.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Dropdown_State_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for the null default.
            bool out0 = (bool)unityEngineObject0;

            // Conversion-shaped invoker type.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_Dropdown_State.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Dropdown_State_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two operand types and a bool result.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_Dropdown_State.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Dropdown_State_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for UI_MessageBox.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_MessageBox_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // Null gives false.
            bool out0 = (bool)unityEngineObject0;

            // Single-operand invoker.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_MessageBox.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_MessageBox_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Both null, so the result is true.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two-operand invoker.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_MessageBox.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_MessageBox_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // Both null, so the result is false.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for UI_Settings. Its body is the same as the UI_Settings_Blur,
        /// UI_Settings_LowRes and UI_Settings_VSync conversion stubs above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for null.
            bool out0 = (bool)unityEngineObject0;

            // Same closed conversion invoker type as earlier.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_Settings.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for null == null.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Same closed two-operand invoker type.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_Settings.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Settings_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for null != null.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for UI_Sort_Toggle.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Sort_Toggle_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for the null default.
            bool out0 = (bool)unityEngineObject0;

            // One parameter type and the bool result.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_Sort_Toggle.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Sort_Toggle_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two-operand invoker, built with null.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_Sort_Toggle.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Sort_Toggle_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for UI_Toggle_State.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Toggle_State_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for null.
            bool out0 = (bool)unityEngineObject0;

            // Conversion-shaped invoker.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI_Toggle_State.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Toggle_State_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Operand types first, bool last.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI_Toggle_State.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_UI_Toggle_State_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Banner.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_Banner_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for the null default.
            bool out0 = (bool)unityEngineObject0;

            // Single-operand invoker type.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Banner.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_Banner_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two-operand invoker type.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Banner.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_Banner_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for CountDownTimerUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_CountDownTimerUI_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for null.
            bool out0 = (bool)unityEngineObject0;

            // Conversion invoker type.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CountDownTimerUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_CountDownTimerUI_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two-operand invoker type.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CountDownTimerUI.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_CountDownTimerUI_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for CountDownTimeerInspector; the name is used exactly as written.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_CountDownTimeerInspector_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for null.
            bool out0 = (bool)unityEngineObject0;

            // Conversion invoker type.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CountDownTimeerInspector.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_CountDownTimeerInspector_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two-operand invoker type.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CountDownTimeerInspector.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_CountDownTimeerInspector_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for NotifyPopup.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_NotifyPopup_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for the null default.
            bool out0 = (bool)unityEngineObject0;

            // Single-operand invoker.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for NotifyPopup.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_NotifyPopup_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for two nulls.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Two-operand invoker.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for NotifyPopup.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_NotifyPopup_op_Inequality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // false for two nulls.
            bool out0 = unityEngineObject0 != unityEngineObject1;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for NotifyPopup_AdditionalMsg. For this name the class has only this
        /// stub and the Equality stub after it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_NotifyPopup_AdditionalMsg_op_Implicit()
        {
            UnityEngine.Object unityEngineObject0 = default;
            // false for null; a live component or asset reference would give true.
            bool out0 = (bool)unityEngineObject0;

            // Same closed conversion invoker type as every Implicit stub above.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Operand passed after the null static target.
            invoker0.Invoke(null, unityEngineObject0);
            // Target-only overload of the same closed type.
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for NotifyPopup_AdditionalMsg and the last stub in the class; its body
        /// matches every other Equality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_UI_NotifyPopup_AdditionalMsg_op_Equality()
        {
            UnityEngine.Object unityEngineObject0 = default;
            UnityEngine.Object unityEngineObject1 = default;
            // true for the two null operands.
            bool out0 = unityEngineObject0 == unityEngineObject1;

            // Same closed two-operand invoker type, named again so this stub references it as
            // well.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both operands are passed after the null target.
            invoker0.Invoke(null, unityEngineObject0, unityEngineObject1);
            // Target-only Invoke overload, referenced last.
            invoker0.Invoke(null);
        }
    }
}
