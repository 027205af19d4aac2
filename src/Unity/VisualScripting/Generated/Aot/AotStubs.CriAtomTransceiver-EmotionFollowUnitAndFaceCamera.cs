#pragma warning disable

namespace Unity.VisualScripting.Generated.Aot
{
	using System;
	using Unity.VisualScripting;
	using UnityEngine;
	using UnityEngine.Scripting;

	public partial class AotStubs
	{
		/// <summary>
		/// Preserve, from UnityEngine.Scripting, keeps this method through managed code stripping.
		/// Nothing in this class calls these methods, so without the attribute the linker could
		/// remove the method and, with it, the only references to the operator and invoker
		/// instantiations inside it.
		/// </summary>
		[Preserve]
		public static void CriAtomTransceiver_op_Implicit()
		{
			// The local is null on purpose: only the type of the expression matters here, not its
			// value. Traced through Unity's operator, a null UnityEngine.Object converts to false.
			// A destroyed object would also give false, because the conversion checks the native
			// side as well as the managed reference.
			UnityEngine.Object temp = null;
			// The result is never read. The cast exists only so that the implicit bool operator on
			// UnityEngine.Object is referenced, which is why the file disables warnings.
			var result = (bool)temp;
			// The type arguments are the operator's parameter type followed by its return type:
			// one UnityEngine.Object in, bool out. This pins the closed generic
			// StaticFunctionInvoker<UnityEngine.Object, bool>. The null constructor argument only
			// serves to name the constructor of that closed type.
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The first argument is the target, which is null because the operator is static and
			// has no instance. It is followed by the single operand.
			exover0.Invoke(null, temp);
			// This second overload passes only the target. Calling both overloads references two
			// separate Invoke signatures on the same closed invoker type.
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriAtomTransceiver_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			// This uses UnityEngine.Object's overloaded ==, not plain reference equality. Traced
			// with both operands null, it yields true. Unity's version also treats a destroyed
			// object as equal to null.
			var result = temp == temp2;
			// There are three type arguments here, two operands and then the bool result, which
			// matches the binary operator's shape. This is a different closed type from the one
			// used by the implicit-bool stub.
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The target is null for the static operator, followed by both operands in order.
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriAtomTransceiver_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			// != is Unity's overloaded inverse of ==. Traced with two null operands, it yields
			// false.
			var result = temp != temp2;
			// The invoker shape is the same as the one used for equality. != is still referenced
			// on its own, because it is a separate operator method.
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// The same three-stub pattern repeats under a new name prefix. The bodies use only
		/// UnityEngine.Object, so the operators they reference are the ones every derived type
		/// inherits from it. The prefix marks which type each stub stands for, not what the code
		/// touches.
		/// </summary>
		[Preserve]
		public static void CriFsServer_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriFsServer_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriFsServer_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// The bodies here are identical to the earlier groups. When you add a type, copy all the
		/// stubs of a group under the new prefix and keep the Preserve attribute on each one.
		/// </summary>
		[Preserve]
		public static void CriManaAmbisonicSource_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaAmbisonicSource_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaAmbisonicSource_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// This group only mirrors the previous ones. If a body is edited, the invoker's type
		/// arguments must still list the operator's parameters and then its return type, or a
		/// different closed type is referenced instead.
		/// </summary>
		[Preserve]
		public static void CriManaMovieController_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMovieController_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMovieController_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		[Preserve]
		public static void CriManaMovieControllerForUI_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMovieControllerForUI_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMovieControllerForUI_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// As elsewhere, the two locals are typed as UnityEngine.Object, not as the type in the
		/// prefix. The operator overloads are therefore resolved against UnityEngine.Object,
		/// whatever the prefix says.
		/// </summary>
		[Preserve]
		public static void CriManaMovieMaterial_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMovieMaterial_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMovieMaterial_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		[Preserve]
		public static void CriManaMoviePlayerHolder_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMoviePlayerHolder_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriManaMoviePlayerHolder_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// Each stub in this group declares fresh locals and touches no field, so it can be called
		/// in any order, or not at all, without affecting the others.
		/// </summary>
		[Preserve]
		public static void CriWareErrorHandler_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriWareErrorHandler_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriWareErrorHandler_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		[Preserve]
		public static void CriWareInitializer_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriWareInitializer_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriWareInitializer_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// The prefix changes again, but the operators referenced do not. The stubs differ from the
		/// earlier groups by name alone.
		/// </summary>
		[Preserve]
		public static void CriMonoBehaviour_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriMonoBehaviour_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriMonoBehaviour_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		[Preserve]
		public static void CriMonoBehaviourManager_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriMonoBehaviourManager_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void CriMonoBehaviourManager_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// This is the first group whose prefix lacks the shared start of the earlier ones. Its
		/// bodies still reference only the UnityEngine.Object operators and the same two invoker
		/// shapes.
		/// </summary>
		[Preserve]
		public static void RailManager_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void RailManager_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void RailManager_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		[Preserve]
		public static void FlatKitDepthNormals_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void FlatKitDepthNormals_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void FlatKitDepthNormals_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// Within a group the order is conversion, then equality, then inequality. Keeping this
		/// order makes it easy to spot a group that lacks a stub.
		/// </summary>
		[Preserve]
		public static void UnitDamageTextureController_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void UnitDamageTextureController_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void UnitDamageTextureController_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// Each operator here leads to one of two closed invoker types. The one-operand shape is
		/// used for the bool conversion, and the two-operand shape is used for both comparisons.
		/// </summary>
		[Preserve]
		public static void GameRandomTroopSpawn_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void GameRandomTroopSpawn_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void GameRandomTroopSpawn_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		[Preserve]
		public static void GameTroopSpawnWhenWallBreak_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void GameTroopSpawnWhenWallBreak_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void GameTroopSpawnWhenWallBreak_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// Worked values for these locals are the same as in every group: the conversion gives
		/// false, == gives true, and != gives false, all with null operands.
		/// </summary>
		[Preserve]
		public static void DashLineSetFocus_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void DashLineSetFocus_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void DashLineSetFocus_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		[Preserve]
		public static void DashLineTester_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void DashLineTester_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void DashLineTester_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// The method names tell the groups apart, but the bodies do not. Removing one group
		/// removes only its named stubs, because the same instantiations stay referenced by the
		/// other groups.
		/// </summary>
		[Preserve]
		public static void NavigationWayPointsVisualization_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void NavigationWayPointsVisualization_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		
		[Preserve]
		public static void NavigationWayPointsVisualization_op_Inequality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp != temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
		/// <summary>
		/// This is the last prefix in the class. Under it, only the implicit-bool and equality
		/// stubs appear, and the inequality operator is referenced under earlier prefixes instead.
		/// </summary>
		[Preserve]
		public static void EmotionFollowUnitAndFaceCamera_op_Implicit()
		{
			UnityEngine.Object temp = null;
			var result = (bool)temp;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp);
			exover0.Invoke(null);
		}
		
		/// <summary>
		/// This is the final equality stub. As in the others, it passes null as the target and both
		/// null operands to the two-operand invoker.
		/// </summary>
		[Preserve]
		public static void EmotionFollowUnitAndFaceCamera_op_Equality()
		{
			UnityEngine.Object temp = null;
			UnityEngine.Object temp2 = null;
			var result = temp == temp2;
			var exover0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			exover0.Invoke(null, temp, temp2);
			exover0.Invoke(null);
		}
	}
}
#pragma warning restore
