// File auto-generated
// ReSharper disable RedundantUsingDirective
// ReSharper disable RedundantNameQualifier
// ReSharper disable RedundantCast
// ReSharper disable InvalidXmlDocComment
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve keeps this method in a stripped player build, even though nothing in this file
		/// calls it. The body only names the operator and the generic invoker type, so an
		/// ahead-of-time build emits code for that combination.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ExplodeTest_op_Inequality()
		{
			// Both operands are null, so no live object or scene is needed. The code only has to
			// reference UnityEngine.Object's operator at a call site; it does not depend on any
			// particular object.
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			// With two nulls, UnityEngine.Object's overloaded != returns false, because Unity's
			// equality treats both sides as equal nulls. This call site is what ties the operator
			// method into the build.
			var c = a != b;
			// The type arguments read as two UnityEngine.Object inputs followed by a
			// System.Boolean result. That matches the signature of != and ==, so the invoker is
			// closed over exactly that shape.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			// The leading null is passed ahead of the two operands, so this form takes one more
			// argument than the operator itself.
			s0.Invoke(null, a, b);
			// A second Invoke form is referenced with only the leading null. Both call shapes of
			// the invoker then exist for this type combination.
			s0.Invoke(null);
		}
		/// <summary>
		/// The _op_Implicit stubs cover UnityEngine.Object's conversion to bool, the form used by
		/// checks like if (obj). The _op_Equality and _op_Inequality stubs that follow cover the
		/// two comparison operators.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FormationTest_op_Implicit()
		{
			UnityEngine.Object a = null;
			// The explicit cast reaches UnityEngine.Object's implicit bool conversion, which
			// yields false for a null or destroyed object. Here a is null, so c is false.
			var c = (bool)(a);
			// One UnityEngine.Object input and a System.Boolean result give the shape of the bool
			// conversion. Compare the three-type invoker used for == and !=.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			// As in the comparison stubs, a leading null comes before the single operand.
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void FormationTest_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			// Unity's == with both sides null gives true. It mirrors the != stubs, where the same
			// inputs give false.
			var c = a == b;
			// This is the same closed generic type as in the != stubs. Each stub names it itself,
			// so deleting one stub leaves the others complete.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void FormationTest_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The body is identical to the FormationTest stub. The prefix only labels the group, and
		/// every group in this file works on UnityEngine.Object, not on the prefixed type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void PossessTest_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void PossessTest_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			// With null on both sides, c is true, the same result as every other _op_Equality stub
			// here.
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void PossessTest_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The Implicit, Equality and Inequality stubs repeat as a set of three per prefix. A
		/// prefix with fewer stubs in this file has only those listed.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TeleportTest_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TeleportTest_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			// null == null evaluates to true through UnityEngine.Object's overload, not through
			// plain reference comparison.
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TeleportTest_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The body matches the other _op_Implicit stubs; only the method name differs, so its
		/// effect on the build is the same.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BuildingMsgResponderAssigner_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BuildingMsgResponderAssigner_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BuildingMsgResponderAssigner_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			// null != null is false here, consistent with the Equality stub just above returning
			// true for the same operands.
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// Each stub is static and parameterless, so it can be referenced without any instance or
		/// setup.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TransitionTest_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TransitionTest_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TransitionTest_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The body follows the same pattern despite the prefix; none of the stubs in this group
		/// touch a database or any other resource.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void FixSqliteDB_op_Implicit()
		{
			UnityEngine.Object a = null;
			// A null a makes the conversion return false; any exception would come from the
			// invoker calls below, not from this cast.
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void FixSqliteDB_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void FixSqliteDB_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CanvasResizer_op_Implicit()
		{
			UnityEngine.Object a = null;
			// System.Boolean is the same type as bool. This cast reaches the same conversion as
			// the (bool) casts in the other _op_Implicit stubs.
			var c = (System.Boolean)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CanvasResizer_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			// The result is true for the two nulls, as in each _op_Equality stub.
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void CanvasResizer_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The three SelectableValidator stubs repeat the Implicit, Equality and Inequality set
		/// unchanged.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SelectableValidator_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SelectableValidator_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SelectableValidator_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The operator references here are the same as in the earlier groups; nothing in this body
		/// depends on the network or on scenes.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void NetworkSceneSwitchHelper_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void NetworkSceneSwitchHelper_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void NetworkSceneSwitchHelper_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The stubs under this prefix and the TemporaryTroopSelectionItem prefix below are
		/// distinct methods with identical bodies. Both are kept separately because each has its
		/// own Preserve attribute.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TemporaryTroopSelection_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TemporaryTroopSelection_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TemporaryTroopSelection_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The body is the same as for the TemporaryTroopSelection prefix, one set of three stubs
		/// per prefix.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void TemporaryTroopSelectionItem_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TemporaryTroopSelectionItem_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void TemporaryTroopSelectionItem_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UI_Toggle_Animator_onOff_op_Implicit()
		{
			UnityEngine.Object a = null;
			// The spelled-out System.Boolean again names bool, so this is the same conversion with
			// the same false result for null.
			var c = (System.Boolean)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UI_Toggle_Animator_onOff_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UI_Toggle_Animator_onOff_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// Outline gets the same set of three stubs; the name has no effect on what the body
		/// references.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Outline_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Outline_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Outline_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The same pattern applies to InnerGate and to DoorControl below: one conversion stub,
		/// then the two comparison stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void InnerGate_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void InnerGate_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void InnerGate_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DoorControl_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DoorControl_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void DoorControl_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The body names only UnityEngine.Object operators and the invoker; no platform service is
		/// called in these stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void SteamManager_op_Implicit()
		{
			// a is null, so (bool)(a) is false before the invoker lines run.
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SteamManager_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void SteamManager_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// BattleUICanvasController repeats the set of three; the comparisons use the two-input
		/// invoker and the conversion uses the one-input invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void BattleUICanvasController_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BattleUICanvasController_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void BattleUICanvasController_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// The UI_BattleUI_Crosshair stubs and the UI_BattleUI_CrosshairController stubs below
		/// match the earlier groups line for line.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UI_BattleUI_Crosshair_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UI_BattleUI_Crosshair_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UI_BattleUI_Crosshair_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			// With both operands null, c is false, matching the other _op_Inequality stubs.
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// Identical to the UI_BattleUI_Crosshair stubs above; only the prefix in each method name
		/// changes.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UI_BattleUI_CrosshairController_op_Implicit()
		{
			UnityEngine.Object a = null;
			var c = (bool)(a);
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UI_BattleUI_CrosshairController_op_Equality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a == b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UI_BattleUI_CrosshairController_op_Inequality()
		{
			UnityEngine.Object a = null;
			UnityEngine.Object b = null;
			var c = a != b;
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a, b);
			s0.Invoke(null);
		}
		/// <summary>
		/// UI_BattleUI_PossessCommand has only its _op_Implicit stub in this file. That is the
		/// conversion form, with one UnityEngine.Object input and a bool result.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UI_BattleUI_PossessCommand_op_Implicit()
		{
			UnityEngine.Object a = null;
			// For the null a, the conversion gives false, as in every _op_Implicit stub above.
			var c = (bool)(a);
			// This closes over the same one-input invoker type as the other conversion stubs.
			var s0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			s0.Invoke(null, a);
			// Like the other stubs, this ends with the invoker form that takes only the leading
			// null.
			s0.Invoke(null);
		}
	}
}
