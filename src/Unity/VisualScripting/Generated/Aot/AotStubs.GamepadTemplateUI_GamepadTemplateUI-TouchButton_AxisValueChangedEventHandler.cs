/*
 * Stub methods that name UnityEngine.Object's equality, inequality and bool-conversion operators,
 * both by using each operator directly and by closing StaticFunctionInvoker over that operator's
 * signature. This lets an ahead-of-time build such as IL2CPP keep code for those invoker
 * instantiations, which visual scripting can reach only through reflection. Each stub is marked
 * [Preserve], so managed code stripping keeps the stub and every type and member its body
 * references. The stubs share no state and need no call order. Every local is null and every
 * result is discarded, so the point of each body is which types and overloads it mentions, not
 * what it computes. Each body has one of two shapes: a one-operand conversion to bool, or a
 * two-operand comparison that returns bool.
 */
using UnityEngine;
using UnityEngine.Scripting;
using Unity;
using Unity.VisualScripting;
using System;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Equality stub. The name prefix changes from stub to stub, but the body always uses the
		/// == operator inherited from UnityEngine.Object. That operator's signature is (Object,
		/// Object) returning bool.
		/// </summary>
		[Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_GamepadTemplateUI_op_Equality()
		{
			// Both handles are null, so the comparison below takes Unity's null path. Two null
			// references compare equal, so the result is true.
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			// The if body is empty, so the statement does nothing except call the user-defined
			// op_Equality. Removing the comparison would remove that reference to the operator.
			if (leftHandle == rightHandle) { }

			// The invoker is given null instead of a method, so it only fixes the generic
			// arguments. Those are the two operand types followed by the bool result.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The static operator needs no instance, so the target is null; both operands follow.
			invoker0.Invoke(null, leftHandle, rightHandle);
			// The shorter call form is used as well, so this Invoke overload is also referenced
			// for this closed type.
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Inequality stub. op_Inequality is a separate operator method from op_Equality, so it
		/// gets its own stub with the same shape.
		/// </summary>
		[Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_GamepadTemplateUI_op_Inequality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			// Both handles are null, so != gives false, the negation of the true result in the
			// equality stub.
			if (leftHandle != rightHandle) { }

			// This is the same closed invoker type as in the equality stub, because both operators
			// take two UnityEngine.Object values and return bool.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for UnityEngine.Object's implicit bool operator. It takes one operand,
		/// which is why this invoker has two type arguments rather than three.
		/// </summary>
		[Preserve]
		public static void DigitalRubyShared_DemoAsteroidScript_op_Implicit()
		{
			UnityEngine.Object value = null;

			// Using the object as an if condition calls the implicit conversion, which returns
			// false for this null value. Unity's conversion also returns false for a destroyed
			// object that is still referenced, which a plain reference check against null would
			// not do.
			if (value) { }

			// The type arguments are the single Object operand and the bool result.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_DemoAsteroidScript_op_Equality()
		{
			// These stubs name the operands x and y, while others use leftHandle and rightHandle.
			// The names do not change the operator or the types referenced.
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			// Unity's == also treats a destroyed object as equal to null, so here it would be true
			// even if one side were a destroyed object instead of null.
			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_DemoAsteroidScript_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			// With x and y both null, this evaluates to false.
			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The DemoScript stubs repeat the DemoAsteroidScript trio line for line; only the method
		/// names differ. A change to one stub shape should therefore be made across every stub of
		/// that shape.
		/// </summary>
		[Preserve]
		public static void DigitalRubyShared_DemoScript_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_DemoScript_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_DemoScript_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_FingersScript_op_Implicit()
		{
			UnityEngine.Object value = null;

			// The null value converts to false, so the if body would be skipped even if it held
			// statements.
			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_FingersScript_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_FingersScript_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// GameGesture's comparison stubs use leftHandle and rightHandle, and its conversion stub
		/// uses value. Either way the referenced operators are the same UnityEngine.Object ones.
		/// </summary>
		[Preserve]
		public static void DigitalRubyShared_GameGesture_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_GameGesture_op_Equality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			// Null compared with null is true here, just as in the GamepadTemplateUI equality
			// stub.
			if (leftHandle == rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void DigitalRubyShared_GameGesture_op_Inequality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			if (leftHandle != rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Each RPGCharacterAnims type, from GUIControls through RPGCharacterWeaponController, gets
		/// one conversion, one equality and one inequality stub, in that order.
		/// </summary>
		[Preserve]
		public static void RPGCharacterAnims_GUIControls_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			// The null target comes first and value is the single operand, which matches the
			// one-operand operator.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_GUIControls_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			// Both operands are null, so this is true; the result is dropped because the body is
			// empty.
			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_GUIControls_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_IKHands_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_IKHands_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_IKHands_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The RPGCharacterController trio uses the same null operands, so its three results are
		/// false, true and false in turn.
		/// </summary>
		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterController_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterController_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterController_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The RPGCharacterInputController conversion gets a null value, so it evaluates to false.
		/// </summary>
		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterInputController_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterInputController_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterInputController_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The RPGCharacterMovementController stubs keep the x and y naming in their comparison
		/// pair.
		/// </summary>
		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterMovementController_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterMovementController_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterMovementController_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The RPGCharacterWeaponController conversion takes one operand, like every conversion
		/// stub here.
		/// </summary>
		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterWeaponController_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterWeaponController_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void RPGCharacterAnims_RPGCharacterWeaponController_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The Photon_Realtime_Demo_ConnectAndJoinRandomLb stubs follow the conversion, equality
		/// and inequality order, with value, x and y as locals.
		/// </summary>
		[Preserve]
		public static void Photon_Realtime_Demo_ConnectAndJoinRandomLb_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Photon_Realtime_Demo_ConnectAndJoinRandomLb_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			// Two nulls again, so == is true and the empty body is skipped.
			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Photon_Realtime_Demo_ConnectAndJoinRandomLb_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Here the local is named exists. The conversion still receives a null UnityEngine.Object
		/// and returns false.
		/// </summary>
		[Preserve]
		public static void Tester_GrassMapTest_op_Implicit()
		{
			UnityEngine.Object exists = null;

			if (exists) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, exists);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Tester_GrassMapTest_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			// The Tester_GrassMapTest comparisons use x and y, unlike the exists name in its
			// conversion stub.
			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Tester_GrassMapTest_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Tester_MeshTest has the same three stubs as Tester_GrassMapTest, including the exists
		/// local in the conversion.
		/// </summary>
		[Preserve]
		public static void Tester_MeshTest_op_Implicit()
		{
			UnityEngine.Object exists = null;

			if (exists) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, exists);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Tester_MeshTest_op_Equality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			if (x == y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Tester_MeshTest_op_Inequality()
		{
			UnityEngine.Object x = null;
			UnityEngine.Object y = null;

			// With both sides null, this is false.
			if (x != y) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, x, y);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The PropertyProvider stubs keep the same bodies despite their long names. A name's
		/// length has no bearing on which types the body references.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_AxisCalibration_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_AxisCalibration_op_Equality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			// leftHandle == rightHandle on two nulls is true, the same result as in every other
			// equality stub here.
			if (leftHandle == rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_AxisCalibration_op_Inequality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			// The inequality on two nulls is false.
			if (leftHandle != rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the CustomControllerElementSelector provider; its null operand
		/// converts to false.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementSelector_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementSelector_op_Equality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			// Equality on two null handles, true.
			if (leftHandle == rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementSelector_op_Inequality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			if (leftHandle != rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The CustomControllerElementTargetSetForFloat provider gets the same trio; its null value
		/// converts to false.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementTargetSetForFloat_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementTargetSetForFloat_op_Equality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			if (leftHandle == rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerElementTargetSetForFloat_op_Inequality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			if (leftHandle != rightHandle) { }

			// Same closed three-argument invoker as in each other comparison stub.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// The CustomControllerSelector conversion also sees a null value and yields false.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerSelector_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerSelector_op_Equality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			if (leftHandle == rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_Data_CustomControllerSelector_op_Inequality()
		{
			UnityEngine.Object leftHandle = null;
			UnityEngine.Object rightHandle = null;

			// Both handles are null, so this is false.
			if (leftHandle != rightHandle) { }

			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, leftHandle, rightHandle);
			invoker0.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for the TouchButton AxisValueChangedEventHandler provider. Like the
		/// others, its null operand means only the types it names matter.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_AxisValueChangedEventHandler_op_Implicit()
		{
			UnityEngine.Object value = null;

			if (value) { }

			// Two type arguments, one UnityEngine.Object operand and a bool result, as in every
			// conversion stub.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(null, value);
			// Both call forms are used here too, so each Invoke overload of this closed invoker is
			// referenced.
			invoker0.Invoke(null);
		}

	}
}
