/*
 * Holds parameterless static stubs, each marked Preserve, whose bodies refer to specific operators
 * and members, together with the closed generic invoker or accessor types that wrap them, so those
 * references appear in the compiled code. Most stubs come in threes per Unity component type:
 * implicit bool conversion, equality and inequality. Every operator stub casts null operands to
 * UnityEngine.Object, so the operators bound are UnityEngine.Object's, and the component type
 * appears only in the method name and label comment. Each operator stub calls the operator
 * directly, then builds a StaticFunctionInvoker closed over the operand and Boolean result types
 * and calls both of its Invoke overloads. The last four stubs do the same for instance members of
 * game data types, using InstancePropertyAccessor for a property and InstanceFieldAccessor for
 * fields. The stubs share no state and need no call order.
 */
using UnityEngine;
using Unity.VisualScripting;
using System;

namespace Unity.VisualScripting.Generated.Aot
{
	[UnityEngine.Scripting.PreserveAttribute]
	public partial class AotStubs
	{

		/// <summary>
		/// BaseMeshEffect has only its inequality stub in this class, not the usual three. The
		/// Preserve attribute keeps Unity's managed code stripping from removing the method, and
		/// nothing in this class calls it.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.BaseMeshEffect
		public static void UnityEngine_UI_BaseMeshEffect_op_Inequality()
		{
			// The operands are typed object, so the explicit casts below decide which operator
			// binds. Compared as plain object, != would be a reference comparison, and
			// UnityEngine.Object's overload would never be named.
			object a = default(UnityEngine.Object);
			// default(UnityEngine.Object) is null, so both operands are null references. The
			// reference cast back to UnityEngine.Object therefore cannot fail.
			object b = default(UnityEngine.Object);
			// This binds to UnityEngine.Object's overloaded != operator, which treats destroyed
			// objects like null. Worked case: a and b are both null, so they count as equal and
			// result1 is false.
			var result1 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			// Closing StaticFunctionInvoker over two UnityEngine.Object parameters and a Boolean
			// return puts that exact generic instantiation into the compiled code. The constructor
			// receives null.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			// This calls the Invoke overload that takes the target followed by one typed argument
			// per parameter. The target is null because the operator is static.
			invoker0.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			// The overload taking only a target is also referenced, so both Invoke signatures of
			// this closed type appear in compiled code.
			invoker0.Invoke(null);

		}

		/// <summary>
		/// Outline's three stubs follow the shape the rest of the operator stubs repeat: implicit
		/// conversion, then equality, then inequality.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.Outline
		public static void UnityEngine_UI_Outline_op_Implicit()
		{
			// Held as object for the same reason as in the inequality stub: the cast on the next
			// line makes the conversion resolve to UnityEngine.Object's operator.
			object a = default(UnityEngine.Object);
			// The cast chain binds to UnityEngine.Object's implicit bool conversion, which reports
			// whether the object exists and has not been destroyed. Worked case: a is null, so
			// result2 is false.
			var result2 = (System.Boolean)(UnityEngine.Object)a;

			// The conversion takes one operand, so this invoker has two type arguments, parameter
			// then result, where the comparison stubs have three.
			var invoker1 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			// The single-argument overload of Invoke is matched to the one-parameter closed type.
			invoker1.Invoke(null, (UnityEngine.Object)a);
			invoker1.Invoke(null);

		}

		/// <summary>
		/// Both operands are null here, so UnityEngine.Object's == operator reports them equal.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.Outline
		public static void UnityEngine_UI_Outline_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			// Worked case: null compared with null through UnityEngine.Object's == gives true for
			// result3.
			var result3 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			// The closed type matches the inequality invoker's, but it is spelled out again, so
			// each stub stands on its own.
			var invoker2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker2.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker2.Invoke(null);

		}

		/// <summary>
		/// The inequality stub repeats the BaseMeshEffect body line for line. Only the local name
		/// suffixes differ.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.Outline
		public static void UnityEngine_UI_Outline_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			// With both operands null, result4 is false, the negation of the equality stub's true.
			var result4 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker3 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker3.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker3.Invoke(null);

		}

		/// <summary>
		/// PositionAsUV1 gets the same three stubs. Renaming a component type here would change
		/// only method names and labels, never the operators that run.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.PositionAsUV1
		public static void UnityEngine_UI_PositionAsUV1_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			// As in every conversion stub, the bool comes from UnityEngine.Object's operator, not
			// from anything PositionAsUV1 defines.
			var result5 = (System.Boolean)(UnityEngine.Object)a;

			// The invoker number runs one behind the result number throughout, because results
			// count from one and invokers from zero. The names are locals, so the numbering never
			// causes a clash.
			var invoker4 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker4.Invoke(null, (UnityEngine.Object)a);
			invoker4.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.PositionAsUV1
		public static void UnityEngine_UI_PositionAsUV1_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result6 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker5 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker5.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker5.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.PositionAsUV1
		public static void UnityEngine_UI_PositionAsUV1_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result7 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker6 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker6.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker6.Invoke(null);

		}

		/// <summary>
		/// The Shadow stubs follow the same shape.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.Shadow
		public static void UnityEngine_UI_Shadow_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			// Casting the null operand to UnityEngine.Object before converting is what selects
			// Unity's existence check rather than a plain null test.
			var result8 = (System.Boolean)(UnityEngine.Object)a;

			var invoker7 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker7.Invoke(null, (UnityEngine.Object)a);
			invoker7.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.Shadow
		public static void UnityEngine_UI_Shadow_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result9 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			// The same closed type is built in each equality and inequality stub.
			var invoker8 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker8.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker8.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UI.Shadow
		public static void UnityEngine_UI_Shadow_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result10 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker9 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker9.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker9.Invoke(null);

		}

		/// <summary>
		/// The UI Toolkit types PanelEventHandler and PanelRaycaster get the same trio. Their label
		/// comments name their own namespace, but the bodies still bind UnityEngine.Object
		/// operators.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UIElements.PanelEventHandler
		public static void UnityEngine_UIElements_PanelEventHandler_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			// Worked case: a null operand converts to false, as in every conversion stub here.
			var result11 = (System.Boolean)(UnityEngine.Object)a;

			var invoker10 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker10.Invoke(null, (UnityEngine.Object)a);
			invoker10.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UIElements.PanelEventHandler
		public static void UnityEngine_UIElements_PanelEventHandler_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			// Both operands are null, so the comparison is true.
			var result12 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker11 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker11.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker11.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UIElements.PanelEventHandler
		public static void UnityEngine_UIElements_PanelEventHandler_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result13 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker12 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker12.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker12.Invoke(null);

		}

		/// <summary>
		/// The PanelRaycaster trio matches the PanelEventHandler trio except for the local name
		/// suffixes.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UIElements.PanelRaycaster
		public static void UnityEngine_UIElements_PanelRaycaster_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result14 = (System.Boolean)(UnityEngine.Object)a;

			var invoker13 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker13.Invoke(null, (UnityEngine.Object)a);
			invoker13.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UIElements.PanelRaycaster
		public static void UnityEngine_UIElements_PanelRaycaster_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result15 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker14 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker14.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker14.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.UIElements.PanelRaycaster
		public static void UnityEngine_UIElements_PanelRaycaster_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result16 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker15 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker15.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker15.Invoke(null);

		}

		/// <summary>
		/// The EventSystems types start here. EventSystem, EventTrigger, BaseInput,
		/// BaseInputModule, PointerInputModule, StandaloneInputModule, BaseRaycaster,
		/// Physics2DRaycaster, PhysicsRaycaster and UIBehaviour each get the full trio.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.EventSystem
		public static void UnityEngine_EventSystems_EventSystem_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			// The stub converts a null operand exactly as the UI stubs above do.
			var result17 = (System.Boolean)(UnityEngine.Object)a;

			var invoker16 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker16.Invoke(null, (UnityEngine.Object)a);
			invoker16.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.EventSystem
		public static void UnityEngine_EventSystems_EventSystem_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result18 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			// Each comparison invoker takes UnityEngine.Object for both parameters, whatever
			// component the stub is labelled with.
			var invoker17 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker17.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker17.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.EventSystem
		public static void UnityEngine_EventSystems_EventSystem_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result19 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker18 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker18.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker18.Invoke(null);

		}

		/// <summary>
		/// The EventTrigger stubs keep the same order: conversion, equality, inequality.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.EventTrigger
		public static void UnityEngine_EventSystems_EventTrigger_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result20 = (System.Boolean)(UnityEngine.Object)a;

			var invoker19 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker19.Invoke(null, (UnityEngine.Object)a);
			invoker19.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.EventTrigger
		public static void UnityEngine_EventSystems_EventTrigger_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result21 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker20 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker20.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker20.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.EventTrigger
		public static void UnityEngine_EventSystems_EventTrigger_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			// With two null operands the inequality is false.
			var result22 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker21 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker21.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker21.Invoke(null);

		}

		/// <summary>
		/// BaseInput has a body identical to the others.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseInput
		public static void UnityEngine_EventSystems_BaseInput_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result23 = (System.Boolean)(UnityEngine.Object)a;

			var invoker22 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker22.Invoke(null, (UnityEngine.Object)a);
			invoker22.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseInput
		public static void UnityEngine_EventSystems_BaseInput_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result24 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker23 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker23.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker23.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseInput
		public static void UnityEngine_EventSystems_BaseInput_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result25 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker24 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker24.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker24.Invoke(null);

		}

		/// <summary>
		/// The BaseInputModule and PointerInputModule trios follow. The operator bodies do not
		/// reflect any inheritance between the labelled types, because every operand is cast to
		/// UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseInputModule
		public static void UnityEngine_EventSystems_BaseInputModule_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result26 = (System.Boolean)(UnityEngine.Object)a;

			var invoker25 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker25.Invoke(null, (UnityEngine.Object)a);
			invoker25.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseInputModule
		public static void UnityEngine_EventSystems_BaseInputModule_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result27 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker26 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker26.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker26.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseInputModule
		public static void UnityEngine_EventSystems_BaseInputModule_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result28 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker27 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker27.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker27.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.PointerInputModule
		public static void UnityEngine_EventSystems_PointerInputModule_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			// Worked case: the null operand gives false.
			var result29 = (System.Boolean)(UnityEngine.Object)a;

			var invoker28 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker28.Invoke(null, (UnityEngine.Object)a);
			invoker28.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.PointerInputModule
		public static void UnityEngine_EventSystems_PointerInputModule_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result30 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker29 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker29.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker29.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.PointerInputModule
		public static void UnityEngine_EventSystems_PointerInputModule_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result31 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker30 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker30.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker30.Invoke(null);

		}

		/// <summary>
		/// The StandaloneInputModule trio is unchanged in shape.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.StandaloneInputModule
		public static void UnityEngine_EventSystems_StandaloneInputModule_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result32 = (System.Boolean)(UnityEngine.Object)a;

			var invoker31 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker31.Invoke(null, (UnityEngine.Object)a);
			invoker31.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.StandaloneInputModule
		public static void UnityEngine_EventSystems_StandaloneInputModule_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result33 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker32 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker32.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker32.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.StandaloneInputModule
		public static void UnityEngine_EventSystems_StandaloneInputModule_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result34 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker33 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker33.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker33.Invoke(null);

		}

		/// <summary>
		/// The three raycaster trios, BaseRaycaster, Physics2DRaycaster and PhysicsRaycaster, come
		/// next, each built on the same UnityEngine.Object casts.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseRaycaster
		public static void UnityEngine_EventSystems_BaseRaycaster_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result35 = (System.Boolean)(UnityEngine.Object)a;

			var invoker34 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker34.Invoke(null, (UnityEngine.Object)a);
			invoker34.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseRaycaster
		public static void UnityEngine_EventSystems_BaseRaycaster_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result36 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker35 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker35.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker35.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.BaseRaycaster
		public static void UnityEngine_EventSystems_BaseRaycaster_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result37 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			// Both Invoke overloads are referenced here too: the typed pair of operands first,
			// then the target alone.
			var invoker36 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker36.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker36.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.Physics2DRaycaster
		public static void UnityEngine_EventSystems_Physics2DRaycaster_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result38 = (System.Boolean)(UnityEngine.Object)a;

			var invoker37 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker37.Invoke(null, (UnityEngine.Object)a);
			invoker37.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.Physics2DRaycaster
		public static void UnityEngine_EventSystems_Physics2DRaycaster_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result39 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker38 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker38.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker38.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.Physics2DRaycaster
		public static void UnityEngine_EventSystems_Physics2DRaycaster_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result40 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker39 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker39.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker39.Invoke(null);

		}

		/// <summary>
		/// The PhysicsRaycaster stubs follow.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.PhysicsRaycaster
		public static void UnityEngine_EventSystems_PhysicsRaycaster_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result41 = (System.Boolean)(UnityEngine.Object)a;

			var invoker40 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker40.Invoke(null, (UnityEngine.Object)a);
			invoker40.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.PhysicsRaycaster
		public static void UnityEngine_EventSystems_PhysicsRaycaster_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result42 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker41 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker41.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker41.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.PhysicsRaycaster
		public static void UnityEngine_EventSystems_PhysicsRaycaster_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result43 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker42 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker42.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker42.Invoke(null);

		}

		/// <summary>
		/// UIBehaviour gets its own trio, although its operator bodies are indistinguishable from
		/// those of the types labelled above.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.UIBehaviour
		public static void UnityEngine_EventSystems_UIBehaviour_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			var result44 = (System.Boolean)(UnityEngine.Object)a;

			var invoker43 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker43.Invoke(null, (UnityEngine.Object)a);
			invoker43.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.UIBehaviour
		public static void UnityEngine_EventSystems_UIBehaviour_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result45 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker44 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker44.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker44.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.EventSystems.UIBehaviour
		public static void UnityEngine_EventSystems_UIBehaviour_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result46 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker45 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker45.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker45.Invoke(null);

		}

		/// <summary>
		/// The SpatialTracking and XR types close the operator stubs with the same trio shape.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.SpatialTracking.TrackedPoseDriver
		public static void UnityEngine_SpatialTracking_TrackedPoseDriver_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			// Even for TrackedPoseDriver, the conversion is UnityEngine.Object's existence check
			// on a null operand, so it yields false.
			var result47 = (System.Boolean)(UnityEngine.Object)a;

			var invoker46 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker46.Invoke(null, (UnityEngine.Object)a);
			invoker46.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.SpatialTracking.TrackedPoseDriver
		public static void UnityEngine_SpatialTracking_TrackedPoseDriver_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result48 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker47 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker47.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker47.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.SpatialTracking.TrackedPoseDriver
		public static void UnityEngine_SpatialTracking_TrackedPoseDriver_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			var result49 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker48 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker48.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker48.Invoke(null);

		}

		/// <summary>
		/// BasePoseProvider's three stubs are the last operator stubs. From here on the stubs refer
		/// to instance members instead of operators.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.Experimental.XR.Interaction.BasePoseProvider
		public static void UnityEngine_Experimental_XR_Interaction_BasePoseProvider_op_Implicit()
		{
			object a = default(UnityEngine.Object);
			// Worked case: result50 is false for the null operand.
			var result50 = (System.Boolean)(UnityEngine.Object)a;

			var invoker49 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker49.Invoke(null, (UnityEngine.Object)a);
			invoker49.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.Experimental.XR.Interaction.BasePoseProvider
		public static void UnityEngine_Experimental_XR_Interaction_BasePoseProvider_op_Equality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			// Null equals null, so result51 is true.
			var result51 = ((UnityEngine.Object)a) == ((UnityEngine.Object)b);

			var invoker50 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker50.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker50.Invoke(null);

		}

		[UnityEngine.Scripting.PreserveAttribute]
		// UnityEngine.Experimental.XR.Interaction.BasePoseProvider
		public static void UnityEngine_Experimental_XR_Interaction_BasePoseProvider_op_Inequality()
		{
			object a = default(UnityEngine.Object);
			object b = default(UnityEngine.Object);
			// result52 is false, the last operator result in the class.
			var result52 = ((UnityEngine.Object)a) != ((UnityEngine.Object)b);

			var invoker51 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker51.Invoke(null, (UnityEngine.Object)a, (UnityEngine.Object)b);
			invoker51.Invoke(null);

		}

		/// <summary>
		/// TroopSpawnData.Item is wrapped in an InstancePropertyAccessor, so it is a property here,
		/// and only reading is referenced. Its value type is TroopSpawnDataItem, whose HeroData
		/// field is covered two stubs below.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// Mivador.Unit.TroopSpawnData
		public static void Mivador_Unit_TroopSpawnData_Item()
		{
			// The instance is only default(TroopSpawnData). Result numbering restarts at zero in
			// each member stub.
			var instance0 = default(Mivador.Unit.TroopSpawnData);

			// A direct read of the property names its getter in compiled code.
			var result0 = instance0.Item;
			// The accessor is closed over the declaring type and the property type, then GetValue
			// is called on the same default instance. No setter is referenced for Item.
			var getter0 = new InstancePropertyAccessor<Mivador.Unit.TroopSpawnData, Mivador.Unit.TroopSpawnDataItem>(null).GetValue(instance0);


		}

		/// <summary>
		/// CustomUnitDataItem.UnitDataItem is accessed as a field, so both the read and the write
		/// are referenced, directly and through InstanceFieldAccessor. Its type, CustomUnitData, is
		/// the type whose UnitID field is the last stub.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// Mivador.CustomUnitDataItem
		public static void Mivador_CustomUnitDataItem_UnitDataItem()
		{
			// The instance is default(CustomUnitDataItem), matching the pattern of the other
			// member stubs.
			var instance0 = default(Mivador.CustomUnitDataItem);

			var result0 = instance0.UnitDataItem;
			// The direct write stores default(CustomUnitData), so the field's setter form appears
			// alongside the read.
			instance0.UnitDataItem = default(Mivador.CustomUnitData);

			// This is the accessor counterpart of the direct read, closed over the declaring type
			// and field type.
			var getter0 = new InstanceFieldAccessor<Mivador.CustomUnitDataItem, Mivador.CustomUnitData>(null).GetValue(instance0);
			// A fresh accessor of the same closed type performs the write. The one used for the
			// read is not kept in a local.
			new InstanceFieldAccessor<Mivador.CustomUnitDataItem, Mivador.CustomUnitData>(null).SetValue(instance0, default(Mivador.CustomUnitData));


		}

		/// <summary>
		/// TroopSpawnDataItem.HeroData holds a CustomUnitDataItem, linking the Item property above
		/// to UnitDataItem. Together these stubs cover the path
		/// TroopSpawnData.Item.HeroData.UnitDataItem.UnitID.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// Mivador.Unit.TroopSpawnDataItem
		public static void Mivador_Unit_TroopSpawnDataItem_HeroData()
		{
			var instance0 = default(Mivador.Unit.TroopSpawnDataItem);

			var result0 = instance0.HeroData;
			// The field is read and then overwritten with the type's default, the same
			// read-then-write order as the other field stubs.
			instance0.HeroData = default(Mivador.CustomUnitDataItem);

			var getter0 = new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.CustomUnitDataItem>(null).GetValue(instance0);
			// SetValue receives the instance and the default value, mirroring the direct
			// assignment.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.CustomUnitDataItem>(null).SetValue(instance0, default(Mivador.CustomUnitDataItem));


		}

		/// <summary>
		/// CustomUnitData.UnitID is a string field, the final link in the path named in the
		/// HeroData stub.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		// Mivador.CustomUnitData
		public static void Mivador_CustomUnitData_UnitID()
		{
			var instance0 = default(Mivador.CustomUnitData);

			var result0 = instance0.UnitID;
			// default(string) is null, so the write assigns null.
			instance0.UnitID = default(System.String);

			var getter0 = new InstanceFieldAccessor<Mivador.CustomUnitData, System.String>(null).GetValue(instance0);
			// The accessor is closed over CustomUnitData and System.String, the last instantiation
			// this class references.
			new InstanceFieldAccessor<Mivador.CustomUnitData, System.String>(null).SetValue(instance0, default(System.String));


		}
	}
}
