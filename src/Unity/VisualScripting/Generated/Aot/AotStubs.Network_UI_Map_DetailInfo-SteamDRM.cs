/*
 * Keeps the equality, inequality and implicit bool operators of UnityEngine.Object, reached under
 * a set of game type names, available to Unity visual scripting's invokers on ahead-of-time
 * compiled builds. Each public static method sets local UnityEngine.Object values to null, applies
 * one operator to them, and then builds a StaticFunctionInvoker whose generic arguments match that
 * operator's signature and names its Invoke overloads. The [Preserve] attributes on the class and
 * on every method tell Unity's code stripping to keep them, so the operators and the closed
 * invoker types they mention stay in the build. No method returns a value or touches shared state,
 * so no call order is needed.
 */
using UnityEngine.Scripting;
using System;
using Unity.VisualScripting;
namespace Unity.VisualScripting.Generated.Aot
{
	[Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Equality stub under the name Mivador_Network_UI_Map_DetailInfo; the operands are
		/// declared as UnityEngine.Object, so the == below binds to UnityEngine.Object's operator
		/// by C# overload rules, whatever the named type may declare.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_UI_Map_DetailInfo_op_Equality()
		{
			// Both operands start as null; their values do not matter, because the method is there
			// to mention the operator and the invoker type rather than to compute anything.
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			// With both sides null, UnityEngine.Object's == yields true, so r1 is true if this
			// line runs; having the expression in code is what keeps the operator in the build.
			bool r1 = left == right;
			// The generic arguments are two parameter types followed by the return type, matching
			// bool ==(Object, Object); naming this closed type lets an ahead-of-time compiler
			// produce code for exactly this instantiation.
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Names the Invoke overload that takes a target and two arguments; the target is null
			// because the operator is static.
			i1.Invoke(null, left, right);
			// Names the overload that takes only a target, so that overload of the same closed
			// invoker type is referenced as well.
			i1.Invoke(null);
		}
		/// <summary>
		/// Inequality stub, the mirror of the one above; the invoker's generic arguments are the
		/// same as for ==, since both operators share the signature (Object, Object) returning
		/// bool.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_UI_Map_DetailInfo_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			// Two nulls count as equal under UnityEngine.Object's rules, so != gives false here.
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Stub for the implicit conversion from UnityEngine.Object to bool under the name
		/// Mivador_UI_Toggle_GameObject_Checkmark_onOff; writing the cast as (bool) still calls
		/// that user-defined implicit operator.
		/// </summary>
		[Preserve]
		public static void Mivador_UI_Toggle_GameObject_Checkmark_onOff_op_Implicit()
		{
			UnityEngine.Object value = null;
			// A null value converts to false, because the conversion reports whether an object is
			// present.
			bool r1 = (bool)value;
			// Only two generic arguments here: the single parameter type, UnityEngine.Object, then
			// the bool result.
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The target stays null for the static operator, and value is passed as the one
			// argument.
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UI_Toggle_GameObject_Checkmark_onOff_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UI_Toggle_GameObject_Checkmark_onOff_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Start of the group for Mivador_Network_PlayerItem_InRoom; like every stub here it takes
		/// no parameters and returns nothing, so nothing in the file depends on its result.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_PlayerItem_InRoom_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_PlayerItem_InRoom_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_PlayerItem_InRoom_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_Network_Room; its stubs differ only in which operator they apply and
		/// whether the invoker carries one or two parameter type arguments.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_Room_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_Room_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_Room_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			// Unity's comparison treats a destroyed object like null, but here both sides are
			// plain null, so the result is simply false.
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_Network_Team, following the same implicit, equality and inequality
		/// order as the groups before it.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_Team_op_Implicit()
		{
			UnityEngine.Object value = null;
			// (bool)value on a null reference yields false; the same conversion on a live object
			// would yield true.
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_Team_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_Team_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Stubs for Mivador_UIDropdown_Interaction; the invoker's type arguments must stay exactly
		/// Object and bool, since any other instantiation is a separate closed type with its own
		/// code.
		/// </summary>
		[Preserve]
		public static void Mivador_UIDropdown_Interaction_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UIDropdown_Interaction_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UIDropdown_Interaction_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_UINetwork_ReadyInteraction; the stubs are independent of one another
		/// and can run in any order or not at all.
		/// </summary>
		[Preserve]
		public static void Mivador_UINetwork_ReadyInteraction_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_ReadyInteraction_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_ReadyInteraction_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamDropdownItemV2_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamDropdownItemV2_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamDropdownItemV2_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_UINetwork_TeamDropdownV2; the method names only label the stubs, while
		/// the operands stay typed as UnityEngine.Object, so the operator reached is the same in
		/// every group.
		/// </summary>
		[Preserve]
		public static void Mivador_UINetwork_TeamDropdownV2_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamDropdownV2_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamDropdownV2_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamItemV2_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamItemV2_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UINetwork_TeamItemV2_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_UI_ToggleSlotStatus, built on the same pattern: null operands, one
		/// operator, then an invoker of the matching shape.
		/// </summary>
		[Preserve]
		public static void Mivador_UI_ToggleSlotStatus_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UI_ToggleSlotStatus_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_UI_ToggleSlotStatus_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_Network_SearchButton; a new name added in this style needs [Preserve]
		/// too, or code stripping may remove the method and the references it holds.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_SearchButton_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_SearchButton_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_SearchButton_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_Network_SearchButton_MouseEvent; as in the other implicit stubs, the
		/// conversion of null yields false.
		/// </summary>
		[Preserve]
		public static void Mivador_Network_SearchButton_MouseEvent_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_SearchButton_MouseEvent_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_Network_SearchButton_MouseEvent_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_NetworkMiniMapSignal; its == and != stubs use the three-argument
		/// invoker, its implicit stub the two-argument one.
		/// </summary>
		[Preserve]
		public static void Mivador_NetworkMiniMapSignal_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_NetworkMiniMapSignal_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_NetworkMiniMapSignal_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_NetworkMiniMapSignalAnimationHelper_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_NetworkMiniMapSignalAnimationHelper_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_NetworkMiniMapSignalAnimationHelper_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_NetworkMiniMapSignalCurrent, again keeping both Invoke overloads of
		/// each invoker type referenced.
		/// </summary>
		[Preserve]
		public static void Mivador_NetworkMiniMapSignalCurrent_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_NetworkMiniMapSignalCurrent_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_NetworkMiniMapSignalCurrent_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_SocialNetworkingFeature; the two groups after it use the same
		/// operators under longer names.
		/// </summary>
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_SocialNetworkingFeature_Steam; a null operand pair gives true for ==
		/// and false for !=, as elsewhere.
		/// </summary>
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_Steam_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_Steam_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_Steam_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Group for Mivador_SocialNetworkingFeature_WeGame, with the same three stubs and the same
		/// invoker shapes.
		/// </summary>
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_WeGame_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_WeGame_op_Equality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left == right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		[Preserve]
		public static void Mivador_SocialNetworkingFeature_WeGame_op_Inequality()
		{
			UnityEngine.Object left = null;
			UnityEngine.Object right = null;
			bool r1 = left != right;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			i1.Invoke(null, left, right);
			i1.Invoke(null);
		}
		/// <summary>
		/// Last stub, the implicit bool conversion under the name Mivador_SteamDRM; with value
		/// null, r1 becomes false, and the invoker again pairs one Object parameter with a bool
		/// result.
		/// </summary>
		[Preserve]
		public static void Mivador_SteamDRM_op_Implicit()
		{
			UnityEngine.Object value = null;
			bool r1 = (bool)value;
			var i1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			i1.Invoke(null, value);
			// Ends with the target-only Invoke overload, as every method here does after its call
			// that passes arguments.
			i1.Invoke(null);
		}
	}
}
