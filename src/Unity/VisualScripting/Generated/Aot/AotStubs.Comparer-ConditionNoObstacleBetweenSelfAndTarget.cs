/*
 * Keeps code for UnityEngine.Object's truth test and its == and != operators in ahead-of-time
 * builds, along with the StaticFunctionInvoker instantiations that wrap them. Every method is a
 * standalone stub marked [Preserve]. Each one declares null Object operands, evaluates the
 * operator into a discard, builds an invoker with matching type arguments and calls both of its
 * Invoke overloads. No stub takes parameters, returns a value or touches shared state, so their
 * order and number have no effect on one another. Stubs for the same operator differ only in their
 * method names.
 */
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	/// <summary>
	/// Holds references that ahead-of-time compilation and code stripping must see. [Preserve]
	/// keeps the type in the build even though nothing in this file calls its methods.
	/// </summary>
	[Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Each stub carries its own [Preserve] so its body, the only place these references
		/// appear, survives stripping. The operands are default values, which for
		/// UnityEngine.Object is null. Their values never matter, only the operators and generic
		/// types the code names.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Comparer_op_Equality()
		{
			// The operands are declared as the base type rather than the game type. As a result,
			// every stub in this class reaches the same operator and the same invoker
			// instantiation, which is why the bodies are identical.
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			// Declaring the second local as UnityEngine.Object as well is what selects the
			// (Object, Object) operator. With both locals null, the comparison below would come
			// out true if the stub ran.
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// A comparison on its own is not a valid C# statement, so the result goes to a
			// discard. The expression is there only so the compiled code references the equality
			// operator. Because both operands are declared as UnityEngine.Object, this binds to
			// UnityEngine.Object's == even though the method name carries a game type. That
			// operator treats a destroyed object as equal to null, unlike a plain reference
			// comparison.
			_ = arg0 == arg1;
			// The type arguments are the two parameter types followed by the return type, bool.
			// They must match the operator signature exactly. Changing any of them names a
			// different generic instantiation, and the one the graphs ask for at runtime would
			// then have no ahead-of-time code.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// A null target matches a static operator, which has no instance to call on.
			invoker.Invoke(null, arg0, arg1);
			// Both Invoke overloads are referenced, the typed one above and this one with only a
			// target, so code for each exists in the build.
			invoker.Invoke(null);
		}

		/// <summary>
		/// Stub for the inequality operator. Apart from the operator, the body mirrors the equality
		/// stub, including the same invoker type arguments.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Comparer_op_Inequality()
		{
			// These are the same null operands as in the equality stub; were this run, null !=
			// null would give false.
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// != is its own operator method on UnityEngine.Object, separate from ==, so it needs
			// its own reference here.
			_ = arg0 != arg1;
			// These type arguments equal the equality stub's. They describe only the signature,
			// two Objects in and a bool out, which == and != share, so both stubs name one
			// instantiation.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Stub for the truth test. Unlike the comparison stubs, it takes one operand.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MVCConnector_op_Implicit()
		{
			// One local suffices because a conversion operator takes a single value; with it null,
			// the cast below would give false.
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			// The cast resolves to UnityEngine.Object's implicit conversion to bool, the truth
			// test node graphs use. It yields false for a null or destroyed object.
			_ = (bool)arg0;
			// This takes one parameter type and then the bool return type. That makes it a
			// different instantiation from the two-operand one used by the comparison stubs, so
			// both shapes need their own reference.
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// Typed overload with the single operand.
			invoker.Invoke(null, arg0);
			// Target-only overload, kept for the same reason as in the comparison stubs.
			invoker.Invoke(null);
		}

		/// <summary>
		/// MVCConnector's equality stub repeats Mivador_Comparer_op_Equality line for line.
		/// op_Equality is the metadata name C# gives an == operator, and here it only forms part of
		/// the method's label.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MVCConnector_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// UnityEngine.Object overloads ==, so this compiles to a call of that operator method
			// instead of a plain reference comparison, and that call is the reference the stub
			// keeps.
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// op_Inequality is the metadata name of a != operator. This body is
		/// Mivador_Comparer_op_Inequality's with nothing changed but the method name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MVCConnector_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Neither Invoke result is stored or read. The calls matter only as references in the
			// compiled body, never for what they return.
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// From here on, each game type gets the same three stubs. The types inside never change;
		/// only the method name does.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_CampaignMapCamera_op_Implicit()
		{
			// This is declared as UnityEngine.Object rather than the game type, so the cast below
			// binds to the base class's conversion even if the game type declared a conversion of
			// its own, because C# chooses operators by the operand's declared type.
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			// An explicit cast may apply a user-defined implicit conversion, so (bool) here
			// reaches op_Implicit, the metadata name of UnityEngine.Object's conversion to bool.
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		/// <summary>
		/// No operand or type argument names the game type, so this file keeps compiling if that
		/// type is renamed or removed; only the method name would then no longer match it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_CampaignMapCamera_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This is the inequality stub for the same game type. Its body and invoker types match
		/// every other != stub, including Mivador_Comparer_op_Inequality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_CampaignMapCamera_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// To cover another game type, copy a trio such as this one and rename only the three
		/// methods. The Object operands and both invoker shapes stay exactly as written.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_CampaignMapPlayerInput_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_CampaignMapPlayerInput_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// Here too both locals are null, and UnityEngine.Object's == reports two nulls as
			// equal, so the discarded value would be true.
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_CampaignMapPlayerInput_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// For the same two null operands this != would be false, the opposite of the equality
			// stub above it.
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Test_Button_op_Implicit()
		{
			// Every stub declares its own locals, and the class has no fields, so no stub depends
			// on another having run or on the order they appear in.
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Each stub builds its own invoker rather than sharing one. That keeps every method
		/// self-contained, so it can be copied or deleted on its own.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Test_Button_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Test_Button_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Method names are free labels. The compiler checks only that they are unique within the
		/// class, so a copied trio left with unchanged names would fail to compile.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuStatusPoints_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This equality stub for the type matches Mivador_Comparer_op_Equality exactly apart from
		/// its name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuStatusPoints_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuStatusPoints_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Like every op_Implicit stub, this one uses the two-argument invoker type, Object then
		/// bool, never the three-argument comparison shape.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuTroopDataPrepare_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuTroopDataPrepare_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// arg0 and arg1 are separate locals, so the operator receives a left and a right
			// argument just as it would in a real comparison.
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuTroopDataPrepare_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The stubs are public and static with no parameters, so calling one would need no
		/// instance and no setup.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuTroopSelected_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuTroopSelected_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MainMenu_MainMenuTroopSelected_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The body never touches anything named after this type; the method name is its only link
		/// to it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_TestCase_TestCaseDetection_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_TestCase_TestCaseDetection_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// For a pair of nulls this equality evaluates to true, and it would for any two
			// references to the same object as well.
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_TestCase_TestCaseDetection_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This truth-test stub passes arg0, still null, as the single typed argument, matching the
		/// one parameter type of its invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_FX_UVOffset_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_FX_UVOffset_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			// This is the three-argument instantiation shared by every comparison stub in the
			// class. Writing it out again keeps each stub readable on its own.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_FX_UVOffset_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// As everywhere in this class, the three stubs for this type come in the order truth test,
		/// equality, inequality. Nothing depends on that order.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_GameLevelStatisticController_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_GameLevelStatisticController_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_GameLevelStatisticController_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// With both operands null, this != would evaluate to false, like every inequality stub
			// here.
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The name carries the game type but the body does not. Adding a member to that type
		/// therefore needs no change here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_GameLevelStatisticView_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_GameLevelStatisticView_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			// The typed Invoke passes the same locals the operator used, so its argument types
			// line up with the invoker's two parameter types.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_GameLevelStatisticView_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This is one more op_Implicit stub, unchanged from the first one except for its name.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_HeroStatisticView_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_HeroStatisticView_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_HeroStatisticView_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The explicit (bool) cast could be replaced by assigning arg0 to a bool variable, since
		/// the conversion is implicit. Either form references the same op_Implicit method.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_KillCountItem_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_KillCountItem_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_KillCountItem_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Each op_Implicit stub builds a StaticFunctionInvoker&lt;UnityEngine.Object, bool&gt;, so
		/// the same instantiation is named once per game type here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_KillCountView_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_KillCountView_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_KillCountView_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Returning void and taking no arguments, a stub leaves nothing behind when it returns;
		/// its effect on the build comes from being kept, not from running.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_StatisticController_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_StatisticController_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_StatisticController_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The truth-test stubs mirror the comparison stubs' steps: declare, evaluate into a
		/// discard, construct, then call both Invoke overloads.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_StatisticView_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_StatisticView_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Game_UI_BattleUI_StatisticView_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This trio follows the same pattern as the others, and its bodies are identical to the
		/// ones above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Condition_ConditionAndOr_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Condition_ConditionAndOr_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			// null == null again, so this would give true; the declared Object type, not the
			// value, picks the operator.
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Condition_ConditionAndOr_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The single null operand means this truth test would yield false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Condition_ConditionNot_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Condition_ConditionNot_op_Equality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Inequality closes this type's trio with the same two-operand invoker as every other !=
		/// stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Condition_ConditionNot_op_Inequality()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			UnityEngine.Object arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0, arg1);
			invoker.Invoke(null);
		}

		/// <summary>
		/// This is the truth-test stub for ConditionNoObstacleBetweenSelfAndTarget, built exactly
		/// like the other op_Implicit stubs with one Object operand and the two-argument invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Condition_ConditionNoObstacleBetweenSelfAndTarget_op_Implicit()
		{
			UnityEngine.Object arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker.Invoke(null, arg0);
			// The target-only Invoke ends this stub as it ends every other one in the class.
			invoker.Invoke(null);
		}
	}
}
