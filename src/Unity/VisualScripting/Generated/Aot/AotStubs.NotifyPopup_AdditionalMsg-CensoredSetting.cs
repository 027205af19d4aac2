/*
 * These are static methods that are never called, and each one references an operator declared on
 * UnityEngine.Object together with a closed StaticFunctionInvoker type. The point is that an
 * ahead-of-time build keeps those operators and generic instantiations even though nothing calls
 * them directly. Each component name gets a truth-test method, an equality method and an
 * inverse-comparison method, in that order. Only two closed invoker types appear in the whole
 * file: a one-operand one for the truth test and a two-operand one for both comparisons. The
 * methods share no state and need no call order, so any one of them works on its own.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	/// <summary>
	/// The Preserve attribute stops the managed code stripper from removing this class even though
	/// no code path needs to reach it. Its methods exist so that their bodies reference operators
	/// and generic instantiations that an ahead-of-time build must contain.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve on each method keeps that method, and with it every reference in its body. The
		/// bodies only need to be compiled into the build. Their effect does not depend on ever
		/// running them.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_UI_NotifyPopup_AdditionalMsg_op_Inequality()
		{
			// Both operands are default, which for this reference type is null. The values never
			// matter, only the operator the expression binds to.
			UnityEngine.Object p0 = default;
			// The second operand exists because the comparison operators take two arguments. If
			// this body ever ran, both operands would be null, and Unity's operators treat null as
			// equal to null, so this expression would give false and its equality counterpart
			// would give true.
			UnityEngine.Object p1 = default;
			// Because p0 and p1 are typed as UnityEngine.Object, this binds to the inequality
			// operator declared on UnityEngine.Object rather than to plain reference comparison,
			// and that operator is what the stub keeps. The result goes into an object local
			// because a bare comparison is not a valid C# statement. The bool is boxed and then
			// left unused.
			object temp = p0 != p1;
			// Naming the closed type StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object,
			// System.Boolean> in code makes the ahead-of-time compiler emit native code for that
			// instantiation. A generic type closed only by reflection at runtime would have none.
			// The constructor gets default, so no target method is bound here; only the closed
			// type matters.
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			// This call with two typed arguments keeps that Invoke overload of this instantiation.
			delegateDynamic0.Invoke(null, p0, p1);
			// Passing only the target references the other Invoke overload, so both ways of
			// invoking this instantiation stay in the build.
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// Each component name in this class gets the same three stubs: truth test, equality and
		/// inequality. The parameter types decide which operator is kept, not the name on the
		/// method. Every stub here uses UnityEngine.Object, so the operators referenced are always
		/// the ones declared on UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ZenriNex_BasicGridController_op_Implicit()
		{
			// A single operand is enough, because the truth test is a one-argument operator.
			UnityEngine.Object p0 = default;
			// The explicit cast to System.Boolean goes through the implicit bool operator declared
			// on UnityEngine.Object. That operator gives false for null and for an object Unity
			// has destroyed. A graph that uses an object as a condition depends on this operator
			// surviving stripping.
			object temp = (System.Boolean)p0;
			// This uses two type arguments, one operand and the result. That is a different
			// instantiation from the three-argument one in the comparison stubs, so it needs its
			// own reference.
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			// This is the typed overload with a single argument, matching the one-operand
			// instantiation above.
			delegateDynamic0.Invoke(null, p0);
			// The one-operand stub also calls the target-only overload, so both Invoke overloads
			// are kept for this instantiation as well as for the two-operand one.
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// Every stub names the same operators and the same two invoker types. Deleting any single
		/// method or group therefore leaves those members referenced by the others, and only
		/// removing every stub of one shape would drop its members from the build.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ZenriNex_BasicGridController_op_Equality()
		{
			// Both operands are typed as the base UnityEngine.Object, whatever component the
			// method name mentions. A more derived type would bind to the same base operator
			// unless that type declared its own equality operator, which would change what gets
			// kept.
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			// Unity's equality operator treats a destroyed object as equal to null, which plain
			// reference equality does not. A graph comparing a destroyed component against null
			// gets that result only if this operator is kept.
			object temp = p0 == p1;
			// Equality and the inverse comparison both take two Object operands and return bool,
			// so they share this one closed invoker type. This line names the same instantiation
			// as the stub before it, and the build contains it only once.
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			// The arguments follow the order of the type arguments: first operand, second operand,
			// with the bool result last. Reordering or retyping them would reference a different
			// overload or fail to compile.
			delegateDynamic0.Invoke(null, p0, p1);
			// This line repeats the target-only call for the equality stub, so each comparison
			// method keeps both overloads on its own rather than relying on its neighbour.
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The inverse-comparison stub for this name follows, and it must stay next to the equality
		/// stub because neither operator's member keeps the other.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ZenriNex_BasicGridController_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			// This is the inequality counterpart. It is kept separately because op_Inequality is
			// its own member, and keeping op_Equality does not keep it.
			object temp = p0 != p1;
			// This is the same two-operand instantiation already named by the equality stub.
			// Keeping it here lets this method stand alone if the others are removed.
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// A new component name starts here. Its three stubs are identical to the previous group
		/// apart from the method names, so they keep exactly the same members.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void ZenriNex_DrawBasicGrids_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			// The cast is assigned to an object local, like the comparisons, because a cast on its
			// own is not a valid C# statement. Boxing the bool has no effect on what the build
			// keeps.
			object temp = (System.Boolean)p0;
			// The result type is the last type argument here as well. Swapping the order to put
			// bool first would name a different closed type and leave this instantiation
			// unreferenced.
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ZenriNex_DrawBasicGrids_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void ZenriNex_DrawBasicGrids_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group repeats the truth-test, equality and inverse-comparison shape for another
		/// component name. Its method names differ, but its operator and invoker references do not.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerCanvasRaycastFilterProxy_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerCanvasRaycastFilterProxy_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerCanvasRaycastFilterProxy_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This name gets the same three stubs. The kept members are decided only by the
		/// UnityEngine.Object parameter types, so the words in the method name add nothing to the
		/// build.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiBoolValueChangedEvent_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiBoolValueChangedEvent_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiBoolValueChangedEvent_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group follows the established shape. Putting two groups under the same name would
		/// not compile, because the class would then declare two members with the same signature.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiClickEvent_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiClickEvent_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiClickEvent_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group is another copy of the three-stub pattern. Every body is independent, so the
		/// order of groups within the class has no effect.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiDragEvents_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiDragEvents_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiDragEvents_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The truth-test stub of this group again references the one-operand instantiation. That
		/// instantiation is shared with every other truth-test stub in the class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiDropEvent_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiDropEvent_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiDropEvent_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group repeats the three stubs for another name. If a new operand type were ever
		/// used instead of UnityEngine.Object, it would need its own closed invoker types as well
		/// as its own operator references.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiEndEditEvent_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiEndEditEvent_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiEndEditEvent_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The same pattern holds here, with no fields and no return values. Nothing outside the
		/// class can observe these methods, except that their references stay in the build.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiEventBase_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiEventBase_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiEventBase_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group follows the same shape. Each method starts from default locals, so none of
		/// them depends on any scene, asset or prior call.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiFloatValueChangedEvent_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiFloatValueChangedEvent_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiFloatValueChangedEvent_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group repeats the truth-test, equality and inverse-comparison stubs for another
		/// component name, with the same two invoker instantiations.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiIntValueChangedEvent_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiIntValueChangedEvent_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiIntValueChangedEvent_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The three stubs here are the same as in every other group. Changing one group's body
		/// without the others would make them keep different members, while the shared references
		/// would still be kept by the rest.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiPointerEvents_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiPointerEvents_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiPointerEvents_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group completes the set of names that share this prefix. It uses the same shape as
		/// those before it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiVector2ValueChangedEvent_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiVector2ValueChangedEvent_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void HutongGames_PlayMaker_PlayMakerUiVector2ValueChangedEvent_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The method name is used exactly as it stands. As with every stub, the parameter types
		/// alone decide what is kept, so the name itself has no effect on the build.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_C1B4CEA2_137F_4AD3_96C8_30DE04AFF1AF_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_C1B4CEA2_137F_4AD3_96C8_30DE04AFF1AF_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_C1B4CEA2_137F_4AD3_96C8_30DE04AFF1AF_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The same three stubs follow for another name with this prefix. They reference the same
		/// operators and invoker types as every earlier group.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ObstacleWallController_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ObstacleWallController_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ObstacleWallController_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This group is another repetition of the pattern. Its locals are discarded at the end of
		/// each method, so nothing carries from one stub to the next.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RippleCameraController_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RippleCameraController_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RippleCameraController_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This name gets the same three stubs. The truth-test stub comes first, matching the order
		/// used by every group in the class.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_StylizedWater_WaterFall_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_StylizedWater_WaterFall_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_StylizedWater_WaterFall_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The last group of the class starts here. Its truth-test stub uses the one-operand
		/// invoker type with a single typed argument, just as earlier groups do.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CensoredSetting_op_Implicit()
		{
			UnityEngine.Object p0 = default;
			object temp = (System.Boolean)p0;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// This equality stub for the final name follows the same two-operand shape, typed
		/// arguments first and the target-only call second.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CensoredSetting_op_Equality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 == p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			delegateDynamic0.Invoke(null);
		}
		/// <summary>
		/// The inverse-comparison stub closes the final group. Adding a new component name means
		/// appending all three stubs in this same shape, so that each one keeps its own references.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CensoredSetting_op_Inequality()
		{
			UnityEngine.Object p0 = default;
			UnityEngine.Object p1 = default;
			object temp = p0 != p1;
			var delegateDynamic0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default);
			delegateDynamic0.Invoke(null, p0, p1);
			// The class ends after this call. Each stub's reference to the target-only overload
			// comes last in its body, after the typed-argument call.
			delegateDynamic0.Invoke(null);
		}
	}
}
