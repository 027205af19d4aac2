/*
 * Keeps UnityEngine.Object's comparison and bool-conversion operators, and the
 * StaticFunctionInvoker closings that call them, available in ahead-of-time builds. Each method is
 * a static stub marked [Preserve], which tells Unity's code stripping to keep it. Its body applies
 * an operator to null UnityEngine.Object values, then builds a StaticFunctionInvoker with matching
 * type arguments and calls Invoke on it twice. The stubs share no state and need no order of
 * calls. Whatever UI type a method's name mentions, the operators used are UnityEngine.Object's,
 * because every operand is declared as UnityEngine.Object.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Unity.VisualScripting;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// The name mentions another type, but both operands are declared as UnityEngine.Object, so
        /// the != that binds below is UnityEngine.Object's inequality operator.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_ScrollValueInputGroup_op_Inequality()
        {
            // The cast gives the null literal UnityEngine.Object as its static type, so no
            // instance or scene object is needed to reach the operator.
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Unity's operators treat two nulls as equal, so c is false here.
            bool c = a != b;
            
            // The type arguments list the two parameter types first and the bool result last,
            // matching the operator's signature. default(MethodInfo) is null, so no concrete
            // method is passed in.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // The first argument is the target, null because an operator is static, followed by
            // both operands in declaration order.
            invoker.Invoke(null, a, b);
            // A call with only the target binds to a different Invoke overload than the one above,
            // so that overload is referenced through this closed type as well.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Covers the implicit conversion from UnityEngine.Object to bool, the operator that an if
        /// (obj) test on a Unity object uses.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_SimpleDialog_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // Unity's bool conversion yields false for a null reference, so b is false here.
            bool b = a;
            
            // This closing has one parameter type and a bool result, matching the one-operand
            // conversion, unlike the two-parameter closing the comparison stubs use.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Target null, then the single operand; the conversion takes no second value.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The == below resolves to UnityEngine.Object's overload rather than plain reference
        /// equality, because of the declared type of the operands.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_SimpleDialog_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Both sides are null, and Unity's == returns true for that pair, so c is true.
            bool c = a == b;
            
            // Same generic closing as every equality and inequality stub here: two
            // UnityEngine.Object parameters and a bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            // Only the target is passed here, reaching the second Invoke overload for this
            // closing.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub; the body has the same shape as the equality one, with the operator
        /// swapped.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_SimpleDialog_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // The negation of == for the same pair of nulls, so c is false.
            bool c = a != b;
            
            // No MethodInfo is supplied; the constructor receives null.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub under this type's name, though the conversion applied is
        /// UnityEngine.Object's.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsCommon_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // A null Object converts to false.
            bool b = a;
            
            // The single Object parameter comes before the bool result in the type argument list.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; the operands are typed as UnityEngine.Object, not as the class in the
        /// name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsCommon_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Two null references compare equal under Unity's operator: true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Null target first, then a and b in that order, as in the other two-operand stubs.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this name; body and closing match the earlier inequality stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsCommon_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Evaluates to false, since both sides are null.
            bool c = a != b;
            
            // Two UnityEngine.Object type arguments, then bool for the result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; it references UnityEngine.Object's implicit bool operator.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsCommonView_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // b is false for this null operand.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            // Target-only call, reaching the shorter Invoke overload.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this name; only UnityEngine.Object's operator is referenced.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsCommonView_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // For null against null, Unity's equality gives true.
            bool c = a == b;
            
            // The closing is identical to the other equality stubs, so each of them references
            // this same instantiation.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub; the operand declarations decide the operator, not the name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsCommonView_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is false, because the two nulls are equal.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            // Shorter call with just the null target.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub under this name; the operand is declared as UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsMgr_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // Null converts to false, the same result Unity gives for a destroyed object.
            bool b = a;
            
            // One-parameter closing with a bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; the == resolves to UnityEngine.Object's overload.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsMgr_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Null equals null under this operator, so c is true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Target null, then both operands.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub with the same body as the earlier ones.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TipsMgr_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Two nulls are not unequal, so c is false.
            bool c = a != b;
            
            // Two Object parameters and a bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_CanvasPointingDetect_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // With a null operand, b is false.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Null target, then the one operand.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; both operands are declared as UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_CanvasPointingDetect_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is true, since both sides are null.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Two-operand call: target first, then a, then b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub; its closing matches the equality stub above it.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_CanvasPointingDetect_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Both sides are null, so c is false.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            // Target-only call on the same invoker.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub under this name; the operator referenced is UnityEngine.Object's
        /// implicit bool.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_AbilityItem_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // Null yields false.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Passes the null target and the single operand.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_AbilityItem_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Null compared with null gives true.
            bool c = a == b;
            
            // The closing is the same two-parameter, bool-result form used by the other
            // comparisons.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_AbilityItem_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // False for two nulls.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Target, then both operands.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; the operand's declared type picks UnityEngine.Object's operator.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_TabAbility_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // b is false here, since a is null.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // One-operand call after the null target.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_TabAbility_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // The two nulls compare equal, so c is true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_TabAbility_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Evaluates to false for this pair of nulls.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            // Only the target, reaching the other overload.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_EquipmentItem_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // False for the null operand.
            bool b = a;
            
            // One Object parameter and a bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; the operator comes from UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_EquipmentItem_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // true for null == null.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Null target, then a and b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_EquipmentItem_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is false, since both operands are null.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_TabEquipment_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // Null converts to false.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            // Target-only call.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_TabEquipment_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Two-operand Invoke with the null target first.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_TabEquipment_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // The nulls are equal, so c is false.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; the operand is typed UnityEngine.Object, not this view type.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagementBaseView_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // b is false.
            bool b = a;
            
            // Single-parameter closing with a bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagementBaseView_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Two nulls give true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagementBaseView_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // false, as both sides are null.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Target first, then both operands.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_AbilitySlot_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // Null gives false.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            // Call with only the target.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; UnityEngine.Object's == binds.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_AbilitySlot_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_AbilitySlot_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is false for the two nulls.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Null target, then a and b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_ColorItem_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // b is false, since a is null.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Target, then the single operand.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_ColorItem_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // null == null is true.
            bool c = a == b;
            
            // Two Object parameters, then the bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_ColorItem_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Evaluates to false.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            // Target-only call.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; the implicit operator is UnityEngine.Object's.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_FoldTab_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // False for null.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_FoldTab_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Null target, then both operands.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_FoldTab_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // The two nulls are equal, so c is false.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_IconEdit_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // b is false.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Null target and the single operand.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_IconEdit_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // true for two nulls.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_IconEdit_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // false, since both sides are null.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Target, then a and b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_IconItem_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // Null converts to false.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            // Target-only call.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_IconItem_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is true.
            bool c = a == b;
            
            // The same closing as the other equality stubs.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_IconItem_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is false.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub; the operand is typed UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_ModeSelect_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // b is false for the null.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_ModeSelect_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Two nulls compare equal: true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Null target first, then both operands.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_ModeSelect_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // false for null != null.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            // Only the target is passed.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Bool-conversion stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_SetDetail_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // False, since a is null.
            bool b = a;
            
            // One parameter and a bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_SetDetail_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is true.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_SetDetail_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // c is false, the nulls being equal.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // Target, then a and b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub under this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_SetFilter_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // Null yields false.
            bool b = a;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Null target, then the operand.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Equality stub; UnityEngine.Object's operator binds.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_SetFilter_op_Equality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // true for the two nulls.
            bool c = a == b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_SetFilter_op_Inequality()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            UnityEngine.Object b = ((UnityEngine.Object)null);
            // Evaluates to false.
            bool c = a != b;
            
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a, b);
            // Target-only call reaching the second overload.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Last stub here, a bool conversion; no equality or inequality stub under this name
        /// follows it.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_UnitManagement_SetItem_op_Implicit()
        {
            UnityEngine.Object a = ((UnityEngine.Object)null);
            // b is false, since a is null.
            bool b = a;
            
            // Same one-parameter, bool-result closing as the other conversion stubs.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, a);
            // Call with only the null target, after the one that also passes the operand.
            invoker.Invoke(null);
        }
    }
}
