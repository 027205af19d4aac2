/*
 * Keeps Unity's object comparison and truth-test operators, and the Visual Scripting invoker types
 * that wrap them, in ahead-of-time builds. It does this by writing out concrete uses of them. Each
 * stub is a static method of the partial AotStubs class and is marked so that code stripping keeps
 * it. Its body builds two null UnityEngine.Object locals and applies one operator: the implicit
 * bool conversion, == or !=. It then builds a StaticFunctionInvoker closed over matching type
 * arguments and calls both Invoke forms on it. The stubs share no state and can run in any order.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Events;
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
	{
			/// <summary>
			/// PreserveAttribute tells Unity's managed code stripping to keep this method even
			/// though nothing in this file calls it. Without it, the stub and every generic use
			/// inside it could be removed before ahead-of-time compilation.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_CommonInterface_CatchFireActivateGameObject_op_Inequality(){
			// Both operands are typed as UnityEngine.Object and not as the type named in the
			// method. The comparison therefore binds to the operator declared on
			// UnityEngine.Object, which is the one the named type inherits.
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			// The result is stored only so that the operator appears as a real call. If the stub
			// ran, null != null would give false.
			var g= k0 != k1;
			// This closes StaticFunctionInvoker over two Object parameters and a Boolean result,
			// which is the shape of a binary comparison operator. On ahead-of-time platforms a
			// closed generic type needs to appear in compiled code to get native code. The
			// constructor receives null, so the instance is not bound to any particular method.
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			// Both Invoke forms are referenced: one with a null target and both arguments, and one
			// with only the target. This way each call path on this closed invoker type is
			// compiled for the same instantiation.
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// This stub handles the unary case, the implicit conversion to bool, and so uses a
			/// one-parameter invoker shape.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Flag_Flag_op_Implicit(){
			UnityEngine.Object k0 = null;
			// The explicit cast goes through UnityEngine.Object's implicit bool operator. That
			// operator yields false for a null reference, so with k0 null, g would be false.
			var g= (Boolean)k0;
			// A single Object parameter and a Boolean result mirror the conversion operator's
			// signature. This is a different closed type from the three-argument invoker used by
			// the comparison stubs.
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			// The argument count must match the invoker's parameter count, which here is a null
			// target plus one operand.
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			/// <summary>
			/// The equality stub pairs the == operator with the same three-argument invoker
			/// instantiation as the inequality stubs.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Flag_Flag_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			// UnityEngine.Object's == treats two null references as equal, so this expression
			// would evaluate to true.
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The inequality stub uses the same StaticFunctionInvoker&lt;Object, Object,
			/// Boolean&gt; closure as the equality stub above. Only the operator applied on its
			/// first lines differs.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Flag_Flag_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// From here on, every named type gets the same three stubs: implicit conversion,
			/// equality and inequality. Their bodies match the ones above line for line.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_EnvDestructable_op_Implicit(){
			UnityEngine.Object k0 = null;
			// Because the operand is declared as UnityEngine.Object, this conversion compiles to
			// the same operator call as in every other Implicit stub.
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			/// <summary>
			/// Equality and inequality each have their own preserved stub, so removing one leaves
			/// the other's operator reference in place.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_EnvDestructable_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_EnvDestructable_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The method name is the only thing that distinguishes this stub from the other
			/// Implicit stubs. If you rename it, keep it static, parameterless and marked with
			/// PreserveAttribute.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_EnvFlammable_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_EnvFlammable_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			// Changing the operand type to the named type would make this line bind to whatever
			// operator that type exposes, and would change which generic instantiation the next
			// line needs.
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_EnvFlammable_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The stubs take no parameters and return nothing, so running one changes no state
			/// outside its own locals.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_StoneWall_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_StoneWall_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Env_StoneWall_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The implicit, equality and inequality stubs for each type can be reordered freely,
			/// because no stub depends on another having run.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionDataLoader_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionDataLoader_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionDataLoader_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The one-parameter invoker here and the three-parameter invoker in the next two stubs
			/// are separate closed generic types, and each needs its own use in code.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionInfo_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionInfo_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionInfo_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// Each stub keeps its own PreserveAttribute; the attribute on one method does not
			/// carry over to the next.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionRandom_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionRandom_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_EmotionRandom_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// As in every stub, the null local is enough, because only the presence of the call
			/// matters for compilation, not the operand's value.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_TroopUnitEmotionBase_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_TroopUnitEmotionBase_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_TroopUnitEmotionBase_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// With k0 null the cast below would give false, the same result as in each other
			/// Implicit stub.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_TroopUnitEmotionHelper_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_TroopUnitEmotionHelper_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Emotion_TroopUnitEmotionHelper_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The Core group repeats the pattern. Every stub here closes the invoker over
			/// UnityEngine.Object, not over the type named in the method.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserMove_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserMove_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserMove_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// Passing arguments whose count does not match the invoker's type parameters would not
			/// reference the typed Invoke form this stub is meant to keep.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserSelect_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserSelect_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserSelect_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The three stubs below differ from the Core stubs above only in their names.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserInteractive_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserInteractive_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleUserInteractive_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// Adding a stub for a new type means copying this trio with a new name. The generic
			/// arguments stay Object and Boolean, since the operators are those of
			/// UnityEngine.Object.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleFSMController_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleFSMController_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_BattleFSMController_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// With null operands, the expression in the equality stub that follows would be true
			/// and the one in the inequality stub would be false.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_PossessCombatFSMController_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_PossessCombatFSMController_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Core_PossessCombatFSMController_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The Unit group starts here and follows the same three-stub layout.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_GamePeriodicTroopSpawn_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_GamePeriodicTroopSpawn_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_GamePeriodicTroopSpawn_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// This is the one-argument conversion stub again: one Object local, one cast, one
			/// two-type-argument invoker.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_GameTroopSpawn_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_GameTroopSpawn_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_GameTroopSpawn_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// Method names are used exactly as they stand; their spelling has no effect on which
			/// operator or invoker is referenced.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_UnitselectedIndicator_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_UnitselectedIndicator_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_UnitselectedIndicator_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// Only the conversion to bool is covered here; no other conversion on the named type
			/// is referenced.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_EmotionHotKey_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_EmotionHotKey_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_EmotionHotKey_op_Inequality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 != k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
			/// <summary>
			/// The implicit-conversion stub for the last named type in this file matches all the
			/// others.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_CursorCurrent_op_Implicit(){
			UnityEngine.Object k0 = null;
			var g= (Boolean)k0;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0);
			dk.Invoke(null);
			}
			/// <summary>
			/// This equality stub closes the partial class for this file. Its body is identical to
			/// every other equality stub, and with both operands null, g would be true.
			/// </summary>
			[UnityEngine.Scripting.PreserveAttribute]
			public static void Mivador_Unit_CursorCurrent_op_Equality(){
			UnityEngine.Object k0 = null;
			UnityEngine.Object k1 = null;
			var g= k0 == k1;
			var dk = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, Boolean>(null);
			dk.Invoke(null, k0, k1);
			dk.Invoke(null);
			}
	}
}
