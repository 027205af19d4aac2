/*
 * Declares parameterless static methods that each apply one UnityEngine operator to default-valued
 * operands, then build a StaticFunctionInvoker closed over that operator's parameter and return
 * types and call Invoke on it with and without arguments. The methods share no state and return
 * nothing. Each result goes into a discard and each invoker is dropped, so all a stub leaves
 * behind is the set of operator and generic instantiations it names. Most component types get
 * three stubs: the implicit bool conversion, equality and inequality. Those operators are declared
 * on UnityEngine.Object, so the locals are typed as UnityEngine.Object and the component name
 * appears only in the method name. The RaycastHit2D stub is the one that closes the invoker over a
 * struct instead of a class. The bare disable turns off every warning up to the restore at the
 * end, and the specific codes below repeat some of them by name.
 */
#pragma warning disable
#pragma warning disable CS0219 // Unused local variable.
#pragma warning disable CS0612 // Obsolete
#pragma warning disable CS1591 // XML documentation
#pragma warning disable CS3021 // Attribute does not need to be CLS compliant
#pragma warning disable CS4014 // Call not awaited
#pragma warning disable IDE1006 // Naming rule violation

namespace Unity.VisualScripting.Generated.Aot
{
	using global::System;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.Collections.ObjectModel;
	using global::System.ComponentModel;
	using global::System.IO;
	using global::System.Linq;
	using global::System.Reflection;
	using global::Unity.VisualScripting;
	using global::Newtonsoft.Json;
	using global::UnityEngine;
	using global::UnityEngine.SceneManagement;
	using global::UnityEngine.UI;
	using global::UnityEngine.Rendering;
	using global::UnityEngine.Networking;
	using global::UnityEngine.Scripting;
	using global::UnityEngine.EventSystems;
	using global::UnityEngine.Audio;
	using global::UnityEngine.AI;
	using global::UnityEngine.Video;

	/// <summary>
	/// AOT stubs, in a class that no one references, which will force AOT code generation of all
	/// necessary types for generic subclasses and reflection invocations. Unity AOT code generation
	/// does not account for references inside non-generic methods, members or constructors, except
	/// in the case of reflection invocations.
	/// </summary>
	public partial class AotStubs
	{
		/// <summary>
		/// PreserveAttribute from UnityEngine.Scripting keeps this method through managed code
		/// stripping even when nothing in the build calls it.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Rigidbody_op_Inequality()
		{
			// default for a reference type is null, so lhs and rhs both start as null; only their
			// static type matters, because it selects which operator overload the next lines name.
			UnityEngine.Object lhs = default;
			// rhs is declared separately rather than reusing lhs, so the comparison below reads as
			// the two-operand operator with distinct arguments.
			UnityEngine.Object rhs = default;
			// The discard turns the comparison into a statement that still binds
			// op_Inequality(Object, Object); with two nulls, UnityEngine.Object's override treats
			// them as equal, so the result would be false.
			_ = lhs != rhs;
			// Type arguments mirror the operator signature: the two operand types come first and
			// the bool return type last, giving StaticFunctionInvoker<Object, Object, bool> for
			// bool op_Inequality(Object, Object).
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			// The leading null fills the target slot, since a static operator has no instance, and
			// lhs and rhs follow in operand order, matching the invoker's two argument type
			// parameters.
			invoker1.Invoke(null, lhs, rhs);
			// This second call passes only the target, so it names a different Invoke overload on
			// the same closed type, and both overloads are referenced for it.
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Collider's three stubs start here; the conversion they name is op_Implicit(Object)
		/// returning bool, declared on UnityEngine.Object rather than on Collider.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Collider_op_Implicit()
		{
			// A single operand suffices for the conversion, and its default value is null.
			UnityEngine.Object exists = default;
			// The explicit cast makes the implicit bool conversion appear in the code; on a null
			// UnityEngine.Object it yields false.
			_ = (bool)exists;
			// Two type arguments here, one operand and the bool result, match the one-parameter
			// conversion, unlike the three used for the comparison stubs.
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			// The operand follows the null target, in the same slot order as the invoker's single
			// argument type parameter.
			invoker1.Invoke(null, exists);
			// As with the comparison stubs, the target-only overload is named as well.
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Equality stub: binds op_Equality(Object, Object); two null operands compare equal, so
		/// the result here would be true.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Collider_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			// This is the same closed type, StaticFunctionInvoker<Object, Object, bool>, as the
			// inequality stubs use, because both operators share one signature.
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Inequality for Collider repeats the first method's body exactly; only the method name
		/// differs.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Collider_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CharacterController stubs reuse the UnityEngine.Object overloads, so the conversion
		/// named is again op_Implicit(Object).
		/// </summary>
		[Preserve]
		public static void UnityEngine_CharacterController_op_Implicit()
		{
			UnityEngine.Object exists = default;
			// null converts to false here as well; the value is irrelevant unless the method is
			// run.
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CharacterController equality, with the same two-null operands and the same closed
		/// invoker type as every other equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CharacterController_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CharacterController inequality; the expression and the invoker are identical to the
		/// Collider version.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CharacterController_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// MeshCollider stubs, again typed through UnityEngine.Object, follow the conversion,
		/// equality and inequality order.
		/// </summary>
		[Preserve]
		public static void UnityEngine_MeshCollider_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// MeshCollider equality: lhs == rhs binds UnityEngine.Object's overload because both
		/// locals are declared with that type.
		/// </summary>
		[Preserve]
		public static void UnityEngine_MeshCollider_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// MeshCollider inequality closes the three-stub group for this type.
		/// </summary>
		[Preserve]
		public static void UnityEngine_MeshCollider_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CapsuleCollider implicit conversion; the cast and the two-argument invoker match the
		/// earlier conversion stubs.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CapsuleCollider_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CapsuleCollider equality, using operands typed UnityEngine.Object and a bool result.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CapsuleCollider_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CapsuleCollider inequality; with both operands null the != result would be false.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CapsuleCollider_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// BoxCollider conversion stub; the single operand is a null UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void UnityEngine_BoxCollider_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// BoxCollider equality, with the same signature bool op_Equality(Object, Object) as the
		/// others.
		/// </summary>
		[Preserve]
		public static void UnityEngine_BoxCollider_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// BoxCollider inequality, identical in body to every other != stub in this class.
		/// </summary>
		[Preserve]
		public static void UnityEngine_BoxCollider_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// SphereCollider conversion; (bool) on null gives false.
		/// </summary>
		[Preserve]
		public static void UnityEngine_SphereCollider_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// SphereCollider equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_SphereCollider_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// SphereCollider inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_SphereCollider_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// ConstantForce follows the same three-stub pattern, though it is a component rather than
		/// a collider; the types involved are still UnityEngine.Object and bool.
		/// </summary>
		[Preserve]
		public static void UnityEngine_ConstantForce_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// ConstantForce equality.
		/// </summary>
		[Preserve]
		public static void UnityEngine_ConstantForce_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// ConstantForce inequality.
		/// </summary>
		[Preserve]
		public static void UnityEngine_ConstantForce_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// The Joint stubs start here, with the base class first and then HingeJoint, SpringJoint,
		/// FixedJoint, CharacterJoint and ConfigurableJoint, each with the same three methods.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Joint_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Joint equality, binding op_Equality(Object, Object).
		/// </summary>
		[Preserve]
		public static void UnityEngine_Joint_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Joint inequality, binding op_Inequality(Object, Object).
		/// </summary>
		[Preserve]
		public static void UnityEngine_Joint_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// HingeJoint conversion stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_HingeJoint_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// HingeJoint equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_HingeJoint_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// HingeJoint inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_HingeJoint_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// SpringJoint conversion stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_SpringJoint_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// SpringJoint equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_SpringJoint_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// SpringJoint inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_SpringJoint_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// FixedJoint conversion stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_FixedJoint_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// FixedJoint equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_FixedJoint_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// FixedJoint inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_FixedJoint_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CharacterJoint conversion stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CharacterJoint_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CharacterJoint equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CharacterJoint_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CharacterJoint inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CharacterJoint_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// ConfigurableJoint conversion stub, the last of the 3D joint group.
		/// </summary>
		[Preserve]
		public static void UnityEngine_ConfigurableJoint_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// ConfigurableJoint equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_ConfigurableJoint_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// ConfigurableJoint inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_ConfigurableJoint_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// RaycastHit2D declares its own implicit bool conversion, so this stub names that struct
		/// operator rather than UnityEngine.Object's.
		/// </summary>
		[Preserve]
		public static void UnityEngine_RaycastHit2D_op_Implicit()
		{
			// RaycastHit2D is a struct, so default is a zero-filled value, not null, and its
			// collider reference is null.
			UnityEngine.RaycastHit2D exists = default;
			// The struct's conversion reports whether a collider was hit, so this default value
			// converts to false.
			_ = (bool)exists;
			// Closing the invoker over a value type makes a distinct instantiation,
			// StaticFunctionInvoker<RaycastHit2D, bool>; under IL2CPP, value-type generic
			// instantiations get their own generated code instead of sharing the reference-type
			// version.
			var invoker1 = new StaticFunctionInvoker<UnityEngine.RaycastHit2D, bool>(default);
			// The struct is passed by value after the null target.
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// The 2D physics group starts with Rigidbody2D and uses the UnityEngine.Object overloads
		/// again.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Rigidbody2D_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Rigidbody2D equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Rigidbody2D_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Rigidbody2D inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Rigidbody2D_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Collider2D conversion stub, the base of the 2D collider stubs that follow.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Collider2D_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Collider2D equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Collider2D_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// Collider2D inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Collider2D_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CustomCollider2D conversion stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CustomCollider2D_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CustomCollider2D equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CustomCollider2D_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CustomCollider2D inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CustomCollider2D_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CircleCollider2D conversion stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CircleCollider2D_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CircleCollider2D equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CircleCollider2D_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CircleCollider2D inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CircleCollider2D_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CapsuleCollider2D conversion stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CapsuleCollider2D_op_Implicit()
		{
			UnityEngine.Object exists = default;
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CapsuleCollider2D equality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CapsuleCollider2D_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// CapsuleCollider2D inequality stub.
		/// </summary>
		[Preserve]
		public static void UnityEngine_CapsuleCollider2D_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// EdgeCollider2D conversion stub, still typed through UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void UnityEngine_EdgeCollider2D_op_Implicit()
		{
			UnityEngine.Object exists = default;
			// With exists null, the cast yields false.
			_ = (bool)exists;
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, exists);
			invoker1.Invoke(null);
		}
		/// <summary>
		/// EdgeCollider2D equality stub, the last method in this part of the class.
		/// </summary>
		[Preserve]
		public static void UnityEngine_EdgeCollider2D_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			// With both operands null, Unity's == override treats them as the same missing object
			// and returns true.
			_ = lhs == rhs;
			// Operands go in declaration order, lhs then rhs, after the null target.
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
			invoker1.Invoke(null, lhs, rhs);
			// The target-only overload call ends the stub; the invoker is discarded when the
			// method returns.
			invoker1.Invoke(null);
		}
	}
}

#pragma warning restore
