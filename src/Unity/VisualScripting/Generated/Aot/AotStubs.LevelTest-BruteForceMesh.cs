/*
 * Holds static methods that each apply one UnityEngine.Object operator to default operands: the
 * implicit bool conversion, == or !=. Each method then builds a StaticFunctionInvoker closed over
 * that operator's parameter and return types and calls Invoke on it. The methods are void and keep
 * nothing beyond their locals, so their effect is the operator methods and closed generic types
 * they name in compiled code, which ahead-of-time compilation can then see. They share no state
 * and need no call order. They come in groups of three, a name prefix plus op_Implicit,
 * op_Equality or op_Inequality. Every group uses UnityEngine.Object, not the prefixed type, so the
 * groups differ only in name.
 */
namespace Unity.VisualScripting.Generated.Aot
{
using System;
using UnityEngine.Scripting;

public partial class AotStubs
{
	/// <summary>
	/// Preserve from UnityEngine.Scripting stops Unity's managed code stripping from removing this
	/// method even though nothing here calls it. Without it, the stripper could drop the method and
	/// with it the operator and generic references in its body.
	/// </summary>
	[Preserve]
	public static void LevelTest_op_Implicit() // (UnityEngine.Object a)bool
	{
		// default gives null for this reference type, so the cast below runs on a null operand.
		UnityEngine.Object a = default;
		// The explicit cast binds to UnityEngine.Object's implicit bool operator, the op_Implicit
		// in the method name. With a null a it yields false, and o_a1 is not read again.
		var o_a1 = (bool)a;
		// The type arguments list the parameter type first and the return type last, mirroring the
		// trailing signature comment: (UnityEngine.Object a)bool becomes <UnityEngine.Object,
		// bool>. The constructor gets null where a method to wrap would go.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		// The leading null stands for the target instance, which a static function does not have;
		// a follows as the single argument.
		f_a2.Invoke(null, a);
		// Calling with only the target binds to a different Invoke overload, so both overloads on
		// this closed type appear in compiled code.
		f_a2.Invoke(null);
	}

	/// <summary>
	/// Same pattern as the conversion stub, here for the two-operand equality operator; Preserve
	/// again keeps the method through stripping.
	/// </summary>
	[Preserve]
	public static void LevelTest_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		// Both operands default to null.
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Unity overloads == for UnityEngine.Object, so this binds to op_Equality rather than
		// plain reference comparison; two null operands give true.
		var o_a1 = a == b;
		// Three type arguments here: two UnityEngine.Object parameters, then the bool result,
		// matching (UnityEngine.Object a, UnityEngine.Object b)bool.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		// Null target first, then a and b in the operator's parameter order.
		f_a2.Invoke(null, a, b);
		// The target-only overload, referenced for this three-argument closed type as well.
		f_a2.Invoke(null);
	}

	/// <summary>
	/// Inequality stub, the third member of each group.
	/// </summary>
	[Preserve]
	public static void LevelTest_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// != binds to op_Inequality; with both operands null it yields false, the negation of the
		// equality result.
		var o_a1 = a != b;
		// This is the same closed invoker type as in the equality stub, since the two operators
		// share one signature.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// The SmoothCameraOrbit group repeats the LevelTest group line for line on UnityEngine.Object,
	/// so it names the same operators and invoker types.
	/// </summary>
	[Preserve]
	public static void SmoothCameraOrbit_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		// A null a casts to false here as well.
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void SmoothCameraOrbit_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Both operands are null, so == yields true.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void SmoothCameraOrbit_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Both operands are null, so != yields false.
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// Each group keeps the same three-method shape: conversion, equality, inequality.
	/// </summary>
	[Preserve]
	public static void UnluckFlagGUI_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		// Two type arguments for the one-parameter conversion: input then bool output.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void UnluckFlagGUI_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		// Three type arguments for the two-parameter equality operator.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void UnluckFlagGUI_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		// Inequality shares the equality operator's signature, so its invoker has the same three
		// type arguments.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// Another copy of the conversion stub; only the method name differs from the groups above.
	/// </summary>
	[Preserve]
	public static void UnluckFPS_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		// Static call shape: null target, then the single operand.
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void UnluckFPS_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Operands default to null; the comparison gives true.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void UnluckFPS_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		// Operands are passed in declaration order, a then b.
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// The UnluckAnimatedMesh group follows the same shape on UnityEngine.Object.
	/// </summary>
	[Preserve]
	public static void UnluckAnimatedMesh_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		// The invoker is built with null in place of a wrapped method, as in every stub.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void UnluckAnimatedMesh_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Unity's == binds here, not reference equality.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void UnluckAnimatedMesh_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		// The target-only Invoke call closes each stub.
		f_a2.Invoke(null);
	}

	/// <summary>
	/// The csDemoScenceControl group reuses the conversion pattern unchanged.
	/// </summary>
	[Preserve]
	public static void csDemoScenceControl_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		// null casts to false through the implicit bool operator.
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void csDemoScenceControl_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// null == null under Unity's operator gives true.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void csDemoScenceControl_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// null != null gives false.
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// The csLightControl group, identical in body to the groups above.
	/// </summary>
	[Preserve]
	public static void csLightControl_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		// Null target, then a.
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void csLightControl_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		// The overload taking only the target.
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void csLightControl_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// The csMouseOrbit group repeats the conversion stub.
	/// </summary>
	[Preserve]
	public static void csMouseOrbit_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void csMouseOrbit_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Equality on two null operands.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void csMouseOrbit_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Inequality on two null operands.
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// DestroyEffect group; as in every group, UnityEngine.Object is the operand type, not the
	/// prefixed name.
	/// </summary>
	[Preserve]
	public static void DestroyEffect_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		// <UnityEngine.Object, bool> matches (UnityEngine.Object a)bool.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void DestroyEffect_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		// <UnityEngine.Object, UnityEngine.Object, bool> matches the two-operand signature.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void DestroyEffect_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// The LightFlicker group, same three stubs.
	/// </summary>
	[Preserve]
	public static void LightFlicker_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void LightFlicker_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// The result in o_a1 is true and is not read again.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void LightFlicker_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// The result in o_a1 is false and is not read again.
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// demo_scene_control group, name used as it stands.
	/// </summary>
	[Preserve]
	public static void demo_scene_control_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		// Same closed conversion invoker type as in every group.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void demo_scene_control_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void demo_scene_control_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// fire_wiggle group, same shape.
	/// </summary>
	[Preserve]
	public static void fire_wiggle_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void fire_wiggle_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		// Equality invoker over two operands and a bool result.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void fire_wiggle_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// flickering group, same shape.
	/// </summary>
	[Preserve]
	public static void flickering_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void flickering_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void flickering_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// != on the null operands gives false.
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// CameraControl group, same shape.
	/// </summary>
	[Preserve]
	public static void CameraControl_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		// Static target is null; a is the only argument.
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void CameraControl_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void CameraControl_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// FighterAnimationDemo group, same shape.
	/// </summary>
	[Preserve]
	public static void FighterAnimationDemo_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void FighterAnimationDemo_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// == on the null operands gives true.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void FighterAnimationDemo_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// CameraController group, distinct from CameraControl by name only; the bodies match.
	/// </summary>
	[Preserve]
	public static void CameraController_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void CameraController_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		// Same three-type-argument invoker as the other equality stubs.
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void CameraController_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// PerfectLookAt group, same shape.
	/// </summary>
	[Preserve]
	public static void PerfectLookAt_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		// Target-only overload again.
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void PerfectLookAt_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void PerfectLookAt_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// Gravity group, same shape.
	/// </summary>
	[Preserve]
	public static void Gravity_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void Gravity_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void Gravity_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// SimpleStateMachine group, same shape.
	/// </summary>
	[Preserve]
	public static void SimpleStateMachine_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void SimpleStateMachine_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		// Null target, then a and b.
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void SimpleStateMachine_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// BruteForceMesh group, the last in the class, with the same three stubs.
	/// </summary>
	[Preserve]
	public static void BruteForceMesh_op_Implicit() // (UnityEngine.Object a)bool
	{
		UnityEngine.Object a = default;
		// A null a casts to false.
		var o_a1 = (bool)a;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a);
		f_a2.Invoke(null);
	}

	[Preserve]
	public static void BruteForceMesh_op_Equality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Two null operands compare equal, giving true.
		var o_a1 = a == b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		f_a2.Invoke(null);
	}

	/// <summary>
	/// Final inequality stub; Preserve keeps it through stripping like the rest.
	/// </summary>
	[Preserve]
	public static void BruteForceMesh_op_Inequality() // (UnityEngine.Object a, UnityEngine.Object b)bool
	{
		UnityEngine.Object a = default;
		UnityEngine.Object b = default;
		// Two null operands give false under !=.
		var o_a1 = a != b;
		var f_a2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
		f_a2.Invoke(null, a, b);
		// The target-only Invoke call on the last stub.
		f_a2.Invoke(null);
	}
}
}
