/*
 * Holds stubs whose bodies reference UnityEngine.Object's equality, inequality and implicit bool
 * operators, together with StaticFunctionInvoker built for the matching signatures, so an
 * ahead-of-time (IL2CPP) build sees each operator and generic instantiation in ordinary code. Each
 * stub makes null operands with default, applies one operator, builds one invoker with a null
 * constructor argument and calls two Invoke overloads on it. The stubs come in groups of up to
 * three per name, one for each operator. They share no state, depend on no call order, and the
 * values they compute are not read afterwards.
 */
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		
		/// <summary>
		/// Preserve tells Unity's managed code stripping to keep this method even though nothing
		/// shown calls it; if it were stripped, the references in its body would go with it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_ImplTargetRange_CylinderTrigger_op_Equality()
		{
			// default of a reference type is null, so both operands here are null.
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			// Under Unity's overloaded equality, two null operands compare equal, so this yields
			// true; what matters is that the operator appears in the body.
			var n = o0 == o1;
			// The type arguments follow the operator's shape: two UnityEngine.Object operands in,
			// bool out. Changing them would name a different generic instantiation from the one
			// this stub is there to reference.
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The target is null because the operator is static; the two operands follow it in the
			// typed overload.
			i0.Invoke(null, o0, o1);
			// This second call passes only the target and so reaches a different Invoke overload
			// from the line above; keeping both puts both overloads of this instantiation in the
			// body.
			i0.Invoke(null);
		}

		/// <summary>
		/// Mirrors the equality stub above; only the operator changes, while the invoker's type
		/// arguments stay the same because inequality has the same shape.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_ImplTargetRange_CylinderTrigger_op_Inequality()
		{
			// As in the equality stubs, both operands are null.
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			// With both operands null, Unity's inequality yields false, the opposite of the
			// equality result.
			var n = o0 != o1;
			// Same three type arguments as for equality: two operands, one bool result.
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// First of the implicit-conversion stubs; the conversion takes one operand, so the invoker
		/// below has two type arguments instead of three.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_ImplTargetRange_Projector_op_Implicit()
		{
			// A single null operand is enough for a one-argument conversion.
			UnityEngine.Object o0 = default(UnityEngine.Object);

			// The explicit cast applies UnityEngine.Object's implicit bool conversion, which
			// reports false for null, so this yields false.
			var n = (bool)o0;
			// One UnityEngine.Object in and a bool out, the conversion's signature expressed as
			// invoker type arguments.
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Typed overload: null target for the static conversion, then its one operand.
			i0.Invoke(null, o0);
			// Target-only overload, kept for the same reason as in the two-operand stubs.
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub in the group that begins with the conversion above; its body matches the
		/// first equality stub line for line.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_ImplTargetRange_Projector_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality completes this group's set of three operators.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_ImplTargetRange_Projector_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			// Two nulls again, so this evaluates to false.
			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Group of three stubs in the same order as the previous group: conversion, equality,
		/// inequality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SelectTargetIndicator_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			// Null operand, so the conversion gives false.
			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// The operands stay UnityEngine.Object; no type from the method's name appears in the
		/// body.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SelectTargetIndicator_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality for this group; its invoker has the same type arguments as the equality one
		/// above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SelectTargetIndicator_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// The next conversion, equality and inequality group, built exactly like the ones before.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitEffect_HightWhenEnteringTrigger_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			// false, since the operand is null.
			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// The equality stub repeats the same pattern: two null operands, the operator, then both
		/// Invoke overloads.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitEffect_HightWhenEnteringTrigger_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitEffect_HightWhenEnteringTrigger_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Another three-stub group; only the method names differ from the group above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopCarrierPlatform_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			// Converting null gives false here as in every conversion stub.
			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality on two nulls, giving true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopCarrierPlatform_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality on two nulls, giving false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopCarrierPlatform_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub opening the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopColorMgr_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub; same instantiation of StaticFunctionInvoker as every other equality and
		/// inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopColorMgr_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub closing the group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopColorMgr_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Next group, same conversion, equality, inequality order.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopCommandAssist_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopCommandAssist_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopCommandAssist_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub; one operand in, bool out.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopData_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopData_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopData_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Next group opens with the conversion.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopDataMgr_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub; the result of the comparison is stored but not read.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopDataMgr_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopDataMgr_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopEnemyArcher_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopEnemyArcher_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopEnemyArcher_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub opening another group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopFake_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopFake_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopFake_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopFakeTentLimitless_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopFakeTentLimitless_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopFakeTentLimitless_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub opening the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopHotKeyMgr_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopHotKeyMgr_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopHotKeyMgr_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopOperator_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopOperator_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopOperator_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub opening another group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawn_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawn_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawn_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnData_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnData_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnData_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnit_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnit_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnit_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuffMgrMB_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuffMgrMB_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuffMgrMB_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the next group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuilding_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0);
			i0.Invoke(null);
		}

		/// <summary>
		/// Equality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuilding_op_Equality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 == o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for this group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuilding_op_Inequality()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);
			UnityEngine.Object o1 = default(UnityEngine.Object);

			var n = o0 != o1;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i0.Invoke(null, o0, o1);
			i0.Invoke(null);
		}

		/// <summary>
		/// This last group has only its conversion stub; its body follows the same one-operand
		/// pattern as every other conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuildingColor_op_Implicit()
		{
			UnityEngine.Object o0 = default(UnityEngine.Object);

			// Null operand, so the cast yields false, the same as in each earlier conversion stub.
			var n = (bool)o0;
			var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Typed overload with a null target and the single operand.
			i0.Invoke(null, o0);
			// Target-only overload, listed after the typed one, matching the order used
			// throughout.
			i0.Invoke(null);
		}
	}

}
