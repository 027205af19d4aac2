/*
 * Applies UnityEngine.Object's bool conversion and its == and != operators, and builds Visual
 * Scripting StaticFunctionInvoker objects typed to match those operator signatures, all inside
 * static methods marked with Unity's Preserve attribute. Every method follows one pattern: declare
 * null UnityEngine.Object locals, apply one operator to them, construct an invoker with a null
 * MethodInfo, then call the argument-taking Invoke overload and the target-only overload. Because
 * these calls appear in compiled code, an ahead-of-time compiler sees the closed generic types and
 * overloads they use. Preserve stops Unity's managed code stripping from removing the methods. The
 * methods share no state and need no particular call order.
 */
using System;
using System.Reflection;
using Unity.VisualScripting;
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve tells Unity's managed code stripping to keep this method. Without it, the
		/// linker could remove the method along with the operator call and the closed generic type
		/// it references, and those references would not reach the built player.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchButtonExample_op_Inequality()
		{
			// default of a reference type is null, so lhs and rhs both start as null. No
			// UnityEngine.Object instance is created or looked up here.
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// Both locals have the static type UnityEngine.Object, so != binds to that type's
			// overloaded operator rather than plain reference comparison. Unity treats two nulls
			// as equal, so value becomes false.
			bool value = lhs != rhs;
			// Closes StaticFunctionInvoker over two UnityEngine.Object arguments and a bool
			// result, the same shape as the operator above. Casting null to MethodInfo gives the
			// argument a static type, so the call binds to a constructor overload that takes a
			// MethodInfo.
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			// References the Invoke overload that takes a target followed by two arguments. The
			// target is null, which fits a static operator. The object cast gives that null
			// literal a type for overload resolution.
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			// References the target-only Invoke overload on the same instance, so both overloads
			// of this closed generic type appear in compiled code. These calls must follow the
			// constructor, because the local has to be assigned before use.
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub. It covers UnityEngine.Object's one-operand bool conversion rather than
		/// a two-operand comparison, so it uses an invoker with two type arguments instead of
		/// three.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchJoystickExample_op_Implicit()
		{
			// obj is null because that is the default of a reference type. The conversion below
			// maps this case to false.
			UnityEngine.Object obj = default(UnityEngine.Object);
			// The cast calls UnityEngine.Object's implicit conversion to bool, which reports
			// whether the object exists. For the null obj the result is false.
			bool value = (bool)obj;
			// The type arguments are one UnityEngine.Object and bool, matching the conversion's
			// signature. Using the three-type-argument invoker here would reference a different
			// closed type from the one this conversion needs.
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			// Single-argument Invoke overload, with a null target and obj as its only argument.
			staticFunctionInvoker.Invoke((object)null, obj);
			// Target-only overload. With it, StaticFunctionInvoker<UnityEngine.Object, bool> has
			// both Invoke forms referenced, as the comparison stubs do for their invoker type.
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Equality stub. Its body differs from the inequality stub only in the operator, so both
		/// use the same invoker type, StaticFunctionInvoker&lt;UnityEngine.Object,
		/// UnityEngine.Object, bool&gt;.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchJoystickExample_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// With both operands null, UnityEngine.Object's == returns true. This mirrors the
			// false that != produces for the same null pair.
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The method name mentions another type, but every operand and type argument in the body
		/// is UnityEngine.Object. The operator that binds is therefore UnityEngine.Object's own.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchJoystickExample_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// Giving lhs or rhs a live object would change only the runtime result. It would not
			// change which operator or invoker type this method references.
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Each stub takes no parameters, so its name must be unique within AotStubs. Two stubs
		/// with the same name would fail to compile.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_DualShock4SpecialFeaturesExample_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			// The result depends only on whether obj refers to a live object. Here obj is null, so
			// value is false.
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Keep the order of steps inside each stub as written. The invoker local must be assigned
		/// by its constructor before either Invoke call can use it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_DualShock4SpecialFeaturesExample_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// Same null pair as the other equality stubs, so == yields true again.
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Inequality stub whose body matches the other inequality stubs; only the name differs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_DualShock4SpecialFeaturesExample_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Preserve is applied to each method separately. A newly added stub therefore needs its
		/// own attribute to survive stripping.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_EightPlayersExample_Player_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Two null operands make == true. If one operand referred to a live object and the other
		/// were null, the result would be false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_EightPlayersExample_Player_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// For the same operands, != always gives the negation of ==, so this stub yields false
		/// where the equality stub above yields true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_EightPlayersExample_Player_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// A destroyed UnityEngine.Object also converts to false. Here obj is simply null, so the
		/// false comes from the null case.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_FallbackJoystickIdentificationDemo_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The comparison uses the UnityEngine.Object overload because of the declared type of lhs
		/// and rhs, not because of the type named in the method.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_FallbackJoystickIdentificationDemo_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The inequality stub again pairs != with the three-type-argument invoker. Changing either
		/// one alone would leave the invoker's type arguments out of step with the operator's
		/// signature.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_FallbackJoystickIdentificationDemo_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PlayerMouseSpriteExample_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The MethodInfo passed in is null in every stub, so nothing in these bodies looks up a
		/// method by reflection.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PlayerMouseSpriteExample_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// value and the invoker are locals, so the stub stores nothing in fields of AotStubs. Each
		/// call starts from the same null inputs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PlayerMouseSpriteExample_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The explicit (bool)obj form uses the same conversion operator that C# applies when a
		/// UnityEngine.Object appears in a condition such as if (obj).
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PlayerPointerEventHandlerExample_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Each stub keeps its invoker and operator on one signature. If the operand types changed,
		/// the invoker's type arguments would have to change with them.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PlayerPointerEventHandlerExample_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PlayerPointerEventHandlerExample_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub with the same body as the others; for the null obj, value is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_UIPointer_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Equality stub; both Invoke calls reuse the single invoker built just before them.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_UIPointer_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_UIPointer_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Stubs are grouped per named type as conversion, then equality, then inequality, and each
		/// group uses the same three bodies.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressAnyButtonToJoinExample_Assigner_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressAnyButtonToJoinExample_Assigner_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// Both operands are null here, so the comparison is true and value holds true.
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressAnyButtonToJoinExample_Assigner_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub. Its two Invoke calls target the invoker closed over UnityEngine.Object
		/// and bool, not the comparison invoker.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressAnyButtonToJoinExample_GamePlayer_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressAnyButtonToJoinExample_GamePlayer_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressAnyButtonToJoinExample_GamePlayer_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// Null compared with null under != gives false.
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The method returns void, so no caller receives the operator result. The stub's effect
		/// lies in the calls it contains.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressStartToJoinExample_Assigner_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressStartToJoinExample_Assigner_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressStartToJoinExample_Assigner_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Same conversion pattern; the local named obj is the single operand, matching the
		/// invoker's single argument type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressStartToJoinExample_GamePlayer_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressStartToJoinExample_GamePlayer_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Inequality stub with the same three-type-argument invoker as every other comparison
		/// stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_PressStartToJoinExample_GamePlayer_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub. As in the others, the operator is applied before the invoker is built,
		/// although the two steps do not depend on each other.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_Bullet_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_Bullet_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_Bullet_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The names use underscores between segments. They are plain C# identifiers, and nothing
		/// in these bodies reads them at runtime.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_SimpleCombinedKeyboardMouseRemapping_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_SimpleCombinedKeyboardMouseRemapping_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// Equality on the two null locals; true.
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_SimpleCombinedKeyboardMouseRemapping_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub for another named type; the body is unchanged, so it adds no new generic
		/// instantiation beyond the conversion invoker already used.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_SimpleControlRemapping_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_SimpleControlRemapping_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_SimpleControlRemapping_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			// Inequality on the two null locals; false.
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The target argument in both Invoke calls is null, consistent with the static operators
		/// these stubs exercise.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_ControlMapperDemoMessage_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_ControlMapperDemoMessage_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_ControlMapperDemoMessage_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub whose only input is the null obj local.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchControls1_ManipulateCube_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchControls1_ManipulateCube_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Inequality stub. Apart from the name, it is the same as the inequality stub at the top
		/// of the class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchControls1_ManipulateCube_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// The stubs for the GamepadTemplateUI names follow the same three bodies as the rest.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_ControllerUIEffect_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_ControllerUIEffect_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Comparison stub using the invoker closed over UnityEngine.Object, UnityEngine.Object and
		/// bool.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_ControllerUIEffect_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub; obj null, value false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_ControllerUIElement_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			staticFunctionInvoker.Invoke((object)null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_ControllerUIElement_op_Equality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs == rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Inequality stub; the null pair gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_ControllerUIElement_op_Inequality()
		{
			UnityEngine.Object lhs = default(UnityEngine.Object);
			UnityEngine.Object rhs = default(UnityEngine.Object);
			bool value = lhs != rhs;
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, lhs, rhs);
			staticFunctionInvoker.Invoke((object)null);
		}

		/// <summary>
		/// Conversion stub with the same body as every other conversion stub. Its invoker is again
		/// closed over UnityEngine.Object and bool.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_GamepadTemplateUI_GamepadTemplateUI_op_Implicit()
		{
			UnityEngine.Object obj = default(UnityEngine.Object);
			// obj is null, so the conversion yields false.
			bool value = (bool)obj;
			StaticFunctionInvoker<UnityEngine.Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
			staticFunctionInvoker.Invoke((object)null, obj);
			// Target-only overload, called after the one-argument call on the same instance; the
			// method then returns without a value, as each stub does.
			staticFunctionInvoker.Invoke((object)null);
		}
	}
}
