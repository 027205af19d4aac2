/*
 * Static methods, one for each pairing of a UI type name with an operator, evaluate the bool
 * conversion, == or != of UnityEngine.Object on null values, then build a Visual Scripting
 * StaticFunctionInvoker closed over the same parameter and result types and call it two ways. Each
 * method carries the Preserve attribute, which keeps it through Unity's managed code stripping.
 * The calls inside make the compiler emit concrete references to the operators and to each closed
 * invoker type, which ahead-of-time builds cannot create at run time. No state is shared, since
 * every method declares its own locals, so calls can come in any order.
 */
using System;
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve marks the method so Unity's linker keeps it, and with it every type and
		/// operator its body references, even though the body's results are thrown away.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_PortraitEditPartItem_op_Implicit()
		{
			// Although the method name mentions a UI type, the local is typed as
			// UnityEngine.Object, so the conversion below is the one declared on that base class.
			UnityEngine.Object unityEngineObject = null;
			// The explicit cast calls UnityEngine.Object's implicit bool operator; with a null
			// reference as here it yields false, since that operator reports whether an object
			// exists.
			bool _ = (bool) unityEngineObject;
			// The constructor gets null instead of a method, so what this line pins down is the
			// closed generic type StaticFunctionInvoker<UnityEngine.Object, bool>, matching the
			// operator's one parameter and its bool result.
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			// The first argument is the target, null because the operator is static, and the
			// second is the single operand, so this call names the typed one-argument Invoke path.
			invoker0.Invoke(null, unityEngineObject);
			// Calling with only the target resolves to a different Invoke overload than the
			// two-argument call above, so both call paths of this closed type are referenced.
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Equality stubs take two operands, so their invoker type carries three type arguments:
		/// two UnityEngine.Object parameters and a bool result.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_PortraitEditPartItem_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// The overloaded == on UnityEngine.Object is used rather than reference equality; with
			// both operands null, as here, it evaluates to true.
			bool _ = (unityEngineObject == unityEngineObject2);
			// The invoker is suffixed 1 for every equality stub throughout the class, 0 for bool
			// conversion and 2 for inequality, so the number follows the operator kind rather than
			// a running count.
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			// As in the conversion stub, the target-only call reaches the other Invoke overload of
			// the three-type-argument invoker.
			invoker1.Invoke(null);
		}

		/// <summary>
		/// Inequality uses the same invoker shape as equality, two UnityEngine.Object parameters
		/// and a bool result, so both stubs close StaticFunctionInvoker over identical type
		/// arguments.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_PortraitEditPartItem_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// UnityEngine.Object's != is the negation of its ==, so two null operands give false
			// here.
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			// The target-only call keeps the second Invoke overload referenced for the inequality
			// operator as well.
			invoker2.Invoke(null);
		}

		/// <summary>
		/// From here on every type name repeats the same trio of conversion, equality and
		/// inequality stubs, with bodies identical to the first three apart from the method name.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_TroopTeamConvertIndicator_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Null in, false out: the bool operator treats a missing object the same way it treats
			// a destroyed one.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			// The operand passed is the same null local that the cast above used, so the invoker
			// call mirrors the direct operator use.
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Each operator stub stands alone; nothing computed in one method feeds any other, so
		/// removing or reordering a stub does not change the others.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_TroopTeamConvertIndicator_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Both locals are null, so == yields true by the base-class rule that two missing
			// objects compare equal.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		/// <summary>
		/// The inequality stub for this type name mirrors its equality stub, with only the operator
		/// and the invoker suffix changed.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_TroopTeamConvertIndicator_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		/// <summary>
		/// The method names follow the pattern of a prefix, a type name and then op_Implicit,
		/// op_Equality or op_Inequality, the metadata names C# gives the bool conversion, == and !=
		/// operators.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_UnitCustomizeController_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			bool _ = (bool) unityEngineObject;
			// The closed invoker type here is the same StaticFunctionInvoker<UnityEngine.Object,
			// bool> as in every other conversion stub, because the operator comes from the shared
			// base class.
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_UnitCustomizeController_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Equality here compares two null UnityEngine.Object locals, giving true, exactly as
			// in the first equality stub.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_UnitCustomizeController_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// With both sides null the inequality evaluates to false.
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next type name; the cast on null gives false and the two invoker
		/// calls follow in the same order as before.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_UnitCustomizeItem_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			// Target null, one null operand: the typed single-argument Invoke call.
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_UnitCustomizeItem_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_UnitCustomizeItem_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		/// <summary>
		/// Conversion stub whose body again references only UnityEngine.Object, whatever type the
		/// method name mentions.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_WinLostConditionContainer_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_WinLostConditionContainer_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			// The target-only call follows the typed call, reaching the other Invoke overload.
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_WinLostConditionContainer_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		/// <summary>
		/// Conversion stub; the cast on null gives false.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditRouteItem_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditRouteItem_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditRouteItem_op_Inequality()
		{
			// Inequality locals, both null, as in every inequality stub.
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next type name in the sequence.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditRouteNodeItem_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditRouteNodeItem_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Two null operands again make == true.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		/// <summary>
		/// Inequality stub mirroring the equality stub above for the same type name.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditRouteNodeItem_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		/// <summary>
		/// Conversion stub; its invoker is again named with the suffix 0.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditWaypointController_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditWaypointController_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject == unityEngineObject2);
			// Equality invoker, suffix 1, constructed with null like every other invoker in the
			// class.
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditWaypointController_op_Inequality()
		{
			// Inequality stub; both operands are null, so the result is false.
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditWaypointItem_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Cast of a null UnityEngine.Object to bool, false as in every conversion stub.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditWaypointItem_op_Equality()
		{
			// Equality stub for the same type name as the conversion stub just above.
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditWaypointItem_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			// Inequality invoker, suffix 2, closed over the same types as the equality invoker.
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_AllTroopDie_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// The bool conversion on null yields false.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_AllTroopDie_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// == on two nulls yields true under UnityEngine.Object's overload.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_AllTroopDie_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			// Inequality invoker built with null and then called with both operands.
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_Base_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Conversion stub; once more the cast reaches only UnityEngine.Object's operator.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_Base_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Equality stub; both operands are null.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_Base_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Inequality stub; null != null gives false.
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_LastGroupSurvive_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Conversion stub for the next type name; null gives false.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_LastGroupSurvive_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject == unityEngineObject2);
			// Equality invoker over two UnityEngine.Object parameters and a bool result.
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_LastGroupSurvive_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			// Typed call with target null and both operands, ahead of the target-only call.
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_TroopEvacuate_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Conversion stub; the cast result is stored but not read afterwards.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_TroopEvacuate_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Equality of two nulls, true.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditCondition_TroopEvacuate_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Inequality of two nulls, false.
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditTroopList_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Conversion stub; the cast on null gives false.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditTroopList_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject == unityEngineObject2);
			// Equality invoker, suffix 1 as in every equality stub.
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapEditTroopList_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			// Inequality invoker, suffix 2.
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_MatchResultDataTest_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_MatchResultDataTest_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Equality on two null locals, true.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_MatchResultDataTest_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			// Inequality on two null locals, false.
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_ArmsIcon_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Conversion stub; null converts to false.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_ArmsIcon_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Equality stub; the operator compares two nulls.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_ArmsIcon_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			bool _ = (unityEngineObject != unityEngineObject2);
			// Inequality invoker built and then called with both null operands.
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_Bottom_Portrait_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Conversion stub for the next type name.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_Bottom_Portrait_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Equality of the two null locals evaluates to true.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_Bottom_Portrait_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Inequality of the two null locals evaluates to false.
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_Coins_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Conversion stub; the cast on null yields false.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_Coins_op_Equality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Equality stub; two nulls give true.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker1.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_Coins_op_Inequality()
		{
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// Inequality stub; two nulls give false.
			bool _ = (unityEngineObject != unityEngineObject2);
			var invoker2 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker2.Invoke(null, unityEngineObject, unityEngineObject2);
			invoker2.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_ExpGain_op_Implicit()
		{
			UnityEngine.Object unityEngineObject = null;
			// Casting the null local to bool gives false.
			bool _ = (bool) unityEngineObject;
			var invoker0 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,System.Boolean>(null);
			invoker0.Invoke(null, unityEngineObject);
			invoker0.Invoke(null);
		}

		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_BattleUI_ExpGain_op_Equality()
		{
			// The final equality stub declares its two null operands the same way as every earlier
			// one.
			UnityEngine.Object unityEngineObject = null;
			UnityEngine.Object unityEngineObject2 = null;
			// == on the two nulls yields true.
			bool _ = (unityEngineObject == unityEngineObject2);
			var invoker1 = new global::Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,System.Boolean>(null);
			invoker1.Invoke(null, unityEngineObject, unityEngineObject2);
			// The target-only call that closes the class reaches the same second Invoke overload
			// as in every stub before it.
			invoker1.Invoke(null);
		}
	}
}
