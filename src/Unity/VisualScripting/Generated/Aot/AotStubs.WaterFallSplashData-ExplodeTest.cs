/*
 * Keeps UnityEngine.Object's implicit bool conversion, its == and != operators, and the
 * StaticFunctionInvoker types that wrap them in ahead-of-time builds by referencing each one
 * inside static methods marked [Preserve]. Each method builds default, and therefore null,
 * UnityEngine.Object operands, applies one operator, constructs a StaticFunctionInvoker closed
 * over that operator's parameter and return types with a null argument, and calls Invoke twice:
 * once with the operands and once with the target alone. The methods share no state and need no
 * call order; their results go into locals and are dropped, so what matters is the references the
 * code holds, not what it returns. The prefix of each method name varies, yet each body names
 * UnityEngine.Object, so every group references the same operators and the same closed generic
 * types.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;
using System;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve keeps this method through Unity's managed code stripping even though nothing
		/// here calls it; the body exists so the bool conversion on UnityEngine.Object and its
		/// one-argument invoker stay referenced.
		/// </summary>
		[Preserve]
		public static void WaterFallSplashData_op_Implicit()
		{
			// default(UnityEngine.Object) is null, so the operand is a null reference rather than
			// a live engine object.
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool5981;
			{
				// The cast runs UnityEngine.Object's implicit bool operator; with the null operand
				// above it yields false, and bool5981 is not read afterwards.
				bool5981 = (bool)aotHelper;
			}
			// The generic arguments list the operator's parameter type first and its bool return
			// type last; naming this closed type is what keeps that instantiation referenced.
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper5982;
			{
				// null goes where the invoker would take the member to wrap, so this object
				// carries only the type reference.
				wrapper5982 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				// The target is null because the wrapped operator is static; the single operand
				// follows it.
				wrapper5982.Invoke(null, aotHelper);
			}
			{
				// This call passes the target alone, so the Invoke form without an operand list is
				// referenced as well.
				wrapper5982.Invoke(null);
			}
		}
		/// <summary>
		/// Same pattern as the conversion stub above, here holding UnityEngine.Object's == operator
		/// and a two-parameter invoker closed as UnityEngine.Object, UnityEngine.Object, bool.
		/// </summary>
		[Preserve]
		public static void WaterFallSplashData_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool5983;
			{
				// Both operands are null, so Unity's overloaded == compares null with null and
				// yields true.
				bool5983 = aotHelper == aotHelper2;
			}
			// Two parameter types come before the bool result, matching the binary operator's
			// signature.
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper5984;
			{
				wrapper5984 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				// Operands are passed in the operator's parameter order: aotHelper first, then
				// aotHelper2.
				wrapper5984.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper5984.Invoke(null);
			}
		}
		/// <summary>
		/// Holds the != operator; it mirrors the equality stub so that both comparison directions
		/// stay referenced.
		/// </summary>
		[Preserve]
		public static void WaterFallSplashData_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool5985;
			{
				// With two null operands, != yields false, which is the negation of the == result
				// in the stub above.
				bool5985 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper5986;
			{
				// Same closed type as the equality wrapper, because == and != share a signature.
				wrapper5986 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper5986.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper5986.Invoke(null);
			}
		}
		/// <summary>
		/// Repeats the conversion stub under another name prefix; the body still names
		/// UnityEngine.Object rather than the prefix type, so it references the same operator.
		/// </summary>
		[Preserve]
		public static void customButtonMatSwitcher_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool5987;
			{
				// bool5987 receives false for the null operand, as in each conversion stub in this
				// file.
				bool5987 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper5988;
			{
				// The wrapper must be assigned here before the Invoke blocks below, because C#
				// requires a local to be definitely assigned before it is used.
				wrapper5988 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper5988.Invoke(null, aotHelper);
			}
			{
				wrapper5988.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; its locals continue the running counter, which only keeps
		/// names distinct and has no effect on behaviour.
		/// </summary>
		[Preserve]
		public static void customButtonMatSwitcher_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool5989;
			{
				// null == null gives true here, just as in the first equality stub.
				bool5989 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper5990;
			{
				wrapper5990 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper5990.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper5990.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix, with the same two-null operands and a false result.
		/// </summary>
		[Preserve]
		public static void customButtonMatSwitcher_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool5991;
			{
				bool5991 = aotHelper != aotHelper2;
			}
			// The braced blocks add scopes but change nothing: each local is declared before its
			// block and assigned inside it, so later blocks still see it.
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper5992;
			{
				wrapper5992 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper5992.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper5992.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub under a new prefix; its body is identical in types to the earlier
		/// conversion stubs.
		/// </summary>
		[Preserve]
		public static void AutoApplyMatSwitcher_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool5993;
			{
				bool5993 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper5994;
			{
				// The closed StaticFunctionInvoker<UnityEngine.Object,bool> also appears in the
				// other conversion stubs, so removing this method alone still leaves that
				// instantiation referenced elsewhere in the file.
				wrapper5994 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper5994.Invoke(null, aotHelper);
			}
			{
				wrapper5994.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub under this prefix, holding the == operator and the two-argument invoker.
		/// </summary>
		[Preserve]
		public static void AutoApplyMatSwitcher_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool5995;
			{
				bool5995 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper5996;
			{
				wrapper5996 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				// Passing null as the target matches a static operator, which has no instance to
				// bind to.
				wrapper5996.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper5996.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub under this prefix; the local names change with the counter, but the body
		/// does not.
		/// </summary>
		[Preserve]
		public static void AutoApplyMatSwitcher_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool5997;
			{
				bool5997 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper5998;
			{
				wrapper5998 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper5998.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper5998.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub under this prefix; the operand is null, so the cast yields false.
		/// </summary>
		[Preserve]
		public static void CustomPrefabMeshExtractButton_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool5999;
			{
				bool5999 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6000;
			{
				// Only the closed generic type matters here; the null argument gives the invoker
				// nothing to call.
				wrapper6000 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6000.Invoke(null, aotHelper);
			}
			{
				wrapper6000.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix, following the same three steps as the others: apply the
		/// operator, construct the wrapper, invoke it twice.
		/// </summary>
		[Preserve]
		public static void CustomPrefabMeshExtractButton_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6001;
			{
				bool6001 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6002;
			{
				wrapper6002 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6002.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6002.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; renumbering its suffixes would change no behaviour.
		/// </summary>
		[Preserve]
		public static void CustomPrefabMeshExtractButton_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6003;
			{
				bool6003 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6004;
			{
				wrapper6004 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6004.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6004.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix, referencing the implicit bool operator once more.
		/// </summary>
		[Preserve]
		public static void PrefabMeshExtract_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6005;
			{
				bool6005 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6006;
			{
				wrapper6006 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				// First Invoke: null target, then the null operand.
				wrapper6006.Invoke(null, aotHelper);
			}
			{
				wrapper6006.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; both operands start as default and are never changed.
		/// </summary>
		[Preserve]
		public static void PrefabMeshExtract_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6007;
			{
				bool6007 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6008;
			{
				wrapper6008 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6008.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6008.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; its != result would be false for the two null operands.
		/// </summary>
		[Preserve]
		public static void PrefabMeshExtract_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6009;
			{
				bool6009 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6010;
			{
				wrapper6010 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6010.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6010.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; nothing reads bool6011, since only the cast itself is
		/// needed.
		/// </summary>
		[Preserve]
		public static void WFCRandomTile_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6011;
			{
				bool6011 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6012;
			{
				// Constructed with null, exactly like each other wrapper in the file.
				wrapper6012 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6012.Invoke(null, aotHelper);
			}
			{
				wrapper6012.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix, with aotHelper and aotHelper2 both null.
		/// </summary>
		[Preserve]
		public static void WFCRandomTile_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6013;
			{
				bool6013 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6014;
			{
				wrapper6014 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6014.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6014.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix, mirroring the equality stub just above it.
		/// </summary>
		[Preserve]
		public static void WFCRandomTile_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6015;
			{
				bool6015 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6016;
			{
				wrapper6016 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				// Arguments follow the operator's parameter order.
				wrapper6016.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6016.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; it uses the same single-parameter invoker type as the
		/// earlier ones.
		/// </summary>
		[Preserve]
		public static void WFCRandomTilePos_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6017;
			{
				bool6017 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6018;
			{
				wrapper6018 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6018.Invoke(null, aotHelper);
			}
			{
				wrapper6018.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; == on two nulls gives true.
		/// </summary>
		[Preserve]
		public static void WFCRandomTilePos_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6019;
			{
				bool6019 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6020;
			{
				wrapper6020 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6020.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6020.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; the wrapper's generic arguments match the equality
		/// wrapper's.
		/// </summary>
		[Preserve]
		public static void WFCRandomTilePos_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6021;
			{
				bool6021 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6022;
			{
				wrapper6022 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6022.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6022.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix, following the same null-operand, false-result case.
		/// </summary>
		[Preserve]
		public static void WFCReplacedTileMarker_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6023;
			{
				bool6023 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6024;
			{
				wrapper6024 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				// The operand is passed after the null target, just as in the earlier conversion
				// stubs.
				wrapper6024.Invoke(null, aotHelper);
			}
			{
				wrapper6024.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; it declares two operands because == is binary.
		/// </summary>
		[Preserve]
		public static void WFCReplacedTileMarker_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6025;
			{
				bool6025 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6026;
			{
				wrapper6026 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6026.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6026.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; the steps need no order other than constructing the
		/// wrapper before invoking it.
		/// </summary>
		[Preserve]
		public static void WFCReplacedTileMarker_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6027;
			{
				bool6027 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6028;
			{
				wrapper6028 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6028.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6028.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; the cast and the wrapper reference the same operator
		/// from two directions, one by direct use and one by type.
		/// </summary>
		[Preserve]
		public static void CustomTileDataSettingExtensionGUI_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6029;
			{
				bool6029 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6030;
			{
				wrapper6030 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6030.Invoke(null, aotHelper);
			}
			{
				wrapper6030.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix, following the null-equals-null case.
		/// </summary>
		[Preserve]
		public static void CustomTileDataSettingExtensionGUI_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6031;
			{
				bool6031 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6032;
			{
				wrapper6032 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6032.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6032.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; its result local bool6033 is assigned and then left
		/// unread.
		/// </summary>
		[Preserve]
		public static void CustomTileDataSettingExtensionGUI_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6033;
			{
				bool6033 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6034;
			{
				wrapper6034 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6034.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6034.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; the prefix affects only the method name.
		/// </summary>
		[Preserve]
		public static void WFCTileDataSettingExtensionForEditor_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6035;
			{
				bool6035 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6036;
			{
				wrapper6036 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				// The null target and null operand match the first conversion stub.
				wrapper6036.Invoke(null, aotHelper);
			}
			{
				wrapper6036.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; the counter advances by two per method, one number for
		/// the result and one for the wrapper.
		/// </summary>
		[Preserve]
		public static void WFCTileDataSettingExtensionForEditor_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6037;
			{
				bool6037 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6038;
			{
				wrapper6038 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6038.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6038.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; two null operands yield false.
		/// </summary>
		[Preserve]
		public static void WFCTileDataSettingExtensionForEditor_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6039;
			{
				bool6039 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6040;
			{
				wrapper6040 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6040.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6040.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix, whose name begins with a lowercase letter; the casing
		/// has no effect on the body.
		/// </summary>
		[Preserve]
		public static void customButtonTileReplace_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6041;
			{
				bool6041 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6042;
			{
				wrapper6042 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6042.Invoke(null, aotHelper);
			}
			{
				wrapper6042.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix, referencing == and its two-parameter invoker.
		/// </summary>
		[Preserve]
		public static void customButtonTileReplace_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6043;
			{
				bool6043 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6044;
			{
				wrapper6044 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6044.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6044.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix, referencing != and the same invoker type.
		/// </summary>
		[Preserve]
		public static void customButtonTileReplace_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6045;
			{
				bool6045 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6046;
			{
				wrapper6046 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6046.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6046.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; as elsewhere, the cast yields false for a null operand.
		/// </summary>
		[Preserve]
		public static void WFCTilePrefabReplace_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6047;
			{
				bool6047 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6048;
			{
				wrapper6048 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6048.Invoke(null, aotHelper);
			}
			{
				wrapper6048.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix, using the same operand pair and the same true result.
		/// </summary>
		[Preserve]
		public static void WFCTilePrefabReplace_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6049;
			{
				bool6049 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6050;
			{
				wrapper6050 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6050.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6050.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; the closing Invoke passes the target only.
		/// </summary>
		[Preserve]
		public static void WFCTilePrefabReplace_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6051;
			{
				bool6051 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6052;
			{
				wrapper6052 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6052.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6052.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; Preserve keeps it, as it does every other method here.
		/// </summary>
		[Preserve]
		public static void CameraFollowTarget_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6053;
			{
				bool6053 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6054;
			{
				wrapper6054 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6054.Invoke(null, aotHelper);
			}
			{
				wrapper6054.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; the wrapper's first two generic arguments are the operand
		/// types.
		/// </summary>
		[Preserve]
		public static void CameraFollowTarget_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6055;
			{
				bool6055 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6056;
			{
				wrapper6056 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6056.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6056.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix, negating the equality result for the same null
		/// operands.
		/// </summary>
		[Preserve]
		public static void CameraFollowTarget_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6057;
			{
				bool6057 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6058;
			{
				wrapper6058 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6058.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6058.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix, built in the same three steps.
		/// </summary>
		[Preserve]
		public static void MapEditCursorFloating_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6059;
			{
				bool6059 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6060;
			{
				wrapper6060 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6060.Invoke(null, aotHelper);
			}
			{
				wrapper6060.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; both operands are compared through Unity's overloaded
		/// operator, not through reference equality on object.
		/// </summary>
		[Preserve]
		public static void MapEditCursorFloating_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6061;
			{
				bool6061 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6062;
			{
				wrapper6062 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6062.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6062.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix, following the same pattern without change.
		/// </summary>
		[Preserve]
		public static void MapEditCursorFloating_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6063;
			{
				bool6063 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6064;
			{
				wrapper6064 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6064.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6064.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; whatever the prefix suggests, the operand type here is
		/// UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void StringDictionary_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6065;
			{
				bool6065 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6066;
			{
				wrapper6066 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6066.Invoke(null, aotHelper);
			}
			{
				wrapper6066.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; bool6067 would hold true.
		/// </summary>
		[Preserve]
		public static void StringDictionary_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6067;
			{
				bool6067 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6068;
			{
				wrapper6068 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6068.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6068.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; bool6069 would hold false.
		/// </summary>
		[Preserve]
		public static void StringDictionary_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6069;
			{
				bool6069 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6070;
			{
				wrapper6070 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6070.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6070.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; the null cast gives false.
		/// </summary>
		[Preserve]
		public static void ColorAutoTint_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6071;
			{
				bool6071 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6072;
			{
				wrapper6072 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6072.Invoke(null, aotHelper);
			}
			{
				wrapper6072.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix, holding the two-argument invoker type.
		/// </summary>
		[Preserve]
		public static void ColorAutoTint_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6073;
			{
				bool6073 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6074;
			{
				wrapper6074 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6074.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6074.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; the wrapper local is scoped to this method only.
		/// </summary>
		[Preserve]
		public static void ColorAutoTint_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6075;
			{
				bool6075 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6076;
			{
				wrapper6076 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6076.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6076.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; it shares no state with any other method.
		/// </summary>
		[Preserve]
		public static void WFCTileCornerProcessor_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6077;
			{
				bool6077 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6078;
			{
				wrapper6078 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6078.Invoke(null, aotHelper);
			}
			{
				wrapper6078.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; the operands are passed in declaration order.
		/// </summary>
		[Preserve]
		public static void WFCTileCornerProcessor_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6079;
			{
				bool6079 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6080;
			{
				wrapper6080 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6080.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6080.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix, applying the same null-null comparison.
		/// </summary>
		[Preserve]
		public static void WFCTileCornerProcessor_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6081;
			{
				bool6081 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6082;
			{
				wrapper6082 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6082.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6082.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix, which references the implicit bool operator again.
		/// </summary>
		[Preserve]
		public static void WFCDestroyOnAwake_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6083;
			{
				bool6083 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6084;
			{
				wrapper6084 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6084.Invoke(null, aotHelper);
			}
			{
				wrapper6084.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix; bool6085 would be true for the two nulls.
		/// </summary>
		[Preserve]
		public static void WFCDestroyOnAwake_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6085;
			{
				bool6085 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6086;
			{
				wrapper6086 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6086.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6086.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; construction precedes both Invoke calls, as C#
		/// requires.
		/// </summary>
		[Preserve]
		public static void WFCDestroyOnAwake_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6087;
			{
				bool6087 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6088;
			{
				wrapper6088 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6088.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6088.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; the cast yields false because aotHelper is null.
		/// </summary>
		[Preserve]
		public static void DamageTest_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6089;
			{
				bool6089 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6090;
			{
				wrapper6090 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6090.Invoke(null, aotHelper);
			}
			{
				wrapper6090.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix, using the same binary invoker type as the others.
		/// </summary>
		[Preserve]
		public static void DamageTest_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6091;
			{
				bool6091 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6092;
			{
				wrapper6092 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6092.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6092.Invoke(null);
			}
		}
		/// <summary>
		/// Inequality stub for this prefix; its result is false and goes unused.
		/// </summary>
		[Preserve]
		public static void DamageTest_op_Inequality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6093;
			{
				bool6093 = aotHelper != aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6094;
			{
				wrapper6094 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6094.Invoke(null, aotHelper, aotHelper2);
			}
			{
				wrapper6094.Invoke(null);
			}
		}
		/// <summary>
		/// Conversion stub for this prefix; the wrapper's generic arguments are UnityEngine.Object
		/// in and bool out.
		/// </summary>
		[Preserve]
		public static void ExplodeTest_op_Implicit()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			bool bool6095;
			{
				bool6095 = (bool)aotHelper;
			}
			StaticFunctionInvoker<UnityEngine.Object,bool> wrapper6096;
			{
				wrapper6096 = new StaticFunctionInvoker<UnityEngine.Object,bool>(null);
			}
			{
				wrapper6096.Invoke(null, aotHelper);
			}
			{
				wrapper6096.Invoke(null);
			}
		}
		/// <summary>
		/// Equality stub for this prefix and the last method in the class; like the others, it
		/// applies ==, constructs the invoker with null and invokes it twice.
		/// </summary>
		[Preserve]
		public static void ExplodeTest_op_Equality()
		{
			UnityEngine.Object aotHelper = default(UnityEngine.Object);
			UnityEngine.Object aotHelper2 = default(UnityEngine.Object);
			bool bool6097;
			{
				bool6097 = aotHelper == aotHelper2;
			}
			StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool> wrapper6098;
			{
				wrapper6098 = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);
			}
			{
				wrapper6098.Invoke(null, aotHelper, aotHelper2);
			}
			{
				// The final call passes only the null target, as each method's closing call does.
				wrapper6098.Invoke(null);
			}
		}
	}
}
