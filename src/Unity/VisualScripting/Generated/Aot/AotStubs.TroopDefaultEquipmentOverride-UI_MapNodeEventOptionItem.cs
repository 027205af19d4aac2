/*
 * Declares parameterless static methods that each apply one UnityEngine.Object operator to null
 * operands and then build a matching StaticFunctionInvoker. Unity's Preserve attribute marks every
 * method, so code stripping keeps it in a build. Methods come in groups of three per name:
 * Implicit, then Equality, then Inequality. The first method, a lone Inequality, and the last, a
 * lone Implicit, stand outside these groups. Each body is self-contained: it creates null locals,
 * applies the operator directly, constructs the invoker with a null MethodInfo, and calls Invoke
 * twice, first with the target and operands and then with the target alone. No state is shared, so
 * no call order matters, and because the class is partial, other members can live in other files.
 */
using System.Reflection;

namespace Unity.VisualScripting.Generated.Aot
{
	[global::UnityEngine.Scripting.Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve tells Unity's managed code stripping to keep this method even though nothing in
		/// the document calls it. Without it, the stripper may drop the method and the closed
		/// generic invoker type it names.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopDefaultEquipmentOverride_op_Inequality()
		{
			// Both operands start null, so running this stub never creates, loads or destroys a
			// Unity object.
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			// Because lhs and rhs are typed UnityEngine.Object, this != resolves to
			// UnityEngine.Object's own operator, whatever type appears in the method name. With
			// two nulls it returns false.
			bool flag = lhs != rhs;
			// The type arguments follow the operator's signature: both parameter types first and
			// the bool result last. default(MethodInfo) passes a null MethodInfo, and
			// System.Reflection is imported for that type.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			// The arguments go null target first, then lhs and rhs in the order the operator
			// declares them.
			invoker.Invoke(null, lhs, rhs);
			// The shorter overload takes only the target, so both Invoke forms on this closed
			// generic type appear in code.
			invoker.Invoke(null);
		}

		/// <summary>
		/// op_Implicit is the CLR metadata name of a user-defined implicit conversion. Here that
		/// conversion is UnityEngine.Object to bool.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopPropertyGrowthData_op_Implicit()
		{
			UnityEngine.Object value = null;
			// Assigning an object to bool runs that implicit conversion, which is true only for a
			// live object that has not been destroyed. For this null value the result is false.
			bool flag = value;
			// This is the unary shape: one parameter type and the bool result. So this invoker
			// takes two type arguments, where the comparison stubs use three.
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			// Only one operand follows the null target, matching the single-parameter conversion.
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// op_Equality is the metadata name of ==. Traced with both operands null, the body gives
		/// true, the opposite of what the Inequality stubs give.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopPropertyGrowthData_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			// UnityEngine.Object's == also reports true when one side is null and the other is a
			// destroyed object. So if these locals held real objects, the result could still be
			// true.
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This method completes the first full group, which runs Implicit, Equality, Inequality
		/// like every group here.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopPropertyGrowthData_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Same three bodies as the TroopPropertyGrowthData group. The name changes, but the
		/// operand type stays UnityEngine.Object, and so does the operator that gets called.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopPropertyGrowthOverride_op_Implicit()
		{
			UnityEngine.Object value = null;
			// Null converts to false here, as in every Implicit stub, because the value and its
			// type are identical in each.
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for the TroopPropertyGrowthOverride name. The body holds no code specific
		/// to that type, so for null operands the result is again true.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopPropertyGrowthOverride_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			// Nothing outside the method is read or written, and flag is local, so repeated calls
			// all produce the same outcome.
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for the same name. UnityEngine.Object's != is the negation of its ==, so null
		/// against null gives false.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopPropertyGrowthOverride_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The UnitPropertyGrowthData group begins here. The names switch from Troop to Unit, but
		/// the bodies match the Troop groups line for line.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitPropertyGrowthData_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Every stub is public, static and parameterless, so it can be called without an instance
		/// or any arguments.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitPropertyGrowthData_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Last Unit entry. The next group moves to names under a UI segment and keeps the same
		/// UnityEngine.Object operands.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitPropertyGrowthData_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			// If lhs and rhs were distinct live objects this would be true. As written both are
			// null, giving false.
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The AVGDialog group starts with Implicit. The doubled UI segment in the name is kept as
		/// written.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGDialog_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for AVGDialog. The invoker again closes over two UnityEngine.Object parameters
		/// and a bool result.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGDialog_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality closes the AVGDialog group. Its body differs from the Equality stub only in
		/// the operator token on the comparison line.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGDialog_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// AVGPortrait group. The conversion below tests whether an object exists rather than
		/// comparing two objects, so it takes one operand.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGPortrait_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for AVGPortrait, which yields true for the null operands. The Invoke call with
		/// target and two operands is paired with the target-only call.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGPortrait_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for AVGPortrait. A new invoker is constructed on each call and held only in a
		/// local.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGPortrait_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The AVGPortraitItem group opens with the bool conversion on a null value, which gives
		/// false.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGPortraitItem_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality stub for AVGPortraitItem. Swapping lhs and rhs would not change the outcome,
		/// since == on two nulls gives the same answer both ways.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGPortraitItem_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for AVGPortraitItem, producing false for its two null operands.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGPortraitItem_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// AVGTextarea group. This implicit conversion is the same one that runs when a
		/// UnityEngine.Object is used directly as an if condition.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGTextarea_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for AVGTextarea. This is the operator behind an obj == null check written
		/// against a UnityEngine.Object.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGTextarea_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for AVGTextarea, the operator behind an obj != null check. With null it gives
		/// false.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_AVGTextarea_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// ToggleOnAVG group. Only the method names differ from the AVG entries before it.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_ToggleOnAVG_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for ToggleOnAVG. The comparison runs before the invoker is created, so its
		/// result does not depend on that construction.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_ToggleOnAVG_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for ToggleOnAVG. The flag it computes lives only until the method returns.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_ToggleOnAVG_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// AnimatedDashLine has a single UI segment in its name, unlike the UI_UI entries around
		/// it. The body is unchanged.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_AnimatedDashLine_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for AnimatedDashLine, true for the null pair.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_AnimatedDashLine_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for AnimatedDashLine, false for the null pair.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_AnimatedDashLine_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// InGameMarketAbilityItem group. No UnityEngine member beyond the three operators is used
		/// in these bodies.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_InGameMarketAbilityItem_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for InGameMarketAbilityItem. Both Invoke calls come after the comparison and
		/// reuse the same lhs and rhs.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_InGameMarketAbilityItem_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for InGameMarketAbilityItem. Like every stub it returns void, so a caller
		/// gets no value back.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_InGameMarketAbilityItem_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// InGameMarketController group. Converting null gives false, the same value the implicit
		/// operator gives for any missing object.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_InGameMarketController_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for InGameMarketController. With both sides null, the result is true.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_InGameMarketController_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for InGameMarketController. With both sides null, the result is false.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_InGameMarketController_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// IngameMarketGoodsItem group. As in each group, the Implicit stub is the only one whose
		/// invoker has two type arguments.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_IngameMarketGoodsItem_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for IngameMarketGoodsItem. It uses the three-argument invoker shared by every
		/// comparison stub.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_IngameMarketGoodsItem_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for IngameMarketGoodsItem. Its invoker type is the same closed generic as the
		/// Equality stub above.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_IngameMarketGoodsItem_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// NodeMapLootReveal group. The Implicit body is identical to the first Implicit stub, so
		/// tracing it gives false again.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_NodeMapLootReveal_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for NodeMapLootReveal, evaluating null == null to true.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_NodeMapLootReveal_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for NodeMapLootReveal, evaluating null != null to false.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_NodeMapLootReveal_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// MapNodeChessResource group. Only the name ties it to that type, because the operand is
		/// declared as UnityEngine.Object.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeChessResource_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for MapNodeChessResource. The invoker closes over UnityEngine.Object, not over
		/// the named type.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeChessResource_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for MapNodeChessResource, false for two nulls.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeChessResource_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// MapNodeFloatPanelBase group. Like the others, the conversion runs on a local null, so
		/// false is the traced result.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeFloatPanelBase_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for MapNodeFloatPanelBase, true for two nulls.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeFloatPanelBase_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for MapNodeFloatPanelBase, false for two nulls.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeFloatPanelBase_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// MapNodeDetail group. The three stubs together touch each UnityEngine.Object operator
		/// once.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeDetail_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for MapNodeDetail. The target-only Invoke at its end passes no operands at all.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeDetail_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for MapNodeDetail. It is followed by the MapNodeEvent groups, which use the
		/// same bodies.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeDetail_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// MapNodeEventDialog group, starting with the single-operand conversion.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeEventDialog_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for MapNodeEventDialog, true for the null pair.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeEventDialog_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for MapNodeEventDialog, false for the null pair.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeEventDialog_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// MapNodeEventOption group. This is the last complete group before the closing lone stub.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeEventOption_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool flag = value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Equality for MapNodeEventOption, true for the null pair.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeEventOption_op_Equality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality for MapNodeEventOption, false for the null pair.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeEventOption_op_Inequality()
		{
			UnityEngine.Object lhs = null;
			UnityEngine.Object rhs = null;
			bool flag = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, lhs, rhs);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Closing stub: an Implicit with no Equality or Inequality after it. It mirrors the lone
		/// Inequality that opens the class.
		/// </summary>
		[global::UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_MapNodeEventOptionItem_op_Implicit()
		{
			UnityEngine.Object value = null;
			// The null value converts to false, as in every earlier Implicit stub.
			bool flag = value;
			// Same two-type-argument invoker as the other Implicit stubs: one UnityEngine.Object
			// parameter and a bool result.
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			invoker.Invoke(null, value);
			// The target-only Invoke ends the last method of the partial class in this file.
			invoker.Invoke(null);
		}
	}
}
