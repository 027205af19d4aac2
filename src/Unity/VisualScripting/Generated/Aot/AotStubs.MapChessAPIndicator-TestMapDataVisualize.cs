/*
 * Keeps the operators that visual scripting graphs use on a set of map types reachable in an
 * ahead-of-time build. Each type gets up to three static stubs: the implicit bool conversion, ==
 * and !=. None of the types appears in the code, because every stub binds to the operators
 * UnityEngine.Object declares. A stub applies the operator to null locals, builds a
 * StaticFunctionInvoker whose arity matches, and calls both Invoke overloads so the operator and
 * that generic instantiation stay referenced. The stubs share no state and need no call order, and
 * the locals they store are never read again.
 */
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
	/// <summary>
	/// Unity's managed code stripping removes members that nothing references statically. Preserve
	/// keeps this class and each stub in the build even with no caller.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Equality stub for MapChessAPIndicator. The method name joins the type name to
		/// op_Equality, the CLR special name for ==. Every stub below repeats this body and changes
		/// only the operator and whether the invoker takes one or two operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessAPIndicator_op_Equality()
		{
			// The operator is declared on UnityEngine.Object, so the operands are typed as that
			// base rather than as MapChessAPIndicator. Every type below inherits the same operator
			// and reuses these instantiations.
			UnityEngine.Object a = default(UnityEngine.Object);
			// The second null operand makes the expression below a binary ==. The invoker then
			// receives the same pair, so its Invoke argument types match the type arguments
			// Object, Object.
			UnityEngine.Object b = default(UnityEngine.Object);
			// Applying == to two UnityEngine.Object values gives the build a direct reference to
			// the operator. Both locals are null, which the operator counts as equal, so this
			// evaluates to true.
			var byRefUnityBuiltin0 = (a == b);
			// A generic instantiation with a System.Boolean result cannot be generated at runtime
			// under IL2CPP. Naming StaticFunctionInvoker<Object, Object, Boolean> here makes the
			// build emit it. The null MethodInfo only serves to mention the constructor.
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			// The target is null because the operator is static. Passing a and b references the
			// two-argument Invoke overload.
			optimized.Invoke(null, a, b);
			// Passing the target alone references the overload without arguments too, so both
			// overloads stay compiled.
			optimized.Invoke(null);
		}
		/// <summary>
		/// Kept so the != node for MapChessAPIndicator can resolve through the inherited
		/// UnityEngine.Object operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessAPIndicator_op_Inequality()
		{
			// Both operands are typed as UnityEngine.Object, so != binds to the same inherited
			// operator whether or not MapChessAPIndicator is named anywhere.
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			// With both operands null this is false, the inverse of the equality stub above.
			var byRefUnityBuiltin0 = (a != b);
			// != has the same (Object, Object) to Boolean shape as ==, so this is the
			// instantiation the equality stub already names. Naming it again keeps each stub
			// complete on its own.
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			// A null target and two operands, matching how the static operator takes both values
			// as arguments.
			optimized.Invoke(null, a, b);
			// Only the target is passed here, which references the shorter Invoke overload on this
			// same instantiation.
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapChessApIndicatorItem stubs start here. Its existence, == and != checks all come from
		/// UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessApIndicatorItem_op_Implicit()
		{
			// The bool conversion is unary, so only one operand is declared, and it is null.
			UnityEngine.Object a = default(UnityEngine.Object);
			// The cast binds to UnityEngine.Object's implicit bool operator, the existence check.
			// It yields false for null and for a destroyed object, so with a null here the result
			// is false.
			var byRefUnityBuiltin0 = (bool)(a);
			// One argument with a Boolean result is a separate instantiation from the two-argument
			// form used by == and !=. Each needs its own mention.
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			// The static operator again takes a null target, and the single argument reaches the
			// one-argument overload.
			optimized.Invoke(null, a);
			// This completes the same pair of Invoke overloads the binary stubs reference, here on
			// the one-argument instantiation.
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for MapChessApIndicatorItem. The body matches the MapChessAPIndicator equality
		/// stub, because both types reach the operator through UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessApIndicatorItem_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			// With a and b both null this is true. The value is kept in a local that nothing
			// reads.
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapChessApIndicatorItem. Null != null evaluates to false here, the opposite
		/// of the stub just above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessApIndicatorItem_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			// If the generic arguments used the item type instead of UnityEngine.Object, this line
			// would name a different instantiation from the one the operator's signature needs.
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapChesspiece relies on the operators it inherits from UnityEngine.Object. The same
		/// three instantiations cover its existence, == and != checks.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChesspiece_op_Implicit()
		{
			// The existence check starts from a null UnityEngine.Object, so the cast below yields
			// false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			// One type argument for the operand plus Boolean for the result, matching the unary
			// conversion's signature.
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// A destroyed MapChesspiece compares equal to null through this operator, unlike a plain
		/// reference comparison.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChesspiece_op_Equality()
		{
			// The equality stub for MapChesspiece differs from the others only in its method name.
			// The body still binds to UnityEngine.Object's ==.
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			// Null compared with null gives true. A reference to a destroyed piece would also
			// compare equal to null through this operator.
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapChesspiece. It uses the same locals and invoker as equality, and only the
		/// operator changes.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChesspiece_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			// With both operands null the result is false.
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapChessProfile stubs. Its bool check is false once the object is destroyed, even while
		/// a reference to it is still held.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessProfile_op_Implicit()
		{
			// Existence stub for MapChessProfile. Its single operand is UnityEngine.Object, the
			// type that declares the implicit bool operator.
			UnityEngine.Object a = default(UnityEngine.Object);
			// Casting null gives false, which is the same result as for a destroyed profile.
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for MapChessProfile. It references the two-argument instantiation in the
		/// same way as the types above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessProfile_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			// The result is true for two nulls and is not read afterwards.
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for MapChessProfile. Together with the two stubs above, this covers all
		/// three operators for the type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChessProfile_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			// Null != null is false.
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNode stubs. Its existence, == and != checks share the UnityEngine.Object
		/// instantiations named above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNode_op_Implicit()
		{
			// Existence check for MapNode. The null operand makes (bool)a false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			// The one-argument invoker instantiation is shared with every other existence stub in
			// this class.
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for MapNode. Null == null is true, and the local holding that result is
		/// discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNode_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapNode. Its operands are null, so the operator returns false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNode_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeBattle stubs, each mapped to the inherited UnityEngine.Object operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeBattle_op_Implicit()
		{
			// MapNodeBattle existence stub. The body is the unary pattern: one null operand, a
			// cast, a one-argument invoker and two Invoke calls.
			UnityEngine.Object a = default(UnityEngine.Object);
			// The cast binds to the implicit bool operator because a is statically a
			// UnityEngine.Object. With null this gives false.
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for MapNodeBattle. It evaluates to true on the two null operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeBattle_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapNodeBattle. It evaluates to false on the two null operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeBattle_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeBlock stubs. A graph testing a destroyed block for existence gets false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeBlock_op_Implicit()
		{
			// Existence stub for MapNodeBlock. A null reference and a destroyed block both convert
			// to false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for MapNodeBlock, built on the two-argument Boolean invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeBlock_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for MapNodeBlock. It has the same shape as equality with != swapped in.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeBlock_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeEvent stubs for existence, == and !=.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeEvent_op_Implicit()
		{
			// Existence stub for MapNodeEvent. The cast of the null local produces false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for MapNodeEvent. With a = null and b = null, the operator returns true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeEvent_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapNodeEvent. With a = null and b = null, the operator returns false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeEvent_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeEventMgr stubs. Its == and != use the inherited operator, so two destroyed
		/// instances compare equal to null and to each other.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeEventMgr_op_Implicit()
		{
			// Existence stub for MapNodeEventMgr. A destroyed manager held by reference still
			// converts to false here.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for MapNodeEventMgr. Its locals are typed as UnityEngine.Object, which
		/// lets == bind to the inherited operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeEventMgr_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for MapNodeEventMgr. The invoker's generic arguments must stay Object,
		/// Object, Boolean to match != as declared.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeEventMgr_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeLink stubs. The bool check needs the one-argument invoker, and == and != need the
		/// two-argument one.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeLink_op_Implicit()
		{
			// The existence stub for MapNodeLink uses a one-operand body, unlike the two stubs
			// after it.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for MapNodeLink, on the two-argument invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeLink_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapNodeLink. It gives false for two nulls.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeLink_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeLinkGenerate stubs, each resolved through UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeLinkGenerate_op_Implicit()
		{
			// Existence stub for MapNodeLinkGenerate. The null operand converts to false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for MapNodeLinkGenerate. Null equals null, so the stored result is true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeLinkGenerate_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for MapNodeLinkGenerate. The stored result is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeLinkGenerate_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeProfile stubs for existence, == and !=.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeProfile_op_Implicit()
		{
			// Existence stub for MapNodeProfile. The cast and both Invoke calls use the single
			// UnityEngine.Object operand.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for MapNodeProfile, which is the shared UnityEngine.Object equality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeProfile_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapNodeProfile, which is the shared UnityEngine.Object inequality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeProfile_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeSelector stubs. All three operators come from UnityEngine.Object, so no invoker
		/// typed on MapNodeSelector itself is required.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeSelector_op_Implicit()
		{
			// Existence stub for MapNodeSelector. Casting null to bool gives false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for MapNodeSelector. Both operands and both invoker type arguments are
		/// UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeSelector_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for MapNodeSelector. Two nulls give false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeSelector_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// MapNodeTeamSettings stubs for existence, == and !=.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeTeamSettings_op_Implicit()
		{
			// Existence stub for MapNodeTeamSettings. The one-argument body gives false for the
			// null local.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for MapNodeTeamSettings. It is true on null, null.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeTeamSettings_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for MapNodeTeamSettings. It is false on null, null.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapNodeTeamSettings_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// NodeMapCameraController stubs. Its existence check is false for null and for a destroyed
		/// controller.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapCameraController_op_Implicit()
		{
			// Existence stub for NodeMapCameraController. This is the unary conversion with a
			// single null operand.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for NodeMapCameraController. Both invoker overloads are referenced after
		/// the operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapCameraController_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for NodeMapCameraController. The invoker instantiation is the same one
		/// == uses.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapCameraController_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// NodeMapDataSaver stubs, mapped to the inherited operators.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapDataSaver_op_Implicit()
		{
			// Existence stub for NodeMapDataSaver. Converting the null local gives false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for NodeMapDataSaver. Two nulls compare equal.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapDataSaver_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for NodeMapDataSaver. Two nulls are not unequal, so the result is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapDataSaver_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// NodeMapInitializer stubs for existence, == and !=.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapInitializer_op_Implicit()
		{
			// Existence stub for NodeMapInitializer. It follows the same unary pattern as the
			// other existence stubs.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for NodeMapInitializer, using two null UnityEngine.Object operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapInitializer_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for NodeMapInitializer. For a type that gains graph use, these three
		/// bodies can be copied unchanged and only the method names adjusted.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeMapInitializer_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// NodeStateSwitch stubs. They resolve through UnityEngine.Object, as every other type here
		/// does.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeStateSwitch_op_Implicit()
		{
			// Existence stub for NodeStateSwitch. The cast binds to UnityEngine.Object's
			// conversion and gives false for null.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// == stub for NodeStateSwitch. Null == null stores true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeStateSwitch_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// != stub for NodeStateSwitch. Null != null stores false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_NodeStateSwitch_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// OppositeNodeIndicator stubs for existence, == and !=.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_OppositeNodeIndicator_op_Implicit()
		{
			// Existence stub for OppositeNodeIndicator. This is the one-operand body again.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Equality stub for OppositeNodeIndicator, on the two-argument Boolean invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_OppositeNodeIndicator_op_Equality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a == b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// Inequality stub for OppositeNodeIndicator. It has the same locals and invoker as
		/// equality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_OppositeNodeIndicator_op_Inequality()
		{
			UnityEngine.Object a = default(UnityEngine.Object);
			UnityEngine.Object b = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (a != b);
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a, b);
			optimized.Invoke(null);
		}
		/// <summary>
		/// TestMapDataVisualize existence check, using the one-argument Boolean invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_TestMapDataVisualize_op_Implicit()
		{
			// The only stub for TestMapDataVisualize in this class is the bool conversion, so its
			// existence check starts from this null operand and yields false.
			UnityEngine.Object a = default(UnityEngine.Object);
			var byRefUnityBuiltin0 = (bool)(a);
			// This is the one-argument Boolean instantiation that every existence stub above also
			// names.
			var optimized = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
			optimized.Invoke(null, a);
			optimized.Invoke(null);
		}
	}
}
