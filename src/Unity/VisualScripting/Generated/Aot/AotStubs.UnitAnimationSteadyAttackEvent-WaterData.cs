/*
 * Builds null UnityEngine.Object locals, applies UnityEngine.Object's ==, != and bool conversion
 * operators to them, and then creates and calls StaticFunctionInvoker instances whose type
 * arguments match each operator's signature. Every result is thrown away. What matters is that
 * these operator calls and closed generic invoker types appear in compiled code, and [Preserve] on
 * the class and on each method keeps Unity's managed code stripping from removing them. The stubs
 * share no state, none calls another, and no call order is needed. Whatever its name prefix, every
 * stub works only on UnityEngine.Object operands, so each stub has one of just three shapes: ==,
 * != or a bool cast.
 */
using System;
using System.Linq.Expressions;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
	[Preserve]
	public partial class AotStubs
		{
			/// <summary>
			/// Exercises UnityEngine.Object's == operator on two locals.
			/// default(UnityEngine.Object) is null because the type is a reference type, so no live
			/// object or scene is involved.
			/// </summary>
			[Preserve]
			public static void UnitAnimationSteadyAttackEvent_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// Unity's overloaded == treats two null operands as equal, so ignored is true
				// here. The variable only gives the comparison somewhere to go.
				bool ignored = arg0 == arg1;
				// The invoker is closed over <UnityEngine.Object, UnityEngine.Object, bool>, the
				// same shape as the operator: two object parameters and a bool result. Its
				// constructor gets null instead of a method.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// Passes null as the target, since a static function has no instance, followed by
				// both typed arguments.
				new_0.Invoke(null, arg0, arg1);
				// Also calls the target-only overload, so both Invoke signatures of this closed
				// generic type are referenced from code.
				new_0.Invoke(null);
			}

			/// <summary>
			/// Same as the equality stub above, with != in place of ==. The invoker's type
			/// arguments stay the same because != also maps two objects to a bool.
			/// </summary>
			[Preserve]
			public static void UnitAnimationSteadyAttackEvent_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// For two null operands Unity's != returns false, the negation of the == case.
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// The (bool) cast invokes UnityEngine.Object's implicit bool conversion. The cast is
			/// written out explicitly, but it is the implicit operator that satisfies it.
			/// </summary>
			[Preserve]
			public static void SetItemSetPressed_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// A null UnityEngine.Object converts to false. Unity's conversion also gives false
				// for an object that has been destroyed, not only for a null reference.
				bool ignored = (bool)arg0;
				// Takes only two type arguments, one object parameter and the bool result,
				// matching the conversion's one-argument signature.
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				// Single-argument overload: a null target plus the one object being converted.
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// The operands are typed UnityEngine.Object whatever the name prefix says, so this
			/// stub references the same operator as the first equality stub.
			/// </summary>
			[Preserve]
			public static void SetItemSetPressed_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// Both sides are null, so this comparison also evaluates to true.
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality counterpart. None of these stubs calls another, so renaming or removing
			/// one of the three for a prefix leaves the other two unaffected.
			/// </summary>
			[Preserve]
			public static void SetItemSetPressed_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// Both null, so the result is false.
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub again; its body is identical to SetItemSetPressed_op_Implicit.
			/// </summary>
			[Preserve]
			public static void UI_CustomUnitToggle_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				// Closed over <UnityEngine.Object, bool>. A differently shaped invoker would
				// reference a different generic instantiation.
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub; the operands and invoker are unchanged from the earlier equality
			/// stubs.
			/// </summary>
			[Preserve]
			public static void UI_CustomUnitToggle_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// The three-argument call lines up with the invoker's type parameters: the target
				// first, then arg0 and arg1 as UnityEngine.Object.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			[Preserve]
			public static void UI_CustomUnitToggle_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// Evaluates to false, because neither operand refers to an object and two nulls
				// are not unequal.
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub whose local starts as null, so the cast below yields false.
			/// </summary>
			[Preserve]
			public static void AdaptiveTrajectory_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				// Only the one-argument Invoke overload fits the <UnityEngine.Object, bool>
				// invoker. The two-argument form used elsewhere belongs to the three-type invoker.
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Operator overloads are static, so nothing in this stub needs an instance of any
			/// component.
			/// </summary>
			[Preserve]
			public static void AdaptiveTrajectory_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// Same null-to-null comparison; true.
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub for this prefix, the same shape as the ones before it.
			/// </summary>
			[Preserve]
			public static void AdaptiveTrajectory_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				// The invoker's type arguments must stay in step with the operator: two
				// UnityEngine.Object parameters and a bool result.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub; the local is never assigned anything other than null.
			/// </summary>
			[Preserve]
			public static void ButtonHotkey_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				// The target-only call passes no object argument at all, unlike the call before
				// it.
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub. Here too the compared values are UnityEngine.Object and not a more
			/// derived type.
			/// </summary>
			[Preserve]
			public static void ButtonHotkey_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// Target null, then the two null operands, in the invoker's parameter order.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub. The result, false for two nulls, is stored and then ignored.
			/// </summary>
			[Preserve]
			public static void ButtonHotkey_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub: one local, one cast, then one invoker and two Invoke calls.
			/// </summary>
			[Preserve]
			public static void LocalizedImage_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// null becomes false through Unity's bool operator.
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub, unchanged apart from its name.
			/// </summary>
			[Preserve]
			public static void LocalizedImage_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				// Uses the same closed invoker type as every equality and inequality stub in the
				// class.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub. Keep its invoker's type arguments matched to the != operator's
			/// two-object, bool signature.
			/// </summary>
			[Preserve]
			public static void LocalizedImage_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub, in the same pattern as the ones above.
			/// </summary>
			[Preserve]
			public static void LocalizedText_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				// The target-only overload again, so that signature is referenced for this stub as
				// well.
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub. Comparing two nulls gives true.
			/// </summary>
			[Preserve]
			public static void LocalizedText_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; the operator is UnityEngine.Object's != overload, not reference
			/// inequality.
			/// </summary>
			[Preserve]
			public static void LocalizedText_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub: a (bool) cast of a null object, giving false.
			/// </summary>
			[Preserve]
			public static void LocalizeResize_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				// The invoker has one parameter type and a bool return, like the cast above.
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub in the usual two-local form.
			/// </summary>
			[Preserve]
			public static void LocalizeResize_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// true, since both sides hold null.
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub. The result is false, and nothing reads ignored afterwards.
			/// </summary>
			[Preserve]
			public static void LocalizeResize_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				// Same three-type invoker as the equality stub just before.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub; Preserve on the method keeps it from being stripped.
			/// </summary>
			[Preserve]
			public static void ButtonReplaceMaterial_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// Both the cast and the invoker below work on UnityEngine.Object itself.
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub: two null locals, ==, then the invoker calls.
			/// </summary>
			[Preserve]
			public static void ButtonReplaceMaterial_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// Target-and-arguments overload with all three values null.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; two nulls are not unequal, so this yields false.
			/// </summary>
			[Preserve]
			public static void ButtonReplaceMaterial_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub. The local is default(UnityEngine.Object), which is null.
			/// </summary>
			[Preserve]
			public static void MeshMaterialReplace_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				// Null target and a null argument for the single-parameter overload.
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub, the same as its siblings.
			/// </summary>
			[Preserve]
			public static void MeshMaterialReplace_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// Unity's == returns true for this null pair.
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub closing out this prefix.
			/// </summary>
			[Preserve]
			public static void MeshMaterialReplace_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub. Although the prefix names a button type, the operand is still
			/// UnityEngine.Object.
			/// </summary>
			[Preserve]
			public static void customButton_ButtonSpriteReplace_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// false, because the operand is null.
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub for the same prefix.
			/// </summary>
			[Preserve]
			public static void customButton_ButtonSpriteReplace_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// The first argument is the invoker's target; arg0 and arg1 follow as the
				// operator's operands.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; its result is discarded like all the others.
			/// </summary>
			[Preserve]
			public static void customButton_ButtonSpriteReplace_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub; the same body as customButton_ButtonSpriteReplace_op_Implicit.
			/// </summary>
			[Preserve]
			public static void UI_ButtonSpriteReplace_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				// Single-argument Invoke overload.
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub; the operand type is not narrowed to anything the prefix names.
			/// </summary>
			[Preserve]
			public static void UI_ButtonSpriteReplace_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// Two nulls, so true.
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; the same invoker shape as the equality stub above it.
			/// </summary>
			[Preserve]
			public static void UI_ButtonSpriteReplace_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub, applying the cast to a null object.
			/// </summary>
			[Preserve]
			public static void AutoHideGameObject_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				// A null target is passed because the operator being mirrored is static.
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub for this prefix.
			/// </summary>
			[Preserve]
			public static void AutoHideGameObject_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// UnityEngine.Object's == operator, which gives true here.
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; the result is false.
			/// </summary>
			[Preserve]
			public static void AutoHideGameObject_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub; there is only one operand, so the invoker needs just two type
			/// arguments.
			/// </summary>
			[Preserve]
			public static void FloatingData_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// null converts to false.
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub using the shared three-type invoker.
			/// </summary>
			[Preserve]
			public static void FloatingData_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// Both null operands are passed through after the null target.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; the same signature as the equality stub.
			/// </summary>
			[Preserve]
			public static void FloatingData_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub.
			/// </summary>
			[Preserve]
			public static void FloatingObj_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				// <UnityEngine.Object, bool>, the conversion's parameter and result types.
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub comparing two null locals.
			/// </summary>
			[Preserve]
			public static void FloatingObj_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub for this prefix; != on two nulls is false.
			/// </summary>
			[Preserve]
			public static void FloatingObj_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				// This invoker is constructed with null, like every other invoker in the class.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub; the name prefix has no bearing on the object type used.
			/// </summary>
			[Preserve]
			public static void KillParticleIfEnd_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// false for a null object.
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub; true for two nulls.
			/// </summary>
			[Preserve]
			public static void KillParticleIfEnd_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// Invoke with the null target and both operands.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub, unchanged from the pattern above.
			/// </summary>
			[Preserve]
			public static void KillParticleIfEnd_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub in the usual form.
			/// </summary>
			[Preserve]
			public static void VertexSplashTest_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				// One-argument Invoke overload.
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub; the operands are UnityEngine.Object, as elsewhere.
			/// </summary>
			[Preserve]
			public static void VertexSplashTest_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; false, since both sides are null.
			/// </summary>
			[Preserve]
			public static void VertexSplashTest_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// The same three-type invoker as in the equality stub.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Conversion stub whose body matches VertexSplashTest_op_Implicit exactly.
			/// </summary>
			[Preserve]
			public static void VertexSplashTestV2_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// The (bool) cast of null gives false.
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub.
			/// </summary>
			[Preserve]
			public static void VertexSplashTestV2_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				// true for the null pair.
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub for this prefix.
			/// </summary>
			[Preserve]
			public static void VertexSplashTestV2_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Bool-conversion stub; a null operand, giving false.
			/// </summary>
			[Preserve]
			public static void Water_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				// Null target plus the single null argument.
				new_0.Invoke(null, arg0);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Equality stub with the same two-null comparison.
			/// </summary>
			[Preserve]
			public static void Water_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				// The three-argument overload, matching the <UnityEngine.Object,
				// UnityEngine.Object, bool> type arguments.
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Inequality stub; != on two nulls gives false.
			/// </summary>
			[Preserve]
			public static void Water_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Last bool-conversion stub. Its operand, cast and invoker follow the same pattern as
			/// the first.
			/// </summary>
			[Preserve]
			public static void WaterData_op_Implicit()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				// null converts to false.
				bool ignored = (bool)arg0;
				StaticFunctionInvoker<UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0);
				// The target-only overload, closing out this stub's references.
				new_0.Invoke(null);
			}

			/// <summary>
			/// Last equality stub; two nulls compare true.
			/// </summary>
			[Preserve]
			public static void WaterData_op_Equality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 == arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}

			/// <summary>
			/// Last inequality stub. Its result is false, and like every stub here it returns
			/// nothing and changes no state.
			/// </summary>
			[Preserve]
			public static void WaterData_op_Inequality()
			{
				UnityEngine.Object arg0 = default(UnityEngine.Object);
				UnityEngine.Object arg1 = default(UnityEngine.Object);
				bool ignored = arg0 != arg1;
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> new_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
				new_0.Invoke(null, arg0, arg1);
				new_0.Invoke(null);
			}
		}
}
