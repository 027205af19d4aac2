/*
 * Declares parameterless static stub methods, each marked with Unity's Preserve attribute, whose
 * bodies put direct references to UnityEngine.Object operators and to closed StaticFunctionInvoker
 * generic types into compiled code for Visual Scripting's ahead-of-time builds. Every stub
 * declares default UnityEngine.Object locals, applies one operator (==, != or the conversion to
 * bool), builds an invoker over the matching parameter and return types, and calls Invoke twice.
 * The stubs share no state, need no call order and discard every result. Method names are grouped
 * by handler name, and most groups have three stubs: conversion, equality, inequality.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	using UnityEngine.Scripting;

	public partial class AotStubs
	{
		/// <summary>
		/// Preserve keeps Unity's managed code stripping from removing this method, and so keeps
		/// every member its body references, even though no method in this class calls it.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_AxisValueChangedEventHandler_op_Equality()
		{
			// Both locals are default, so null, and UnityEngine.Object's == treats two nulls as
			// equal, making r0 true. r0 is not read: the comparison is written out so the operator
			// is referenced directly, while the invoker over <Object, Object, bool> makes that
			// closed generic type appear in compiled code, along with both Invoke call shapes.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59602 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59602.Invoke(null, param0, param1);	__invoker59602.Invoke(null);
		}

		/// <summary>
		/// Inequality is a separate operator method from equality, so it gets its own stub and its
		/// own direct reference.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_AxisValueChangedEventHandler_op_Inequality()
		{
			// With both operands null, != yields false. The invoker is the same closed generic
			// type as in the equality stub; only the operator reference differs.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59603 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59603.Invoke(null, param0, param1);	__invoker59603.Invoke(null);
		}

		/// <summary>
		/// First single-operand stub: its invoker has two type arguments, &lt;Object, bool&gt;, a
		/// different closed generic type from the one used by the binary-operator stubs.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonDownEventHandler_op_Implicit()
		{
			// The cast calls UnityEngine.Object's implicit bool conversion, which is true only for
			// an object that is not null and not destroyed; param0 is null here, so r0 is false.
			// Invoke(null, param0) matches the invoker's one-operand shape.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59604 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59604.Invoke(null, param0);	__invoker59604.Invoke(null);
		}

		/// <summary>
		/// From this group on, each handler name gets the same three stubs in the same order:
		/// conversion to bool, then ==, then !=.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonDownEventHandler_op_Equality()
		{
			// The operands are typed UnityEngine.Object whatever the method name says, so this
			// references exactly the same operator as the equality stub at the top.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59605 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59605.Invoke(null, param0, param1);	__invoker59605.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonDownEventHandler_op_Inequality()
		{
			// Same body as the other inequality stubs apart from the invoker's local name; locals
			// only need unique names within their own method.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59606 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59606.Invoke(null, param0, param1);	__invoker59606.Invoke(null);
		}

		/// <summary>
		/// Preserve is applied per method, so a stub added without it would not be covered by this
		/// attribute.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonUpEventHandler_op_Implicit()
		{
			// The second call, Invoke(null), passes only the target argument, so a call shape
			// without operand arguments is referenced next to the typed one before it.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59607 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59607.Invoke(null, param0);	__invoker59607.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonUpEventHandler_op_Equality()
		{
			// As in every equality stub, r0 is true here because both operands start as default
			// null.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59608 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59608.Invoke(null, param0, param1);	__invoker59608.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonUpEventHandler_op_Inequality()
		{
			// Only the two Invoke calls depend on an earlier statement, the invoker construction;
			// the operator result feeds nothing, so the first statement could be reordered without
			// effect.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59609 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59609.Invoke(null, param0, param1);	__invoker59609.Invoke(null);
		}

		/// <summary>
		/// Each handler name keeps its own stub even where the body matches another exactly, so the
		/// method names map one to one onto handler name and operator.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonValueChangedEventHandler_op_Implicit()
		{
			// For UnityEngine.Object this conversion also gives false for a destroyed object that
			// is still referenced, unlike a plain null test; with a null operand it gives false.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59610 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59610.Invoke(null, param0);	__invoker59610.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonValueChangedEventHandler_op_Equality()
		{
			// == between UnityEngine.Object values is true when both refer to the same object or
			// both are null or destroyed; two nulls give true here.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59611 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59611.Invoke(null, param0, param1);	__invoker59611.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchButton_ButtonValueChangedEventHandler_op_Inequality()
		{
			// != is the negation of ==, so with two null operands it returns false.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59612 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59612.Invoke(null, param0, param1);	__invoker59612.Invoke(null);
		}

		/// <summary>
		/// The TouchInteractable groups use the same UnityEngine.Object operand type, so the
		/// members they reference do not change with the owner name.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchInteractable_InteractionStateTransitionEventHandler_op_Implicit()
		{
			// Same <Object, bool> invoker type as every conversion stub; declaring it again in
			// each method keeps each stub complete on its own.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59613 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59613.Invoke(null, param0);	__invoker59613.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchInteractable_InteractionStateTransitionEventHandler_op_Equality()
		{
			// Equality for the interaction-state group, following the same three statements as
			// every other equality stub.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59614 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59614.Invoke(null, param0, param1);	__invoker59614.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchInteractable_InteractionStateTransitionEventHandler_op_Inequality()
		{
			// Here r0 is false, since param0 and param1 are both null.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59615 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59615.Invoke(null, param0, param1);	__invoker59615.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchInteractable_VisibilityChangedEventHandler_op_Implicit()
		{
			// Conversion for the visibility group: null operand, so r0is false, and the
			// single-operand invoker shape is referenced again.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59616 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59616.Invoke(null, param0);	__invoker59616.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchInteractable_VisibilityChangedEventHandler_op_Equality()
		{
			// The null argument to the constructor and the null target passed to Invoke mean no
			// object instance is involved; the stub only needs the types and calls to appear in
			// compiled code.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59617 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59617.Invoke(null, param0, param1);	__invoker59617.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchInteractable_VisibilityChangedEventHandler_op_Inequality()
		{
			// Inequality closes the TouchInteractable groups; the TouchJoystick groups that follow
			// keep the identical layout.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59618 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59618.Invoke(null, param0, param1);	__invoker59618.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_StickPositionChangedEventHandler_op_Implicit()
		{
			// First TouchJoystick stub; its conversion and invoker match the ones above, since the
			// operand type is still UnityEngine.Object.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59619 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59619.Invoke(null, param0);	__invoker59619.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_StickPositionChangedEventHandler_op_Equality()
		{
			// Two default operands again, so == yields true.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59620 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59620.Invoke(null, param0, param1);	__invoker59620.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_StickPositionChangedEventHandler_op_Inequality()
		{
			// Both operands null, so != yields false; its invoker type matches the equality
			// stub's.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59621 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59621.Invoke(null, param0, param1);	__invoker59621.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TapEventHandler_op_Implicit()
		{
			// Conversion stub for the joystick tap group; r0 is false for the null operand.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59622 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59622.Invoke(null, param0);	__invoker59622.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TapEventHandler_op_Equality()
		{
			// Equality for the joystick tap group; a later group has the same tap name under a
			// different owner, and its stubs are distinct methods with their own full names.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59623 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59623.Invoke(null, param0, param1);	__invoker59623.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TapEventHandler_op_Inequality()
		{
			// Inequality, mirroring the equality stub above with the operator swapped.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59624 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59624.Invoke(null, param0, param1);	__invoker59624.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchEndedEventHandler_op_Implicit()
		{
			// Touch-ended group starts with the bool conversion, keeping the conversion, equality,
			// inequality order.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59625 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59625.Invoke(null, param0);	__invoker59625.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchEndedEventHandler_op_Equality()
		{
			// Equality with two null operands: r0 is true.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59626 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59626.Invoke(null, param0, param1);	__invoker59626.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchEndedEventHandler_op_Inequality()
		{
			// Inequality with two null operands: r0 is false.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59627 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59627.Invoke(null, param0, param1);	__invoker59627.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchStartedEventHandler_op_Implicit()
		{
			// Touch-started conversion; the one-operand Invoke call passes param0 after the null
			// target, the same order as the binary stubs use for their two operands.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59628 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59628.Invoke(null, param0);	__invoker59628.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchStartedEventHandler_op_Equality()
		{
			// Binary invoker with three type arguments: two operand types followed by the bool
			// result type.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59629 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59629.Invoke(null, param0, param1);	__invoker59629.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_TouchStartedEventHandler_op_Inequality()
		{
			// Inequality for the touch-started group; identical in shape to every other != stub.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59630 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59630.Invoke(null, param0, param1);	__invoker59630.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_ValueChangedEventHandler_op_Implicit()
		{
			// Value-changed conversion closes the TouchJoystick conversion stubs; r0 is false for
			// the null operand.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59631 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59631.Invoke(null, param0);	__invoker59631.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_ValueChangedEventHandler_op_Equality()
		{
			// Equality for the joystick value-changed group; both operands default to null, so r0
			// is true.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59632 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59632.Invoke(null, param0, param1);	__invoker59632.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchJoystick_ValueChangedEventHandler_op_Inequality()
		{
			// Last TouchJoystick stub; the TouchPad groups below repeat the same triple.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59633 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59633.Invoke(null, param0, param1);	__invoker59633.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_PressDownEventHandler_op_Implicit()
		{
			// TouchPad press-down conversion: the bool cast of a null UnityEngine.Object gives
			// false.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59634 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59634.Invoke(null, param0);	__invoker59634.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_PressDownEventHandler_op_Equality()
		{
			// Equality stub; the comparison runs before the invoker is built, but neither
			// statement uses the other's value.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59635 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59635.Invoke(null, param0, param1);	__invoker59635.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_PressDownEventHandler_op_Inequality()
		{
			// Inequality stub for press-down; two nulls, so false.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59636 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59636.Invoke(null, param0, param1);	__invoker59636.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_PressUpEventHandler_op_Implicit()
		{
			// Press-up conversion, same single-operand invoker shape as the press-down stub.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59637 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59637.Invoke(null, param0);	__invoker59637.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_PressUpEventHandler_op_Equality()
		{
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59638 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59638.Invoke(null, param0, param1);	__invoker59638.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_PressUpEventHandler_op_Inequality()
		{
			// Here r0 is false, since both operands are null.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59639 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59639.Invoke(null, param0, param1);	__invoker59639.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_TapEventHandler_op_Implicit()
		{
			// TouchPad tap conversion, a separate method from the joystick tap stubs because the
			// full method name differs.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59640 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59640.Invoke(null, param0);	__invoker59640.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_TapEventHandler_op_Equality()
		{
			// Equality on two default operands gives true.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59641 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59641.Invoke(null, param0, param1);	__invoker59641.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_TapEventHandler_op_Inequality()
		{
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59642 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59642.Invoke(null, param0, param1);	__invoker59642.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_ValueChangedEventHandler_op_Implicit()
		{
			// Last TouchPad group begins; the conversion returns false for the null operand.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59643 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59643.Invoke(null, param0);	__invoker59643.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_ValueChangedEventHandler_op_Equality()
		{
			// Equality stub for the TouchPad value-changed group; r0 is true.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59644 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59644.Invoke(null, param0, param1);	__invoker59644.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_ComponentControls_TouchPad_ValueChangedEventHandler_op_Inequality()
		{
			// Inequality ends the TouchPad groups; the PlayerController groups that follow use the
			// same operand type.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59645 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59645.Invoke(null, param0, param1);	__invoker59645.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_AxisValueChangedHandler_op_Implicit()
		{
			// PlayerController axis conversion: same <Object, bool> invoker and the same false
			// result for the null operand.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59646 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59646.Invoke(null, param0);	__invoker59646.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_AxisValueChangedHandler_op_Equality()
		{
			// Equality for the PlayerController axis group, with r0 true for two nulls.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 == param1; var __invoker59647 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59647.Invoke(null, param0, param1);	__invoker59647.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_AxisValueChangedHandler_op_Inequality()
		{
			// Inequality for the same group, with r0 false for two nulls.
			UnityEngine.Object param0 = default; UnityEngine.Object param1 = default; var r0 = param0 != param1; var __invoker59648 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null); __invoker59648.Invoke(null, param0, param1);	__invoker59648.Invoke(null);
		}

		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_ButtonStateChangedHandler_op_Implicit()
		{
			// Final stub and the only member of its group: just the conversion to bool, with no
			// equality or inequality stub following it here.
			UnityEngine.Object param0 = default; var r0 = (System.Boolean)param0;var __invoker59649 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null); __invoker59649.Invoke(null, param0);	__invoker59649.Invoke(null);
		}
	}
}
