/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators, along with
 * matching StaticFunctionInvoker generic types, referenced from method bodies that Unity's code
 * stripping is told to keep. Each [Preserve] method in this part of the partial AotStubs class
 * applies one operator to null UnityEngine.Object locals and discards the result. It then builds a
 * StaticFunctionInvoker over the same parameter and return types and calls Invoke twice, once with
 * typed arguments and once with only a target. The methods share no state, need no call order and
 * return nothing; they matter only for what their bodies reference. Method names follow the
 * Mivador type they are grouped under, but every operand is typed UnityEngine.Object.
 */
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// PreserveAttribute from UnityEngine.Scripting tells Unity's managed code stripping to
		/// keep this method, and with it everything its body references, even though no shown code
		/// calls it.
		/// </summary>
		[Preserve]
		public static void Mivador_UI_Network_RoomList_Item_op_Equality()
		{
			// Both operands are declared as UnityEngine.Object rather than as the type in the
			// method name, so the == below binds to the operator overload declared on
			// UnityEngine.Object; null works because only the reference to the operator matters,
			// not any value.
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// The result is discarded; the statement exists so the operator method is referenced
			// from this kept body.
			_ = arg0 == arg1;
			// The three type arguments mirror the operator's shape, two UnityEngine.Object
			// parameters and a bool result, so this closed generic type appears in code; the
			// constructor is given null, so no particular method is supplied here.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The target comes first, null as in every Invoke call in this class part, then both
			// operands with their UnityEngine.Object static type.
			invoker.Invoke(null, arg0, arg1);
			// This call passes only the target argument, so it references whichever Invoke form
			// accepts that shape; keep both calls when editing so neither form loses its
			// reference.
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_Network_RoomList_Item_op_Inequality()
		{
			// Same pattern as the equality stub, but the != below binds to UnityEngine.Object's
			// inequality operator; the invoker type is identical because both operators share the
			// (Object, Object) to bool signature.
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_ManuallyAllocViewIDHelper_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			// (bool)arg0 binds to UnityEngine.Object's conversion to bool; the cast syntax only
			// spells the implicit conversion out and reaches the same operator.
			_ = (bool)arg0;
			// Two type arguments here, one parameter and the bool result, matching the
			// conversion's shape, unlike the three used by the comparison stubs.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The body matches Mivador_UI_Network_RoomList_Item_op_Equality token for token; only the
		/// method name differs, so the same operator and invoker type are referenced again.
		/// </summary>
		[Preserve]
		public static void Mivador_ManuallyAllocViewIDHelper_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The != binds to UnityEngine.Object here as well, so this compiles to the same operator
		/// call as every other inequality stub in this class part.
		/// </summary>
		[Preserve]
		public static void Mivador_ManuallyAllocViewIDHelper_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_Network_TeamColorItem_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			// Changing arg0's declared type to one with its own bool conversion would bind a
			// different operator; as written, this references UnityEngine.Object's.
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_Network_TeamColorItem_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// Even with both operands null, this compiles to a call of the user-defined operator
			// rather than a plain reference check, because the static types are
			// UnityEngine.Object.
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_Network_TeamColorItem_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// arg1 is only ever null; the local exists so the operator and the typed Invoke each
			// get a second operand of the right static type.
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_NetworkGameWinLost_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			// StaticFunctionInvoker<UnityEngine.Object, bool> is the same closed type as in the
			// other conversion stubs, so repeating it adds a reference, not a new generic shape.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_NetworkGameWinLost_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			// Each stub constructs its own invoker in a local; nothing is stored in a field, so
			// stubs can be removed or reordered without affecting each other.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_NetworkGameWinLost_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// C# binds != to UnityEngine.Object's own inequality operator, not to a negation of ==
			// at the call site, which is why both operators get separate stubs.
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_NetworkLobby_op_Implicit()
		{
			// A null local keeps the stub from needing any Mivador_NetworkLobby instance or any
			// scene object to exist.
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Stubs come in Implicit, Equality, Inequality order for each name; the grouping only aids
		/// reading, as no method depends on another.
		/// </summary>
		[Preserve]
		public static void Mivador_NetworkLobby_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_NetworkLobby_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_InviteToRoom_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			// Only one operand type appears in this invoker's type list, so the typed Invoke below
			// takes the target plus a single argument.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_InviteToRoom_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// If these operands were declared as object instead, == would become a reference
			// comparison and UnityEngine.Object's operator would no longer be referenced.
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_InviteToRoom_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The bool returned by Invoke is dropped as a statement, just as the operator result
			// above is discarded.
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The bodies under this name mention no Mivador type, so renaming or removing that type
		/// leaves them compiling unchanged.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_PopupMsg_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_PopupMsg_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_PopupMsg_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The attribute sits on each method individually; a stub added to this part should carry
		/// it too so the stripper keeps its body.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_RoomListV2_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_RoomListV2_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// As in each Equality stub, both sides are null UnityEngine.Object locals; no
			// comparison of real objects ever happens in this code.
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_RoomListV2_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdateCCU_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			// The conversion invoker's type list has no second parameter, so pairing it with a
			// two-operand Invoke call would not compile.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdateCCU_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdateCCU_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			// The typed call repeats the operand locals already used by != above, keeping the
			// operator and the invoker tied to the same argument types.
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdateClientState_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdateClientState_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdateClientState_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdatePing_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdatePing_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UpdatePing_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// Like the other inequality stubs, this one differs from its Equality neighbour only
			// in the operator token.
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_Network_InputPassword_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			// A conversion to bool on a null UnityEngine.Object is still compiled as a call to the
			// operator, since the static type decides the binding, not the value.
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_Network_InputPassword_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_Network_InputPassword_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_NetworkScene_GameMode_Selection_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_NetworkScene_GameMode_Selection_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// Comparing two locals of the same declared type makes the choice of == unambiguous:
			// only UnityEngine.Object's overload matches both operand types exactly.
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_UI_NetworkScene_GameMode_Selection_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_JoinRoom_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			// The target-only call takes no operand, so it compiles the same way whatever arg0
			// holds.
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_JoinRoom_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_JoinRoom_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapInfo_Generator_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapInfo_Generator_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// Swapping arg0 and arg1 would change nothing the code references; the order only
			// mirrors the invoker's type list.
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapInfo_Generator_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapList_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			// Unlike the comparisons, this stub needs a single operand, since the conversion takes
			// one UnityEngine.Object.
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapList_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapList_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			// The typed Invoke for the inequality stub uses the same three-type invoker as
			// equality; only the preceding operator differs.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapList_Item_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapList_Item_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// Every operand in this class part is a fresh null local, so no stub reads values left
			// behind by another.
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_MapList_Item_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_Select_Map_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			// The discard form needs no named variable for the conversion result, keeping the body
			// to references alone.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_Select_Map_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_Select_Map_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_Toggle_Index_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_Toggle_Index_op_Equality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			// Both operands share the UnityEngine.Object static type, which keeps the binding on
			// that type's == rather than on any other overload.
			_ = arg0 == arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_Toggle_Index_op_Inequality()
		{
			UnityEngine.Object arg0 = null;
			UnityEngine.Object arg1 = null;
			_ = arg0 != arg1;
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Mivador_Network_UI_Map_DetailInfo_op_Implicit()
		{
			UnityEngine.Object arg0 = null;
			_ = (bool)arg0;
			// This conversion stub ends the class part; like every Implicit stub here, it pairs a
			// single null operand with the two-type invoker.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}
	}
}
