/*
 * Keeps UnityEngine.Object's implicit bool conversion, its == and != operators, and
 * StaticFunctionInvoker instantiations that match those operators' signatures reachable for
 * ahead-of-time compilation. Every method is a parameterless static stub marked [Preserve]. Each
 * one applies one operator to null UnityEngine.Object locals, then builds a StaticFunctionInvoker
 * with matching type arguments and calls Invoke on it twice. The methods share no state and need
 * no call order. The name prefixes do not change the types used, because every body works only on
 * UnityEngine.Object.
 */
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] tells Unity's managed code stripping to keep this method. Because the method
		/// is kept, the operators and generic instantiations its body references are kept too, even
		/// though no code here calls the method.
		/// </summary>
		[Preserve]
		public static void InteractiveObjRockCheckPositions_op_Implicit()
		{
			// A null local is enough, because the operator overload is chosen from the static type
			// alone and no live object is needed.
			UnityEngine.Object _obj0 = null;
			// The cast binds to UnityEngine.Object's implicit bool operator. Traced with null,
			// _obj0 converts to false. The result is stored only so the operator call appears in
			// the body, and it is never read.
			bool _ = (bool)_obj0;
			// The type arguments read as the parameter type and then the return type, which
			// mirrors the operator's bool(UnityEngine.Object) signature. Changing either one would
			// reference a different instantiation.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The target is null because a static operator has no instance. The single operand
			// follows, which selects the Invoke overload that takes one typed argument.
			invoker.Invoke(null, _obj0);
			// Passing only the target selects a different Invoke overload from the line above, so
			// both call shapes on this instantiation are referenced.
			invoker.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjRockCheckPositions_op_Equality()
		{
			// Two null operands match the (UnityEngine.Object, UnityEngine.Object) signature of
			// the equality operator.
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			// This binds to UnityEngine.Object's overloaded ==, not to plain reference equality.
			// Traced with two nulls, the result is true.
			bool _ = _obj0 == _obj1;
			// Three type arguments give the two operand types and then the bool result. This is a
			// separate generic instantiation from the two-argument one used by the conversion
			// stubs.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The target is null, then both operands follow in the order the operator declares
			// them.
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjRockCheckPositions_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			// This binds to the overloaded != operator. With both operands null it yields false,
			// the opposite of the equality stub's true.
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The same conversion pattern, under another prefix. The method name must stay unique
		/// within the class, because two stubs with the same name and no parameters would not
		/// compile.
		/// </summary>
		[Preserve]
		public static void RockAttacker_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void RockAttacker_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			// Unity's == also treats a destroyed object as equal to null. Only the operator
			// reference matters here, so no destroyed object is involved.
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void RockAttacker_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The body is the same as the first conversion stub. Only the method name differs, and the
		/// types stay UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void ShakeRock_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ShakeRock_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			// Swapping _obj0 and _obj1 would still reference the same operator and the same
			// invoker instantiation, because both operands have the same type.
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ShakeRock_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The implicit bool conversion returns false for a destroyed object as well as for null.
		/// Traced here with null, it gives false.
		/// </summary>
		[Preserve]
		public static void ForwardDirFollowMoveDirection_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ForwardDirFollowMoveDirection_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The argument count must match the invoker's two operand type parameters, or the call
			// would bind to the overload that takes only a target.
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ForwardDirFollowMoveDirection_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Removing [Preserve] from this stub alone would let stripping drop it, and any references
		/// that only this stub holds could be dropped with it.
		/// </summary>
		[Preserve]
		public static void Projectile_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Projectile_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// An equality result of true for two nulls is the traced value. Nothing reads it, so
			// the stub returns normally with no result.
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Projectile_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This conversion stub follows the same three steps in the same order: apply the operator,
		/// construct the invoker, and invoke it with and without the operand.
		/// </summary>
		[Preserve]
		public static void WeaponArrow_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void WeaponArrow_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The null target followed by two operands selects the typed two-argument Invoke
			// overload.
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void WeaponArrow_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Every stub takes no parameters and returns void, so there is no caller input to check
		/// and no empty or overflowing case to handle.
		/// </summary>
		[Preserve]
		public static void WindageSim_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void WindageSim_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void WindageSim_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			// The two-operand invoker instantiation is shared with the equality stubs, because ==
			// and != have identical signatures.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The local has the static type UnityEngine.Object. Declaring it as a subclass type would
		/// still bind the base-class operator, but it would not match the invoker's type arguments.
		/// </summary>
		[Preserve]
		public static void WeaponCannon_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void WeaponCannon_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			// Traced with two nulls, the equality result is true. With the != operator on the same
			// inputs, it would be false.
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void WeaponCannon_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Same conversion stub. The bool produced from null is false, and the local holding it is
		/// never read.
		/// </summary>
		[Preserve]
		public static void StopParticle_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopParticle_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StopParticle_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			// Here != on two nulls gives false, just as in the earlier inequality stubs.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The prefix is only part of the method name. The body still references
		/// UnityEngine.Object's bool conversion, not any member of another type.
		/// </summary>
		[Preserve]
		public static void ClothController_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ClothController_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The target stays null because op_Equality is static. A non-null target would not
			// change which overload is referenced.
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void ClothController_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Same shape as the other conversion stubs: one null operand, one invoker typed
		/// UnityEngine.Object to bool, and two Invoke calls.
		/// </summary>
		[Preserve]
		public static void FlagWindController_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void FlagWindController_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void FlagWindController_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			// Constructing the invoker with three type arguments references the same closed
			// generic type that every equality and inequality stub uses.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// A repeated conversion stub. Its [Preserve] keeps the method, and with it the referenced
		/// operator, from being stripped.
		/// </summary>
		[Preserve]
		public static void PossessAimInterruption_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void PossessAimInterruption_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The operands are passed positionally as the operator's left and right arguments,
			// both null.
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void PossessAimInterruption_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}


		/// <summary>
		/// The implicit bool conversion on a null UnityEngine.Object gives false. That value is
		/// computed and discarded.
		/// </summary>
		[Preserve]
		public static void DemoGUI_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void DemoGUI_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void DemoGUI_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			// The typed two-operand invoker is rebuilt in each stub, because no invoker instance
			// is shared between methods.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Like every stub, this one needs no prior call and leaves no state behind, so the stubs
		/// can be called in any order.
		/// </summary>
		[Preserve]
		public static void DemoReactivator_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void DemoReactivator_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			// Two nulls compare equal under UnityEngine.Object's ==, so the traced result here is
			// true.
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void DemoReactivator_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The conversion binds to UnityEngine.Object's operator. The prefix does not select a
		/// different type.
		/// </summary>
		[Preserve]
		public static void SetAnimatorTrigger_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetAnimatorTrigger_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void SetAnimatorTrigger_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			// The target-only Invoke call references the second overload for the two-operand
			// instantiation.
			invoker.Invoke(null);
		}


		/// <summary>
		/// Same conversion pattern. Keep the cast, the construction and both Invoke calls together,
		/// because each one references a different member.
		/// </summary>
		[Preserve]
		public static void AutoDestroy_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void AutoDestroy_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void AutoDestroy_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			// The two-operand invoker matches !=, which has the same (UnityEngine.Object,
			// UnityEngine.Object) to bool signature as ==.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// A null operand makes the bool conversion return false. The stub never reads it.
		/// </summary>
		[Preserve]
		public static void AutoHideRenderer_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void AutoHideRenderer_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The null target then both null operands, in declaration order, select the typed
			// Invoke overload.
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void AutoHideRenderer_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// A repeated conversion stub with one UnityEngine.Object parameter type and a bool return
		/// type.
		/// </summary>
		[Preserve]
		public static void AutoScale_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void AutoScale_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void AutoScale_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			// Inequality of two nulls is false. That is the traced value, and it is discarded.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}



		/// <summary>
		/// The [Preserve] attribute comes from the UnityEngine.Scripting namespace imported at the
		/// top of the file.
		/// </summary>
		[Preserve]
		public static void EnableByDefineSymbols_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void EnableByDefineSymbols_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void EnableByDefineSymbols_op_Inequality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			bool _ = _obj0 != _obj1;
			// This is the same invoker instantiation as the equality stubs, with one null target
			// and two null operands.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The conversion stub follows the same pattern: the cast binds the operator, and the
		/// invoker mirrors its signature.
		/// </summary>
		[Preserve]
		public static void EnvironmentAutoUpdate_op_Implicit()
		{
			UnityEngine.Object _obj0 = null;
			bool _ = (bool)_obj0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void EnvironmentAutoUpdate_op_Equality()
		{
			UnityEngine.Object _obj0 = null;
			UnityEngine.Object _obj1 = null;
			// For two nulls the equality operator yields true. As in every stub, the value is
			// discarded once the operator has been referenced.
			bool _ = _obj0 == _obj1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, _obj0, _obj1);
			invoker.Invoke(null);
		}
	}


}
