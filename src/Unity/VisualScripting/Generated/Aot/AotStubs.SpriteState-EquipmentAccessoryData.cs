/*
 * Keeps UnityEngine.Object operators and StaticFunctionInvoker instantiations available in an
 * ahead-of-time build. Each public static method carries Preserve so that managed code stripping
 * keeps it, and its body references those operators and invoker calls without using any result.
 * Every body takes the same steps in order: declare default UnityEngine.Object operands, which are
 * null; apply ==, != or the bool conversion and discard the value; construct an invoker from a
 * default MethodInfo; then call Invoke with the operands and again with only a null target. No
 * method touches shared state or calls another, so stubs can be added or removed one at a time.
 */
using UnityEngine;
using Unity.VisualScripting;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve marks this method as a root for Unity's managed code stripping, so it stays in
		/// the build even though no caller is shown. Without the attribute the linker may drop the
		/// method, and with it the references its body makes.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_UI_SpriteState_op_Inequality(){
				// default of a reference type is null, so both operands start out null. Their
				// values never matter, since each result in this body is thrown away.
				UnityEngine.Object SpriteState_lhs = default(UnityEngine.Object);
				UnityEngine.Object SpriteState_rhs = default(UnityEngine.Object);
				// A bare comparison is not a valid C# statement, so the discard assignment is what
				// lets the line compile while still referencing the operator. With two null
				// operands, UnityEngine.Object's != yields false.
				_ = (SpriteState_lhs != SpriteState_rhs);
				// Naming the closed type StaticFunctionInvoker<Object, Object, Boolean> in a
				// constructor call gives the AOT compiler a concrete instantiation to emit. The
				// MethodInfo argument is null, so no actual method is bound to it.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> SpriteState_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The first argument is the target, left null because the invoker wraps a static
				// function. The two operands follow, so this line references the Invoke form that
				// takes arguments.
				SpriteState_invoker.Invoke(null, SpriteState_lhs, SpriteState_rhs);
				// A second call with only the target references the argument-free Invoke form as
				// well. Its return value, like the first one, is ignored.
				SpriteState_invoker.Invoke(null);
		}

		/// <summary>
		/// The conversion stub has one operand instead of two, and its invoker has two type
		/// arguments, Object and Boolean, instead of the three the comparison stubs use.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_UI_Toggle_ToggleEvent_op_Implicit(){
				UnityEngine.Object ToggleEvent_input = default(UnityEngine.Object);
				// The explicit cast goes through UnityEngine.Object's bool conversion: a null
				// reference converts to false and an existing object to true. The discard again
				// keeps the line a legal statement.
				_ = (System.Boolean) ToggleEvent_input;
				// StaticFunctionInvoker<Object, Boolean> is a separate closed type from the
				// three-argument one, so conversion stubs need their own construction for that
				// instantiation to be compiled.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> ToggleEvent_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The null target and single argument match the conversion's single operand.
				ToggleEvent_invoker.Invoke(null, ToggleEvent_input);
				ToggleEvent_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality mirrors the inequality stub at the top, with == in place of !=. Each operator
		/// is a separate static method on UnityEngine.Object, so each needs a reference of its own.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_UI_Toggle_ToggleEvent_op_Equality(){
				UnityEngine.Object ToggleEvent_lhs = default(UnityEngine.Object);
				UnityEngine.Object ToggleEvent_rhs = default(UnityEngine.Object);
				// For the same two nulls, == returns true, the opposite of what != gives them.
				_ = (ToggleEvent_lhs == ToggleEvent_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> ToggleEvent_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				ToggleEvent_invoker.Invoke(null, ToggleEvent_lhs, ToggleEvent_rhs);
				ToggleEvent_invoker.Invoke(null);
		}

		/// <summary>
		/// From ToggleEvent onward, most names get three stubs in a fixed order (conversion,
		/// equality, inequality), so the groups line up when read side by side.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_UI_Toggle_ToggleEvent_op_Inequality(){
				UnityEngine.Object ToggleEvent_lhs = default(UnityEngine.Object);
				UnityEngine.Object ToggleEvent_rhs = default(UnityEngine.Object);
				// Two nulls under != give false, the same trace as the first stub.
				_ = (ToggleEvent_lhs != ToggleEvent_rhs);
				// Each stub builds its own invoker rather than sharing a field, so any single stub
				// can be deleted without touching the rest.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> ToggleEvent_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				ToggleEvent_invoker.Invoke(null, ToggleEvent_lhs, ToggleEvent_rhs);
				ToggleEvent_invoker.Invoke(null);
		}

		/// <summary>
		/// The attribute is written with its full namespace because UnityEngine.Scripting is not
		/// among the using directives above. A bare [Preserve] would not compile unless that using
		/// were added.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_bool2_op_Implicit(){
				// Local names carry the method's subject as a prefix. Locals are scoped to their
				// method, so the same suffixes, such as _input and _invoker, in other stubs never
				// clash.
				UnityEngine.Object bool2_input = default(UnityEngine.Object);
				// Null goes in and false comes out, then the value is discarded, as in every
				// conversion stub.
				_ = (System.Boolean) bool2_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> bool2_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Invoke's return value is not assigned. A method call is already a valid
				// statement, so unlike the operator line above it needs no discard.
				bool2_invoker.Invoke(null, bool2_input);
				bool2_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for this name uses the same three-type invoker as every other comparison stub
		/// in the class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_bool2_op_Equality(){
				UnityEngine.Object bool2_lhs = default(UnityEngine.Object);
				UnityEngine.Object bool2_rhs = default(UnityEngine.Object);
				// Because both operands are typed UnityEngine.Object variables, overload
				// resolution binds this == to that type's operator. Comparing two untyped null
				// literals would bind to plain reference equality instead.
				_ = (bool2_lhs == bool2_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> bool2_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				bool2_invoker.Invoke(null, bool2_lhs, bool2_rhs);
				bool2_invoker.Invoke(null);
		}

		/// <summary>
		/// Only the identifiers differ from the ToggleEvent inequality stub; the operator, invoker
		/// type and call shapes are the same.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_bool2_op_Inequality(){
				UnityEngine.Object bool2_lhs = default(UnityEngine.Object);
				UnityEngine.Object bool2_rhs = default(UnityEngine.Object);
				// This evaluates to false for the two nulls and is discarded.
				_ = (bool2_lhs != bool2_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> bool2_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				bool2_invoker.Invoke(null, bool2_lhs, bool2_rhs);
				bool2_invoker.Invoke(null);
		}

		/// <summary>
		/// This conversion stub follows the one-operand pattern: a single input, the bool cast, a
		/// two-type invoker and two Invoke calls.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_bool2x2_op_Implicit(){
				UnityEngine.Object bool2x2_input = default(UnityEngine.Object);
				_ = (System.Boolean) bool2x2_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> bool2x2_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The target stays null because a static function needs no instance to run on.
				bool2x2_invoker.Invoke(null, bool2x2_input);
				bool2x2_invoker.Invoke(null);
		}

		/// <summary>
		/// The steps run in this order: operands, discarded comparison, invoker, then two Invoke
		/// calls. None uses another's value, so the order only aids reading and could change
		/// without effect.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_bool2x2_op_Equality(){
				UnityEngine.Object bool2x2_lhs = default(UnityEngine.Object);
				UnityEngine.Object bool2x2_rhs = default(UnityEngine.Object);
				// This is true for the two nulls, then discarded.
				_ = (bool2x2_lhs == bool2x2_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> bool2x2_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				bool2x2_invoker.Invoke(null, bool2x2_lhs, bool2x2_rhs);
				bool2x2_invoker.Invoke(null);
		}

		/// <summary>
		/// This inequality stub closes this name's group of three.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_bool2x2_op_Inequality(){
				UnityEngine.Object bool2x2_lhs = default(UnityEngine.Object);
				UnityEngine.Object bool2x2_rhs = default(UnityEngine.Object);
				_ = (bool2x2_lhs != bool2x2_rhs);
				// The constructor argument is default(MethodInfo), which is null because
				// MethodInfo is a class. The invoker is built only so that its closed type appears
				// in the body.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> bool2x2_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				bool2x2_invoker.Invoke(null, bool2x2_lhs, bool2x2_rhs);
				bool2x2_invoker.Invoke(null);
		}

		/// <summary>
		/// Nothing in this conversion stub depends on the stubs before it, so it can be moved or
		/// removed on its own.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_quaternion_op_Implicit(){
				UnityEngine.Object quaternion_input = default(UnityEngine.Object);
				// The conversion gives false for the null input, and the value is discarded.
				_ = (System.Boolean) quaternion_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> quaternion_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				quaternion_invoker.Invoke(null, quaternion_input);
				quaternion_invoker.Invoke(null);
		}

		/// <summary>
		/// This equality stub differs only in names from the earlier equality stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_quaternion_op_Equality(){
				UnityEngine.Object quaternion_lhs = default(UnityEngine.Object);
				UnityEngine.Object quaternion_rhs = default(UnityEngine.Object);
				_ = (quaternion_lhs == quaternion_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> quaternion_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Passing both operands references the argument-taking Invoke; the call's result
				// is not used.
				quaternion_invoker.Invoke(null, quaternion_lhs, quaternion_rhs);
				quaternion_invoker.Invoke(null);
		}

		/// <summary>
		/// The two operands are again separate default variables, so the UnityEngine.Object
		/// operator is the one bound.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Unity_Mathematics_quaternion_op_Inequality(){
				UnityEngine.Object quaternion_lhs = default(UnityEngine.Object);
				UnityEngine.Object quaternion_rhs = default(UnityEngine.Object);
				_ = (quaternion_lhs != quaternion_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> quaternion_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				quaternion_invoker.Invoke(null, quaternion_lhs, quaternion_rhs);
				// The argument-free Invoke call ends the body; the method itself returns nothing.
				quaternion_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_CatapultAimController. The operator is referenced through
		/// UnityEngine.Object, so this body works the same way as every other implicit stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CatapultAimController_op_Implicit(){
				// default leaves the input null, so the conversion on the next line sees no object
				// and yields false.
				UnityEngine.Object LORVIRA_CatapultAimController_input = default(UnityEngine.Object);
				_ = (System.Boolean) LORVIRA_CatapultAimController_input;
				// The invoker and its two calls follow the cast in the same order as in the
				// conversion stubs without summaries, with the same two-type instantiation.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_CatapultAimController_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CatapultAimController_invoker.Invoke(null, LORVIRA_CatapultAimController_input);
				// The target-only call keeps the argument-free Invoke form referenced from this
				// stub too.
				LORVIRA_CatapultAimController_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_CatapultAimController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CatapultAimController_op_Equality(){
				// Both operands are null; under == they compare equal, so the discarded value is
				// true.
				UnityEngine.Object LORVIRA_CatapultAimController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CatapultAimController_rhs = default(UnityEngine.Object);
				_ = (LORVIRA_CatapultAimController_lhs == LORVIRA_CatapultAimController_rhs);
				// This is the same three-type invoker as every comparison stub; only its local
				// name changes.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CatapultAimController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The null target comes first, then lhs and rhs in the order the comparison takes
				// them.
				LORVIRA_CatapultAimController_invoker.Invoke(null, LORVIRA_CatapultAimController_lhs, LORVIRA_CatapultAimController_rhs);
				LORVIRA_CatapultAimController_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_CatapultAimController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CatapultAimController_op_Inequality(){
				UnityEngine.Object LORVIRA_CatapultAimController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CatapultAimController_rhs = default(UnityEngine.Object);
				// != on the two nulls gives false, and the discard keeps the expression a legal
				// statement.
				_ = (LORVIRA_CatapultAimController_lhs != LORVIRA_CatapultAimController_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CatapultAimController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The null target, then both operands, references the argument-taking Invoke form.
				LORVIRA_CatapultAimController_invoker.Invoke(null, LORVIRA_CatapultAimController_lhs, LORVIRA_CatapultAimController_rhs);
				LORVIRA_CatapultAimController_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_CarriableArtilleryAmmo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CarriableArtilleryAmmo_op_Implicit(){
				UnityEngine.Object LORVIRA_CarriableArtilleryAmmo_input = default(UnityEngine.Object);
				// The bool conversion of a null reference gives false, and the value is discarded.
				_ = (System.Boolean) LORVIRA_CarriableArtilleryAmmo_input;
				// The invoker is closed over Object and Boolean, matching the conversion's one
				// input and bool result.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_CarriableArtilleryAmmo_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CarriableArtilleryAmmo_invoker.Invoke(null, LORVIRA_CarriableArtilleryAmmo_input);
				// The target-only call sits alongside the argument call so that both Invoke forms
				// stay referenced.
				LORVIRA_CarriableArtilleryAmmo_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_CarriableArtilleryAmmo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CarriableArtilleryAmmo_op_Equality(){
				UnityEngine.Object LORVIRA_CarriableArtilleryAmmo_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CarriableArtilleryAmmo_rhs = default(UnityEngine.Object);
				// The compared variables have the static type UnityEngine.Object, which decides
				// which operator gets referenced.
				_ = (LORVIRA_CarriableArtilleryAmmo_lhs == LORVIRA_CarriableArtilleryAmmo_rhs);
				// This construction duplicates the other equality stubs' invoker type, so removing
				// this stub alone leaves the instantiation referenced elsewhere in the class.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CarriableArtilleryAmmo_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CarriableArtilleryAmmo_invoker.Invoke(null, LORVIRA_CarriableArtilleryAmmo_lhs, LORVIRA_CarriableArtilleryAmmo_rhs);
				LORVIRA_CarriableArtilleryAmmo_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_CarriableArtilleryAmmo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CarriableArtilleryAmmo_op_Inequality(){
				UnityEngine.Object LORVIRA_CarriableArtilleryAmmo_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CarriableArtilleryAmmo_rhs = default(UnityEngine.Object);
				// This evaluates to false for the nulls; only the operator reference matters.
				_ = (LORVIRA_CarriableArtilleryAmmo_lhs != LORVIRA_CarriableArtilleryAmmo_rhs);
				// The MethodInfo passed is default, so the invoker is built around no real method.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CarriableArtilleryAmmo_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CarriableArtilleryAmmo_invoker.Invoke(null, LORVIRA_CarriableArtilleryAmmo_lhs, LORVIRA_CarriableArtilleryAmmo_rhs);
				LORVIRA_CarriableArtilleryAmmo_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_PossessCameraEffect.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_PossessCameraEffect_op_Implicit(){
				UnityEngine.Object LORVIRA_PossessCameraEffect_input = default(UnityEngine.Object);
				// null converts to false here, and nothing reads the value.
				_ = (System.Boolean) LORVIRA_PossessCameraEffect_input;
				// The conversion invoker is closed over Object and Boolean and built from a null
				// MethodInfo.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_PossessCameraEffect_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_PossessCameraEffect_invoker.Invoke(null, LORVIRA_PossessCameraEffect_input);
				// Neither Invoke call's result is stored, so the stub has no observable output.
				LORVIRA_PossessCameraEffect_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_PossessCameraEffect.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_PossessCameraEffect_op_Equality(){
				UnityEngine.Object LORVIRA_PossessCameraEffect_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_PossessCameraEffect_rhs = default(UnityEngine.Object);
				// == on two nulls gives true, then the value is discarded.
				_ = (LORVIRA_PossessCameraEffect_lhs == LORVIRA_PossessCameraEffect_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_PossessCameraEffect_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Both operands are passed after the null target, in lhs, rhs order, matching the
				// comparison's parameter order.
				LORVIRA_PossessCameraEffect_invoker.Invoke(null, LORVIRA_PossessCameraEffect_lhs, LORVIRA_PossessCameraEffect_rhs);
				LORVIRA_PossessCameraEffect_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_PossessCameraEffect.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_PossessCameraEffect_op_Inequality(){
				UnityEngine.Object LORVIRA_PossessCameraEffect_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_PossessCameraEffect_rhs = default(UnityEngine.Object);
				// != yields false for the same two nulls; the stub keeps the operator for its
				// reference, not for the value.
				_ = (LORVIRA_PossessCameraEffect_lhs != LORVIRA_PossessCameraEffect_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_PossessCameraEffect_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// This call supplies both operands, and the next supplies only the target, so both
				// Invoke forms appear.
				LORVIRA_PossessCameraEffect_invoker.Invoke(null, LORVIRA_PossessCameraEffect_lhs, LORVIRA_PossessCameraEffect_rhs);
				LORVIRA_PossessCameraEffect_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_GameSettings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_GameSettings_op_Implicit(){
				// The single operand is left at default; a conversion has nothing to compare it
				// with.
				UnityEngine.Object LORVIRA_GameSettings_input = default(UnityEngine.Object);
				// A bare cast would not compile as a statement, which is why it is assigned to the
				// discard.
				_ = (System.Boolean) LORVIRA_GameSettings_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_GameSettings_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_GameSettings_invoker.Invoke(null, LORVIRA_GameSettings_input);
				// The second Invoke passes just the target; as elsewhere, neither call's result is
				// stored.
				LORVIRA_GameSettings_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_GameSettings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_GameSettings_op_Equality(){
				UnityEngine.Object LORVIRA_GameSettings_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_GameSettings_rhs = default(UnityEngine.Object);
				// Equality on the two null operands evaluates to true before being discarded.
				_ = (LORVIRA_GameSettings_lhs == LORVIRA_GameSettings_rhs);
				// The invoker is rebuilt locally rather than shared, so this stub depends on no
				// other member.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_GameSettings_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_GameSettings_invoker.Invoke(null, LORVIRA_GameSettings_lhs, LORVIRA_GameSettings_rhs);
				LORVIRA_GameSettings_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_GameSettings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_GameSettings_op_Inequality(){
				UnityEngine.Object LORVIRA_GameSettings_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_GameSettings_rhs = default(UnityEngine.Object);
				// Inequality on the same operands yields false, and the result is thrown away like
				// every other value here.
				_ = (LORVIRA_GameSettings_lhs != LORVIRA_GameSettings_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_GameSettings_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Target null, then lhs and rhs, references the argument-taking Invoke.
				LORVIRA_GameSettings_invoker.Invoke(null, LORVIRA_GameSettings_lhs, LORVIRA_GameSettings_rhs);
				LORVIRA_GameSettings_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_CameraController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraController_op_Implicit(){
				UnityEngine.Object LORVIRA_CameraController_input = default(UnityEngine.Object);
				// Casting the null input to bool gives false.
				_ = (System.Boolean) LORVIRA_CameraController_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_CameraController_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// One argument after the null target matches a conversion's single operand.
				LORVIRA_CameraController_invoker.Invoke(null, LORVIRA_CameraController_input);
				// The closing target-only call completes the pair of Invoke forms for this
				// conversion stub.
				LORVIRA_CameraController_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_CameraController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraController_op_Equality(){
				UnityEngine.Object LORVIRA_CameraController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CameraController_rhs = default(UnityEngine.Object);
				// == on two nulls gives true, then the value is discarded.
				_ = (LORVIRA_CameraController_lhs == LORVIRA_CameraController_rhs);
				// The comparison invoker is constructed again rather than shared, so this stub
				// stands alone.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CameraController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CameraController_invoker.Invoke(null, LORVIRA_CameraController_lhs, LORVIRA_CameraController_rhs);
				LORVIRA_CameraController_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_CameraController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraController_op_Inequality(){
				UnityEngine.Object LORVIRA_CameraController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CameraController_rhs = default(UnityEngine.Object);
				// != returns false for the two default operands, and the discard makes the
				// expression a statement.
				_ = (LORVIRA_CameraController_lhs != LORVIRA_CameraController_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CameraController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CameraController_invoker.Invoke(null, LORVIRA_CameraController_lhs, LORVIRA_CameraController_rhs);
				// The argument-free form follows the argument call, as in every stub here.
				LORVIRA_CameraController_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_CameraControllerMobile.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraControllerMobile_op_Implicit(){
				UnityEngine.Object LORVIRA_CameraControllerMobile_input = default(UnityEngine.Object);
				// The conversion yields false for the null input and is discarded.
				_ = (System.Boolean) LORVIRA_CameraControllerMobile_input;
				// This is the same Object-to-Boolean instantiation as the other conversion stubs,
				// named locally.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_CameraControllerMobile_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CameraControllerMobile_invoker.Invoke(null, LORVIRA_CameraControllerMobile_input);
				LORVIRA_CameraControllerMobile_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_CameraControllerMobile.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraControllerMobile_op_Equality(){
				UnityEngine.Object LORVIRA_CameraControllerMobile_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CameraControllerMobile_rhs = default(UnityEngine.Object);
				// Two null UnityEngine.Object operands compare equal, so this is true before the
				// discard.
				_ = (LORVIRA_CameraControllerMobile_lhs == LORVIRA_CameraControllerMobile_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CameraControllerMobile_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The null target is followed by both operands; the returned object is ignored.
				LORVIRA_CameraControllerMobile_invoker.Invoke(null, LORVIRA_CameraControllerMobile_lhs, LORVIRA_CameraControllerMobile_rhs);
				LORVIRA_CameraControllerMobile_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_CameraControllerMobile.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraControllerMobile_op_Inequality(){
				UnityEngine.Object LORVIRA_CameraControllerMobile_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CameraControllerMobile_rhs = default(UnityEngine.Object);
				// For the same inputs, != gives false, the inverse of the equality stub just
				// above.
				_ = (LORVIRA_CameraControllerMobile_lhs != LORVIRA_CameraControllerMobile_rhs);
				// The invoker's MethodInfo is default, so nothing is bound; only the closed
				// generic type matters.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CameraControllerMobile_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CameraControllerMobile_invoker.Invoke(null, LORVIRA_CameraControllerMobile_lhs, LORVIRA_CameraControllerMobile_rhs);
				LORVIRA_CameraControllerMobile_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_CameraTransition.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraTransition_op_Implicit(){
				UnityEngine.Object LORVIRA_CameraTransition_input = default(UnityEngine.Object);
				// The null input converts to false; only the reference to the conversion is kept.
				_ = (System.Boolean) LORVIRA_CameraTransition_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_CameraTransition_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The call passes one operand after the null target and ignores the result.
				LORVIRA_CameraTransition_invoker.Invoke(null, LORVIRA_CameraTransition_input);
				LORVIRA_CameraTransition_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_CameraTransition.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraTransition_op_Equality(){
				UnityEngine.Object LORVIRA_CameraTransition_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CameraTransition_rhs = default(UnityEngine.Object);
				// Equality on two nulls gives true, then the value is discarded.
				_ = (LORVIRA_CameraTransition_lhs == LORVIRA_CameraTransition_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CameraTransition_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The argument-taking Invoke receives the null target and both null operands.
				LORVIRA_CameraTransition_invoker.Invoke(null, LORVIRA_CameraTransition_lhs, LORVIRA_CameraTransition_rhs);
				LORVIRA_CameraTransition_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_CameraTransition.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_CameraTransition_op_Inequality(){
				UnityEngine.Object LORVIRA_CameraTransition_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_CameraTransition_rhs = default(UnityEngine.Object);
				// This gives false for the two nulls, and the discard keeps the line compilable.
				_ = (LORVIRA_CameraTransition_lhs != LORVIRA_CameraTransition_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_CameraTransition_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_CameraTransition_invoker.Invoke(null, LORVIRA_CameraTransition_lhs, LORVIRA_CameraTransition_rhs);
				// The target-only Invoke closes the body.
				LORVIRA_CameraTransition_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_PossessController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_PossessController_op_Implicit(){
				UnityEngine.Object LORVIRA_PossessController_input = default(UnityEngine.Object);
				// The cast of a null UnityEngine.Object to bool gives false.
				_ = (System.Boolean) LORVIRA_PossessController_input;
				// The two-type invoker is built from a null MethodInfo, as in every conversion
				// stub.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_PossessController_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_PossessController_invoker.Invoke(null, LORVIRA_PossessController_input);
				LORVIRA_PossessController_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_PossessController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_PossessController_op_Equality(){
				UnityEngine.Object LORVIRA_PossessController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_PossessController_rhs = default(UnityEngine.Object);
				// This is true for two nulls under UnityEngine.Object's ==, then discarded.
				_ = (LORVIRA_PossessController_lhs == LORVIRA_PossessController_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_PossessController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Both operands go to Invoke in lhs, rhs order after the null target.
				LORVIRA_PossessController_invoker.Invoke(null, LORVIRA_PossessController_lhs, LORVIRA_PossessController_rhs);
				LORVIRA_PossessController_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_PossessController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_PossessController_op_Inequality(){
				UnityEngine.Object LORVIRA_PossessController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_PossessController_rhs = default(UnityEngine.Object);
				// != on the same nulls gives false and is discarded.
				_ = (LORVIRA_PossessController_lhs != LORVIRA_PossessController_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_PossessController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Passing both operands references the argument-taking form; its returned value is
				// unused.
				LORVIRA_PossessController_invoker.Invoke(null, LORVIRA_PossessController_lhs, LORVIRA_PossessController_rhs);
				LORVIRA_PossessController_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_TimeScaleControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_TimeScaleControl_op_Implicit(){
				UnityEngine.Object LORVIRA_TimeScaleControl_input = default(UnityEngine.Object);
				// The null input converts to false, and nothing keeps the result.
				_ = (System.Boolean) LORVIRA_TimeScaleControl_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_TimeScaleControl_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// One operand after the null target matches the conversion's arity.
				LORVIRA_TimeScaleControl_invoker.Invoke(null, LORVIRA_TimeScaleControl_input);
				LORVIRA_TimeScaleControl_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_TimeScaleControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_TimeScaleControl_op_Equality(){
				UnityEngine.Object LORVIRA_TimeScaleControl_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_TimeScaleControl_rhs = default(UnityEngine.Object);
				// The comparison on two default operands evaluates to true.
				_ = (LORVIRA_TimeScaleControl_lhs == LORVIRA_TimeScaleControl_rhs);
				// The three-type invoker is constructed locally, with no MethodInfo behind it.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_TimeScaleControl_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_TimeScaleControl_invoker.Invoke(null, LORVIRA_TimeScaleControl_lhs, LORVIRA_TimeScaleControl_rhs);
				LORVIRA_TimeScaleControl_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_TimeScaleControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_TimeScaleControl_op_Inequality(){
				UnityEngine.Object LORVIRA_TimeScaleControl_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_TimeScaleControl_rhs = default(UnityEngine.Object);
				// Inequality yields false for the two nulls, then the value is thrown away.
				_ = (LORVIRA_TimeScaleControl_lhs != LORVIRA_TimeScaleControl_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_TimeScaleControl_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_TimeScaleControl_invoker.Invoke(null, LORVIRA_TimeScaleControl_lhs, LORVIRA_TimeScaleControl_rhs);
				// The final call passes only the target, keeping the argument-free form
				// referenced.
				LORVIRA_TimeScaleControl_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_SteamCloud.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_SteamCloud_op_Implicit(){
				UnityEngine.Object LORVIRA_SteamCloud_input = default(UnityEngine.Object);
				// The bool conversion of a null reference gives false, discarded at once.
				_ = (System.Boolean) LORVIRA_SteamCloud_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_SteamCloud_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The invoker is called with the null target and the single null input.
				LORVIRA_SteamCloud_invoker.Invoke(null, LORVIRA_SteamCloud_input);
				LORVIRA_SteamCloud_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_SteamCloud.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_SteamCloud_op_Equality(){
				UnityEngine.Object LORVIRA_SteamCloud_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_SteamCloud_rhs = default(UnityEngine.Object);
				// Two null operands under == produce true before the discard.
				_ = (LORVIRA_SteamCloud_lhs == LORVIRA_SteamCloud_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_SteamCloud_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Target, lhs, rhs: the same argument order as every comparison stub.
				LORVIRA_SteamCloud_invoker.Invoke(null, LORVIRA_SteamCloud_lhs, LORVIRA_SteamCloud_rhs);
				LORVIRA_SteamCloud_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_SteamCloud.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_SteamCloud_op_Inequality(){
				UnityEngine.Object LORVIRA_SteamCloud_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_SteamCloud_rhs = default(UnityEngine.Object);
				// The result is false for the nulls; only the operator reference matters.
				_ = (LORVIRA_SteamCloud_lhs != LORVIRA_SteamCloud_rhs);
				// This invoker has the same closed type as every other comparison stub, and it is
				// constructed here again.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_SteamCloud_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_SteamCloud_invoker.Invoke(null, LORVIRA_SteamCloud_lhs, LORVIRA_SteamCloud_rhs);
				LORVIRA_SteamCloud_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_Playlist.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Playlist_op_Implicit(){
				UnityEngine.Object LORVIRA_Playlist_input = default(UnityEngine.Object);
				// A null input converts to false; the value never leaves this line.
				_ = (System.Boolean) LORVIRA_Playlist_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_Playlist_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// One argument after the null target matches the single operand.
				LORVIRA_Playlist_invoker.Invoke(null, LORVIRA_Playlist_input);
				LORVIRA_Playlist_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_Playlist.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Playlist_op_Equality(){
				UnityEngine.Object LORVIRA_Playlist_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_Playlist_rhs = default(UnityEngine.Object);
				// Equality on two default operands gives true, which is discarded.
				_ = (LORVIRA_Playlist_lhs == LORVIRA_Playlist_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_Playlist_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The argument-taking Invoke is referenced with the null target and both nulls.
				LORVIRA_Playlist_invoker.Invoke(null, LORVIRA_Playlist_lhs, LORVIRA_Playlist_rhs);
				LORVIRA_Playlist_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_Playlist.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Playlist_op_Inequality(){
				UnityEngine.Object LORVIRA_Playlist_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_Playlist_rhs = default(UnityEngine.Object);
				// != gives false for two nulls, and the discard keeps the expression a statement.
				_ = (LORVIRA_Playlist_lhs != LORVIRA_Playlist_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_Playlist_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_Playlist_invoker.Invoke(null, LORVIRA_Playlist_lhs, LORVIRA_Playlist_rhs);
				// The target-only call ends the body without using its result.
				LORVIRA_Playlist_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_WFCTilePlaceSound.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_WFCTilePlaceSound_op_Implicit(){
				UnityEngine.Object LORVIRA_WFCTilePlaceSound_input = default(UnityEngine.Object);
				// Casting the null input to bool gives false, then the value is discarded.
				_ = (System.Boolean) LORVIRA_WFCTilePlaceSound_input;
				// The conversion invoker is closed over Object and Boolean, built from a null
				// MethodInfo.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_WFCTilePlaceSound_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_WFCTilePlaceSound_invoker.Invoke(null, LORVIRA_WFCTilePlaceSound_input);
				LORVIRA_WFCTilePlaceSound_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_WFCTilePlaceSound.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_WFCTilePlaceSound_op_Equality(){
				UnityEngine.Object LORVIRA_WFCTilePlaceSound_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_WFCTilePlaceSound_rhs = default(UnityEngine.Object);
				// Two nulls compare equal under ==, so the discarded value is true.
				_ = (LORVIRA_WFCTilePlaceSound_lhs == LORVIRA_WFCTilePlaceSound_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_WFCTilePlaceSound_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// Both operands follow the null target; the call's result is not stored.
				LORVIRA_WFCTilePlaceSound_invoker.Invoke(null, LORVIRA_WFCTilePlaceSound_lhs, LORVIRA_WFCTilePlaceSound_rhs);
				LORVIRA_WFCTilePlaceSound_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_WFCTilePlaceSound.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_WFCTilePlaceSound_op_Inequality(){
				UnityEngine.Object LORVIRA_WFCTilePlaceSound_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_WFCTilePlaceSound_rhs = default(UnityEngine.Object);
				// This is false for two nulls, the inverse of the equality stub just above.
				_ = (LORVIRA_WFCTilePlaceSound_lhs != LORVIRA_WFCTilePlaceSound_rhs);
				// The invoker is constructed again here, so deleting this stub leaves the others
				// unchanged.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_WFCTilePlaceSound_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_WFCTilePlaceSound_invoker.Invoke(null, LORVIRA_WFCTilePlaceSound_lhs, LORVIRA_WFCTilePlaceSound_rhs);
				LORVIRA_WFCTilePlaceSound_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_Test.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Test_op_Implicit(){
				UnityEngine.Object LORVIRA_Test_input = default(UnityEngine.Object);
				// The null input converts to false, discarded.
				_ = (System.Boolean) LORVIRA_Test_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_Test_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The conversion's single operand follows the null target.
				LORVIRA_Test_invoker.Invoke(null, LORVIRA_Test_input);
				LORVIRA_Test_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_Test.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Test_op_Equality(){
				UnityEngine.Object LORVIRA_Test_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_Test_rhs = default(UnityEngine.Object);
				// == on the two default operands evaluates to true.
				_ = (LORVIRA_Test_lhs == LORVIRA_Test_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_Test_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// The argument-taking form is passed the null target, lhs and rhs.
				LORVIRA_Test_invoker.Invoke(null, LORVIRA_Test_lhs, LORVIRA_Test_rhs);
				LORVIRA_Test_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_Test.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Test_op_Inequality(){
				UnityEngine.Object LORVIRA_Test_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_Test_rhs = default(UnityEngine.Object);
				// != yields false for the nulls, and only the reference to the operator matters.
				_ = (LORVIRA_Test_lhs != LORVIRA_Test_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_Test_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_Test_invoker.Invoke(null, LORVIRA_Test_lhs, LORVIRA_Test_rhs);
				// The argument-free Invoke closes the body, as in each stub.
				LORVIRA_Test_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_SpineMouseController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_SpineMouseController_op_Implicit(){
				UnityEngine.Object LORVIRA_SpineMouseController_input = default(UnityEngine.Object);
				// The bool conversion gives false for the null input.
				_ = (System.Boolean) LORVIRA_SpineMouseController_input;
				// This is the same Object-to-Boolean invoker type as every conversion stub, named
				// locally.
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_SpineMouseController_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_SpineMouseController_invoker.Invoke(null, LORVIRA_SpineMouseController_input);
				LORVIRA_SpineMouseController_invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LORVIRA_SpineMouseController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_SpineMouseController_op_Equality(){
				UnityEngine.Object LORVIRA_SpineMouseController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_SpineMouseController_rhs = default(UnityEngine.Object);
				// Two null operands under == give true, then the value is discarded.
				_ = (LORVIRA_SpineMouseController_lhs == LORVIRA_SpineMouseController_rhs);
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_SpineMouseController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				// After the null target, lhs and rhs are passed in comparison order.
				LORVIRA_SpineMouseController_invoker.Invoke(null, LORVIRA_SpineMouseController_lhs, LORVIRA_SpineMouseController_rhs);
				LORVIRA_SpineMouseController_invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LORVIRA_SpineMouseController.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_SpineMouseController_op_Inequality(){
				UnityEngine.Object LORVIRA_SpineMouseController_lhs = default(UnityEngine.Object);
				UnityEngine.Object LORVIRA_SpineMouseController_rhs = default(UnityEngine.Object);
				// != on the same nulls gives false, and the discard makes the line legal.
				_ = (LORVIRA_SpineMouseController_lhs != LORVIRA_SpineMouseController_rhs);
				// A null MethodInfo means no method is bound; the closed generic type is what
				// matters.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> LORVIRA_SpineMouseController_invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_SpineMouseController_invoker.Invoke(null, LORVIRA_SpineMouseController_lhs, LORVIRA_SpineMouseController_rhs);
				LORVIRA_SpineMouseController_invoker.Invoke(null);
		}

		/// <summary>
		/// Truth-test stub for LORVIRA_Equipment_EquipmentAccessoryData. It follows the same
		/// pattern: a Preserve attribute, an operator reference through UnityEngine.Object, and
		/// both Invoke overloads.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Equipment_EquipmentAccessoryData_op_Implicit(){
				UnityEngine.Object LORVIRA_Equipment_EquipmentAccessoryData_input = default(UnityEngine.Object);
				// The cast of the null input through UnityEngine.Object's conversion gives false,
				// and the value is discarded.
				_ = (System.Boolean) LORVIRA_Equipment_EquipmentAccessoryData_input;
				StaticFunctionInvoker<UnityEngine.Object, System.Boolean> LORVIRA_Equipment_EquipmentAccessoryData_invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
				LORVIRA_Equipment_EquipmentAccessoryData_invoker.Invoke(null, LORVIRA_Equipment_EquipmentAccessoryData_input);
				// This target-only call is the last statement; the stub itself returns nothing,
				// and neither Invoke result is kept.
				LORVIRA_Equipment_EquipmentAccessoryData_invoker.Invoke(null);
		}

	}
}
