/*
 * Keeps UnityEngine.Object's equality, inequality and implicit bool conversion operators, plus
 * closed StaticFunctionInvoker types built over those signatures, present in the built player.
 * Each static method is marked [Preserve], which tells Unity's managed code stripping to keep it,
 * so the references inside it survive a stripped build. Each method makes default (null) operands,
 * evaluates one operator and throws the result away. It then constructs an invoker with a null
 * argument and calls Invoke twice: once with a null first argument followed by the operands, and
 * once with that null argument alone. The methods share no state, take no input and return
 * nothing, so no call order matters. The type named in each method name never appears in its body,
 * because every operand is typed UnityEngine.Object.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	using System;
	using UnityEngine;
	using UnityEngine.Scripting;
	using Object = UnityEngine.Object;

	public partial class AotStubs
	{
		/// <summary>
		/// Keeps a reference to UnityEngine.Object's == operator under the BoltSwitchTrigger name;
		/// like every method here it takes no input, returns nothing and touches no fields, so it
		/// can run any number of times in any order.
		/// </summary>
		[Preserve]
		public static void Mivador_BoltSwitchTrigger_op_Equality()
		{
			// default for a reference type is null, so both operands start as null and nothing has
			// to be found or created in the scene.
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			// C# rejects a bare comparison as a statement, so the result is assigned to the
			// discard; with two nulls Unity's == returns true, but the value is dropped and only
			// the operator reference matters.
			_ = lhs == rhs;
			// The type arguments give the two operand types followed by the bool result, matching
			// the signature of the == operator referenced above; the constructor argument is null.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker7 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The first argument is null, and lhs and rhs follow in the same order as the
			// invoker's type arguments, so this call lines up with the closed generic type built
			// above.
			invoker7.Invoke(null, lhs, rhs);
			// This call passes only the first argument, so a second form of Invoke is referenced
			// as well and kept along with the first.
			invoker7.Invoke(null);
		}

		/// <summary>
		/// Same pattern as the equality method but for !=; with both operands null the dropped
		/// result would be false, and with one live object and one null it would be true.
		/// </summary>
		[Preserve]
		public static void Mivador_BoltSwitchTrigger_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			// Unity's != also counts a destroyed object as equal to null, so a destroyed lhs
			// against a null rhs gives false, where a raw reference comparison would give true.
			_ = lhs != rhs;
			// Same closed invoker type as in the equality method, since != shares the (Object,
			// Object) to bool signature.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker97 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker97.Invoke(null, lhs, rhs);
			invoker97.Invoke(null);
		}

		/// <summary>
		/// Covers the implicit conversion from UnityEngine.Object to bool, which is true only for a
		/// non-null object that has not been destroyed.
		/// </summary>
		[Preserve]
		public static void Mivador_NetworkAutoDestroy_op_Implicit()
		{
			UnityEngine.Object value = default;
			// The explicit cast calls that implicit operator; for the null default here the
			// dropped result is false, and for a live object it would be true.
			_ = (bool)value;
			// With one operand the invoker needs only two type arguments, the object and the bool
			// result, so this closed type differs from the one used by the comparison methods.
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker187 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Here the null first argument is followed by the single operand, matching the
			// one-parameter conversion.
			invoker187.Invoke(null, value);
			invoker187.Invoke(null);
		}

		/// <summary>
		/// Under the NetworkAutoDestroy name the body matches the other equality methods; the
		/// operands are typed UnityEngine.Object, so the operator bound is UnityEngine.Object's
		/// own, whatever type the name carries.
		/// </summary>
		[Preserve]
		public static void Mivador_NetworkAutoDestroy_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			// Unity's == treats an object destroyed with Object.Destroy as equal to null even
			// while the C# reference still points at it, so this operator and reference equality
			// can disagree.
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker223 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker223.Invoke(null, lhs, rhs);
			invoker223.Invoke(null);
		}

		/// <summary>
		/// Inequality counterpart for NetworkAutoDestroy; each method creates its own invoker as a
		/// local, so nothing built here outlives the call.
		/// </summary>
		[Preserve]
		public static void Mivador_NetworkAutoDestroy_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker267 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker267.Invoke(null, lhs, rhs);
			invoker267.Invoke(null);
		}

		/// <summary>
		/// Conversion method for SimpleComment, with the same steps as the NetworkAutoDestroy one:
		/// a null operand, the bool cast, then an invoker over Object to bool.
		/// </summary>
		[Preserve]
		public static void Mivador_SimpleComment_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker357 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker357.Invoke(null, value);
			invoker357.Invoke(null);
		}

		/// <summary>
		/// For SimpleComment: with lhs null and rhs a live object, Unity's == gives false; once rhs
		/// is destroyed, the same comparison gives true.
		/// </summary>
		[Preserve]
		public static void Mivador_SimpleComment_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker393 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker393.Invoke(null, lhs, rhs);
			invoker393.Invoke(null);
		}

		/// <summary>
		/// Inequality for SimpleComment; the operand order lhs, rhs is kept in the Invoke call so
		/// it matches the invoker's type arguments.
		/// </summary>
		[Preserve]
		public static void Mivador_SimpleComment_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker437 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker437.Invoke(null, lhs, rhs);
			invoker437.Invoke(null);
		}

		/// <summary>
		/// Conversion for VisualEffectDescription; writing if (obj) on a UnityEngine.Object calls
		/// this same operator, so it is the one referenced here.
		/// </summary>
		[Preserve]
		public static void Mivador_VisualEffectDescription_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker711 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker711.Invoke(null, value);
			invoker711.Invoke(null);
		}

		/// <summary>
		/// Equality for VisualEffectDescription; a null lhs with a null rhs takes Unity's both-null
		/// case and compares equal.
		/// </summary>
		[Preserve]
		public static void Mivador_VisualEffectDescription_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker747 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker747.Invoke(null, lhs, rhs);
			invoker747.Invoke(null);
		}

		/// <summary>
		/// Inequality for VisualEffectDescription. Each name in this class gets a conversion, an
		/// equality and an inequality method, except BoltSwitchTrigger and
		/// GameLevelInformationScriptableObject, which have two methods and one method.
		/// </summary>
		[Preserve]
		public static void Mivador_VisualEffectDescription_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker791 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker791.Invoke(null, lhs, rhs);
			invoker791.Invoke(null);
		}

		/// <summary>
		/// Conversion for GameSendStartMsgOnPlayersReady; the method is public and static, so it
		/// can be reached without an instance of AotStubs, and [Preserve] keeps it in a stripped
		/// build.
		/// </summary>
		[Preserve]
		public static void Mivador_GameSendStartMsgOnPlayersReady_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker805 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker805.Invoke(null, value);
			invoker805.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameSendStartMsgOnPlayersReady_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker841 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker841.Invoke(null, lhs, rhs);
			invoker841.Invoke(null);
		}

		/// <summary>
		/// Inequality for GameSendStartMsgOnPlayersReady; with rhs null and lhs destroyed, != gives
		/// false, since Unity counts the destroyed lhs as null.
		/// </summary>
		[Preserve]
		public static void Mivador_GameSendStartMsgOnPlayersReady_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker885 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker885.Invoke(null, lhs, rhs);
			invoker885.Invoke(null);
		}

		/// <summary>
		/// For GameServiceMgr; a destroyed object converts to false even though
		/// ReferenceEquals(value, null) would be false, so this cast is not a plain reference
		/// check.
		/// </summary>
		[Preserve]
		public static void Mivador_GameServiceMgr_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker903 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker903.Invoke(null, value);
			invoker903.Invoke(null);
		}

		/// <summary>
		/// Equality for GameServiceMgr; with two distinct live objects == gives false, and with the
		/// same live object on both sides it gives true.
		/// </summary>
		[Preserve]
		public static void Mivador_GameServiceMgr_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker939 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker939.Invoke(null, lhs, rhs);
			invoker939.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameServiceMgr_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker983 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker983.Invoke(null, lhs, rhs);
			invoker983.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_AllTroopDie_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker997 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker997.Invoke(null, value);
			invoker997.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_AllTroopDie_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1033 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1033.Invoke(null, lhs, rhs);
			invoker1033.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_AllTroopDie_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1077 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1077.Invoke(null, lhs, rhs);
			invoker1077.Invoke(null);
		}

		/// <summary>
		/// For GameWinLost_Base; the invoker is constructed before either Invoke call, so both
		/// calls go through that one local instance.
		/// </summary>
		[Preserve]
		public static void Mivador_GameWinLost_Base_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1091 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1091.Invoke(null, value);
			invoker1091.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_Base_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1127 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1127.Invoke(null, lhs, rhs);
			invoker1127.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_Base_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1171 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1171.Invoke(null, lhs, rhs);
			invoker1171.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_CustomCondition_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1185 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1185.Invoke(null, value);
			invoker1185.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_CustomCondition_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1221 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1221.Invoke(null, lhs, rhs);
			invoker1221.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_CustomCondition_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1265 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1265.Invoke(null, lhs, rhs);
			invoker1265.Invoke(null);
		}

		/// <summary>
		/// Conversion for GameWinLost_LastGroupSurvive; giving value a type without a bool
		/// conversion would stop the cast from compiling, so the declared type must stay
		/// UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void Mivador_GameWinLost_LastGroupSurvive_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1279 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1279.Invoke(null, value);
			invoker1279.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_LastGroupSurvive_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1315 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1315.Invoke(null, lhs, rhs);
			invoker1315.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_LastGroupSurvive_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1359 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1359.Invoke(null, lhs, rhs);
			invoker1359.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_RegisterGroupToMgr_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1373 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1373.Invoke(null, value);
			invoker1373.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_RegisterGroupToMgr_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1409 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1409.Invoke(null, lhs, rhs);
			invoker1409.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_RegisterGroupToMgr_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1453 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1453.Invoke(null, lhs, rhs);
			invoker1453.Invoke(null);
		}

		/// <summary>
		/// For GameWinLost_TroopEnterTrigger; as in every method here, a non-null live operand
		/// would change only the dropped results, not which operators and invoker types are
		/// referenced.
		/// </summary>
		[Preserve]
		public static void Mivador_GameWinLost_TroopEnterTrigger_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1467 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1467.Invoke(null, value);
			invoker1467.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_TroopEnterTrigger_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1503 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1503.Invoke(null, lhs, rhs);
			invoker1503.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_TroopEnterTrigger_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1547 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1547.Invoke(null, lhs, rhs);
			invoker1547.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_TroopEvacuateCount_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1561 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1561.Invoke(null, value);
			invoker1561.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_TroopEvacuateCount_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1597 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1597.Invoke(null, lhs, rhs);
			invoker1597.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameWinLost_TroopEvacuateCount_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1641 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1641.Invoke(null, lhs, rhs);
			invoker1641.Invoke(null);
		}

		[Preserve]
		public static void Mivador_HealthGameAdvice_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1655 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1655.Invoke(null, value);
			invoker1655.Invoke(null);
		}

		[Preserve]
		public static void Mivador_HealthGameAdvice_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1691 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1691.Invoke(null, lhs, rhs);
			invoker1691.Invoke(null);
		}

		[Preserve]
		public static void Mivador_HealthGameAdvice_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1735 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1735.Invoke(null, lhs, rhs);
			invoker1735.Invoke(null);
		}

		/// <summary>
		/// For MultiMapGridInfoData and, below, MultiMapGridInfoDataV2; the two triples differ only
		/// in their names, as every triple here does.
		/// </summary>
		[Preserve]
		public static void Mivador_MultiMapGridInfoData_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1749 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1749.Invoke(null, value);
			invoker1749.Invoke(null);
		}

		[Preserve]
		public static void Mivador_MultiMapGridInfoData_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1785 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1785.Invoke(null, lhs, rhs);
			invoker1785.Invoke(null);
		}

		[Preserve]
		public static void Mivador_MultiMapGridInfoData_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1829 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1829.Invoke(null, lhs, rhs);
			invoker1829.Invoke(null);
		}

		[Preserve]
		public static void Mivador_MultiMapGridInfoDataV2_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1843 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1843.Invoke(null, value);
			invoker1843.Invoke(null);
		}

		[Preserve]
		public static void Mivador_MultiMapGridInfoDataV2_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1879 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1879.Invoke(null, lhs, rhs);
			invoker1879.Invoke(null);
		}

		[Preserve]
		public static void Mivador_MultiMapGridInfoDataV2_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1923 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1923.Invoke(null, lhs, rhs);
			invoker1923.Invoke(null);
		}

		[Preserve]
		public static void Mivador_WallLadderSetParent_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker1937 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker1937.Invoke(null, value);
			invoker1937.Invoke(null);
		}

		[Preserve]
		public static void Mivador_WallLadderSetParent_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker1973 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker1973.Invoke(null, lhs, rhs);
			invoker1973.Invoke(null);
		}

		[Preserve]
		public static void Mivador_WallLadderSetParent_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker2017 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker2017.Invoke(null, lhs, rhs);
			invoker2017.Invoke(null);
		}

		/// <summary>
		/// For ClearSaveSlotOnAwake; the conversion runs no game logic and reads no save slot; it
		/// only evaluates the bool cast on a null object.
		/// </summary>
		[Preserve]
		public static void Mivador_ClearSaveSlotOnAwake_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker2031 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker2031.Invoke(null, value);
			invoker2031.Invoke(null);
		}

		[Preserve]
		public static void Mivador_ClearSaveSlotOnAwake_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker2067 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker2067.Invoke(null, lhs, rhs);
			invoker2067.Invoke(null);
		}

		[Preserve]
		public static void Mivador_ClearSaveSlotOnAwake_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker2111 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker2111.Invoke(null, lhs, rhs);
			invoker2111.Invoke(null);
		}

		/// <summary>
		/// For GameLevelInformationLoader; the same three operators, each paired with its matching
		/// closed invoker type.
		/// </summary>
		[Preserve]
		public static void Mivador_GameLevelInformationLoader_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker2747 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker2747.Invoke(null, value);
			invoker2747.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameLevelInformationLoader_op_Equality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker2783 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker2783.Invoke(null, lhs, rhs);
			invoker2783.Invoke(null);
		}

		[Preserve]
		public static void Mivador_GameLevelInformationLoader_op_Inequality()
		{
			UnityEngine.Object lhs = default;
			UnityEngine.Object rhs = default;
			_ = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker2827 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker2827.Invoke(null, lhs, rhs);
			invoker2827.Invoke(null);
		}

		/// <summary>
		/// GameLevelInformationScriptableObject gets only the conversion method, the last in the
		/// class; like the others, it returns after the second Invoke with nothing stored.
		/// </summary>
		[Preserve]
		public static void Mivador_GameLevelInformationScriptableObject_op_Implicit()
		{
			UnityEngine.Object value = default;
			_ = (bool)value;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker2841 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker2841.Invoke(null, value);
			invoker2841.Invoke(null);
		}
	}
}
