/*
 * Each static method takes null UnityEngine.Object values and applies one of that type's operators
 * to them: the bool conversion, == or !=. It then builds a StaticFunctionInvoker whose generic
 * arguments match that operator's signature and calls Invoke on it twice. No method returns a
 * value and every computed result is discarded, so the bodies serve only to make these operator
 * calls and closed generic invoker types appear in compiled code. PreserveAttribute asks Unity's
 * code stripping to keep each method. The methods share no state and need no call order, and the
 * type in a method's name never appears in its body.
 */
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Inequality pattern: both operands are typed as UnityEngine.Object, so != binds to
        /// UnityEngine.Object's own overloaded operator rather than to plain reference comparison
        /// on object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Mobile_UI_TroopResCostUI_op_Inequality()
        {
            // Declaring the locals with the base type fixes overload resolution on
            // UnityEngine.Object; with a and b both null, a != b evaluates to false.
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            // The generic arguments mirror the operator signature, two UnityEngine.Object
            // parameters and a bool result, so this exact closed generic type is referenced; the
            // constructor is given null instead of method metadata.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The three-argument call passes null as the static target followed by both operands,
            // referencing the two-argument Invoke overload.
            invoker.Invoke(null, a, b);
            // The call with only a target references the target-only Invoke overload on the same
            // closed type, so that overload is referenced as well.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern: casting to bool uses UnityEngine.Object's implicit operator, which
        /// reports whether the object exists, that is, not null and not destroyed.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Mobile_UI_TroopSpawnDelayUI_op_Implicit()
        {
            UnityEngine.Object a = null;
            // Because a is null, the conversion yields false; the value goes into a local that is
            // never read.
            var result = (bool)a;
            // Only two generic arguments here, one UnityEngine.Object input and a bool output,
            // matching the conversion's one-operand signature rather than the three-type form of
            // the binary operators.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Passes null as target plus the single operand, referencing the one-argument Invoke
            // overload.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern, the mirror of the inequality one: with both operands null, a == b
        /// evaluates to true under UnityEngine.Object's overload.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Mobile_UI_TroopSpawnDelayUI_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            // The same closed generic type as in the inequality methods; each method creates its
            // own instance, and nothing is kept after the method ends.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Same steps as the first method in this class; the body again operates only on
        /// UnityEngine.Object values.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Mobile_UI_TroopSpawnDelayUI_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern again; the result is false because a is null, and neither the result
        /// nor the invoker leaves the method.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Mobile_UI_TroopSpawnUI_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern: null == null gives true under UnityEngine.Object's operator, which
        /// also treats a destroyed object as equal to null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Mobile_UI_TroopSpawnUI_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern; with two null operands the comparison yields false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Mobile_UI_TroopSpawnUI_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern, with the same body as the other conversion methods and no reference
        /// to the type in its name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_GroupSelectable_op_Implicit()
        {
            UnityEngine.Object a = null;
            // UnityEngine.Object defines the bool conversion, so this cast compiles for any
            // subclass and here yields false for the null operand.
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern with two null locals, evaluating to true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_GroupSelectable_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            // Same three-type invoker instantiation as every equality and inequality method in
            // this class.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern; both operands null, result false and discarded.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_GroupSelectable_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern; the cast and both Invoke calls follow the same one-operand form.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_UpgradeLevelBar_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern; the locals exist only to give the operator and the invoker calls typed
        /// operands.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_UpgradeLevelBar_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern, the same as the others.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_UpgradeLevelBar_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The two-operand call, placed after the operator use; the order carries no
            // dependency, since neither statement reads the other's result.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern for a null operand, yielding false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_UpgradeLevelView_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern, yielding true for two nulls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_UpgradeLevelView_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern, yielding false for two nulls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_UpgradeLevelView_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern; as elsewhere, the static invoker's target argument is null because
        /// the operator is static.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryAimController_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern; the operator and the invoker share the signature (UnityEngine.Object,
        /// UnityEngine.Object) to bool.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryAimController_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryAimController_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Null target, then both operands in declaration order a, b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryAmmoUI_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryAmmoUI_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryAmmoUI_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern; only the method name differs from the earlier conversion methods.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryCommandUI_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryCommandUI_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryCommandUI_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryWorldUI_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryWorldUI_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_ArtilleryWorldUI_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_CompactAmmoUI_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_CompactAmmoUI_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_CompactAmmoUI_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern; (bool)a and the one-operand invoker always appear together in these
        /// methods.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_AutoSelectToggle_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_AutoSelectToggle_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_AutoSelectToggle_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_PageDot_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_PageDot_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_PageDot_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_PageIndicator_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_PageIndicator_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_PageIndicator_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Dropdown_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Dropdown_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Dropdown_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Dropdown_AutoFocus_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Dropdown_AutoFocus_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Dropdown_AutoFocus_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Selection_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Selection_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Selection_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Slider_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Slider_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Settings_Slider_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Toggle_Deselect_op_Implicit()
        {
            UnityEngine.Object a = null;
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Toggle_Deselect_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_Toggle_Deselect_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a != b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion pattern: null converts to false, then the one-argument and target-only Invoke
        /// overloads are referenced.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_MainMenu_Option_op_Implicit()
        {
            UnityEngine.Object a = null;
            // Same cast as in every conversion method; its operand type, not the method name,
            // decides which operator is used.
            var result = (bool)a;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality pattern, the last method in this class: two null operands compare equal, and
        /// the same three-type invoker is referenced through both Invoke overloads.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_UI_UI_MainMenu_Option_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var result = a == b; // Binary assignment
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, a, b);
            // As in every method here, the target-only call follows the full-argument call, and
            // nothing from either is returned.
            invoker.Invoke(null);
        }
    }
}
