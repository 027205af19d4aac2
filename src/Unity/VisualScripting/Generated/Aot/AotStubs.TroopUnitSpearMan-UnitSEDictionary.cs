/*
 * Keeps UnityEngine.Object's equality, inequality and implicit bool operators, and the
 * StaticFunctionInvoker generic types that wrap them, present in an ahead-of-time compiled build.
 * Each method is marked Preserve so that Unity's code stripping keeps it. Each body only
 * references code: it builds default operands, applies the operator directly, then builds an
 * invoker over the same signature and references two of its Invoke overloads. The methods share no
 * state and need no call order. The method names differ by type, but every body works only with
 * UnityEngine.Object.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Equality stub under the TroopUnitSpearMan name; unlike the later names, this one has no
		/// implicit-conversion stub, only equality and inequality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitSpearMan_op_Equality()
		{
			// Both operands are default, which for a reference type is null; the values do not
			// matter because the method only has to reference the operator, not produce a useful
			// result.
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// Writing the comparison directly makes the compiler emit a call to
			// UnityEngine.Object's overloaded ==; with two null operands Unity's operator yields
			// true, and the discard drops it.
			_ = (a == b);
			// The generic arguments are the two parameter types followed by the return type,
			// matching a Boolean operator over two UnityEngine.Object operands; the constructor
			// gets null rather than a method, so what this line contributes is the instantiation
			// of that closed generic type.
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			// The first slot is filled with default and the two operands follow, which references
			// the typed Invoke overload for this three-type signature.
			invoker.Invoke(default, a, b);
			// A second call references the one-argument Invoke overload, so that call path is also
			// compiled for these generic arguments.
			invoker.Invoke(null);
		}
		/// <summary>
		/// Inequality counterpart of the stub above: the same steps, with only the operator
		/// changed.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitSpearMan_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// Unity's != is the negation of its ==, so with two null operands it evaluates to
			// false; the result is discarded like the one above.
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Implicit-conversion stub: it references the operator that lets a UnityEngine.Object be
		/// used directly as a bool.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_ThrowingAxe_op_Implicit()
		{
			UnityEngine.Object a = default;
			// The cast goes through UnityEngine.Object's implicit bool operator, which is true
			// only for an object that exists and has not been destroyed; here a is null, so it
			// yields false.
			_ = (System.Boolean)(a);
			// Only one parameter type comes before the Boolean return type, matching the unary
			// conversion, so this is a different closed generic type from the two-operand invoker
			// in the equality stubs.
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			// default fills the first slot and a is the only operand, the same call shape as the
			// two-operand stubs with one argument fewer.
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Equality stub for the TroopUnitBattle_ThrowingAxe name; its body matches the
		/// TroopUnitSpearMan equality stub line for line.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_ThrowingAxe_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for the same name; the generic arguments stay UnityEngine.Object,
		/// UnityEngine.Object, Boolean.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_ThrowingAxe_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The TroopUnitThrowingAxe group repeats the conversion, equality and inequality trio
		/// under a second name; only the method name separates it from the
		/// TroopUnitBattle_ThrowingAxe group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitThrowingAxe_op_Implicit()
		{
			UnityEngine.Object a = default;
			// Same worked value as before: a is null, so the conversion gives false.
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitThrowingAxe_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitThrowingAxe_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Trebuchet names begin here, again as conversion, equality and inequality in that order.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_Trebuchet_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_Trebuchet_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// Both sides are null, so Unity's == returns true; the value is never read.
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_Trebuchet_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Conversion stub for TroopUnitTrebuchet; like every conversion stub here, it builds a
		/// two-type invoker rather than a three-type one.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTrebuchet_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTrebuchet_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTrebuchet_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// With two null operands this yields false, the opposite of the == stub above it.
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// TwoHandedHammer names follow the same trio pattern, first under TroopUnitBattle_ and
		/// then under TroopUnit.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_TwoHandedHammer_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_TwoHandedHammer_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_TwoHandedHammer_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// The TroopUnitTwoHandedHammer trio: no field or argument differs from the
		/// TroopUnitBattle_TwoHandedHammer one, only the method names.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTwoHandedHammer_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTwoHandedHammer_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTwoHandedHammer_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// TwoHandedSword names start here, with the same pairing of a TroopUnitBattle_ group and a
		/// TroopUnit group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_TwoHandedSword_op_Implicit()
		{
			UnityEngine.Object a = default;
			// The cast on a null UnityEngine.Object gives false; only the reference to the
			// operator is needed.
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_TwoHandedSword_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_TwoHandedSword_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Conversion stub for TroopUnitTwoHandedSword.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTwoHandedSword_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTwoHandedSword_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitTwoHandedSword_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Viking appears under three names, Enemy_TroopUnitBattle_Viking, TroopUnitBattle_Viking
		/// and TroopUnitViking, each with its own trio even though the bodies are identical.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Enemy_TroopUnitBattle_Viking_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Enemy_TroopUnitBattle_Viking_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// Two null operands, so this comparison evaluates to true.
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Enemy_TroopUnitBattle_Viking_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Second Viking group, under the TroopUnitBattle_ name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_Viking_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_Viking_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBattle_Viking_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Third Viking group, under the TroopUnitViking name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitViking_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitViking_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitViking_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// RotateForever stubs: as with the troop names, nothing in the bodies refers to a
		/// RotateForever type, only to UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_RotateForever_op_Implicit()
		{
			UnityEngine.Object a = default;
			// Null converts to false here as in every conversion stub.
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_RotateForever_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_RotateForever_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// GameHeroMgr trio.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_GameHeroMgr_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_GameHeroMgr_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_GameHeroMgr_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// GameWinLost_Building trio.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_GameWinLost_Building_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_GameWinLost_Building_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// Unity's == on two nulls gives true; the discard keeps the call without using the
			// result.
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_GameWinLost_Building_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// TroopUnitChaos trio.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitChaos_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitChaos_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitChaos_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// SEMarchingController trio; the invoker shapes match the earlier groups exactly.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SEMarchingController_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SEMarchingController_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// Two null operands compare equal under Unity's ==, so this evaluates to true.
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SEMarchingController_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// SETroopMovingController trio.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SETroopMovingController_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SETroopMovingController_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_SETroopMovingController_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// UnitSEDictionary is the last group in the class; it has the same three stubs in the same
		/// order.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitSEDictionary_op_Implicit()
		{
			UnityEngine.Object a = default;
			_ = (System.Boolean)(a);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Equality stub for UnitSEDictionary, with the same three-type invoker as every other
		/// equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitSEDictionary_op_Equality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			_ = (a == b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Final inequality stub; with both operands null the comparison gives false before the
		/// invoker overloads are referenced.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitSEDictionary_op_Inequality()
		{
			UnityEngine.Object a = default;
			UnityEngine.Object b = default;
			// Unity's != on two null operands returns false.
			_ = (a != b);
			var invoker = (new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null));
			invoker.Invoke(default, a, b);
			invoker.Invoke(null);
		}
	}
}
