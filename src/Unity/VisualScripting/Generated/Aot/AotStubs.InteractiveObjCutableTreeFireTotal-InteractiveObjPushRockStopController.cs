/*
 * Keeps UnityEngine.Object's implicit bool conversion, its == operator and its != operator
 * reachable in an ahead-of-time build. Each stub is marked with Preserve so that build-time code
 * stripping keeps it. Each stub applies one operator directly to null locals, then builds a
 * StaticFunctionInvoker with the same signature and calls both of its Invoke forms. No result is
 * ever read. The methods come in triples named after a type and an operator, but every body uses
 * only UnityEngine.Object, so the triples differ only in their names and invoker variables. The
 * stubs share no state, and calling order does not matter.
 */
using System;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve keeps this method when the build strips unreferenced code. Every stub below
		/// carries the same attribute, and without it the stub and the references it holds could be
		/// removed. This first name has only its inequality stub; every later name has a full
		/// triple.
		/// </summary>
		[Preserve]
		public static void InteractiveObjCutableTreeFireTotal_op_Inequality()
		{
			// Both operands are null locals, so the operator is referenced without needing a real
			// object. Traced: null != null yields false, because UnityEngine.Object's operator
			// treats two null references as equal.
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			// aotResult is never read. The line matters only because it references the operator,
			// so it must stay even though its value is discarded.
			var aotResult = arg0 != arg1;

			// The generic arguments spell out the operator's signature: two UnityEngine.Object
			// inputs and a bool result. The constructor receives null rather than a method, so
			// this instance serves to name that generic type.
			var aotInvoker1 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Invoke is called twice, once with the instance argument plus both operands and once
			// with the instance argument alone, so both forms are referenced for this signature.
			// The instance argument is null because the operator is static.
			aotInvoker1.Invoke(null, arg0, arg1);
			aotInvoker1.Invoke(null);
		}

		/// <summary>
		/// The three InteractiveObjCutTreeV2 stubs set the order every later group keeps: implicit
		/// conversion, then ==, then !=, each paired with a matching invoker.
		/// </summary>
		[Preserve]
		public static void InteractiveObjCutTreeV2_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			// The cast calls UnityEngine.Object's implicit bool operator. For the null local it
			// yields false, the same answer a destroyed object gives.
			var aotResult = (bool)arg0;

			// The conversion takes a single input, so this invoker has two type arguments,
			// UnityEngine.Object then bool, instead of the comparison stubs' three.
			var aotInvoker2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker2.Invoke(null, arg0);
			aotInvoker2.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjCutTreeV2_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			// With both locals null, == yields true, the opposite of the inequality stub's false.
			var aotResult = arg0 == arg1;

			// This has the same generic arguments as aotInvoker1 and aotInvoker4, but each stub
			// builds its own instance. Deleting one stub therefore leaves its neighbours'
			// references in place.
			var aotInvoker3 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker3.Invoke(null, arg0, arg1);
			aotInvoker3.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjCutTreeV2_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker4.Invoke(null, arg0, arg1);
			aotInvoker4.Invoke(null);
		}

		/// <summary>
		/// Like every later group, this body uses no MashGradients type at all. Removing the triple
		/// changes which names exist, but not which operator or invoker signatures are referenced,
		/// since other triples reference the same ones.
		/// </summary>
		[Preserve]
		public static void InteractiveObjMashGradients_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker5 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker5.Invoke(null, arg0);
			aotInvoker5.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjMashGradients_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker6 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker6.Invoke(null, arg0, arg1);
			aotInvoker6.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjMashGradients_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker7 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker7.Invoke(null, arg0, arg1);
			aotInvoker7.Invoke(null);
		}

		/// <summary>
		/// The invoker variables are local to each method, so the running number (aotInvoker8 here)
		/// serves only as part of the name.
		/// </summary>
		[Preserve]
		public static void InteractiveObj_FallingRock_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker8 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker8.Invoke(null, arg0);
			aotInvoker8.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_FallingRock_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker9 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker9.Invoke(null, arg0, arg1);
			aotInvoker9.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_FallingRock_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker10 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker10.Invoke(null, arg0, arg1);
			aotInvoker10.Invoke(null);
		}

		/// <summary>
		/// All stubs live in the one partial AotStubs class, so stub names must stay distinct. A
		/// second parameterless static method with one of these names anywhere in AotStubs would be
		/// a duplicate member.
		/// </summary>
		[Preserve]
		public static void InteractiveAbilityBaseV2_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker11 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker11.Invoke(null, arg0);
			aotInvoker11.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityBaseV2_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker12 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker12.Invoke(null, arg0, arg1);
			aotInvoker12.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityBaseV2_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker13 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker13.Invoke(null, arg0, arg1);
			aotInvoker13.Invoke(null);
		}

		/// <summary>
		/// This triple mirrors the InteractiveObjCutTreeV2 triple earlier in the class statement
		/// for statement. Only the method names and invoker numbers differ.
		/// </summary>
		[Preserve]
		public static void InteractiveAbilityCutTreeV2_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker14 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker14.Invoke(null, arg0);
			aotInvoker14.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityCutTreeV2_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker15 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker15.Invoke(null, arg0, arg1);
			aotInvoker15.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityCutTreeV2_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker16 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker16.Invoke(null, arg0, arg1);
			aotInvoker16.Invoke(null);
		}

		/// <summary>
		/// When a new name gets a triple, keep the same shape: all three operators, each followed
		/// by an invoker and both Invoke calls. That way the new stubs reference the same full set
		/// as their neighbours.
		/// </summary>
		[Preserve]
		public static void InteractiveAbilityTroopBaseV2_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker17 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker17.Invoke(null, arg0);
			aotInvoker17.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityTroopBaseV2_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker18 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker18.Invoke(null, arg0, arg1);
			aotInvoker18.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityTroopBaseV2_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker19 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker19.Invoke(null, arg0, arg1);
			aotInvoker19.Invoke(null);
		}

		/// <summary>
		/// Nothing in this stub runs on another thread. It is a plain static method like the rest.
		/// </summary>
		[Preserve]
		public static void InteractiveAbilityWorkerThreadBaseV2_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			// The result stays false for a null operand, and nothing reads it.
			var aotResult = (bool)arg0;

			var aotInvoker20 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker20.Invoke(null, arg0);
			aotInvoker20.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityWorkerThreadBaseV2_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker21 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker21.Invoke(null, arg0, arg1);
			aotInvoker21.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityWorkerThreadBaseV2_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker22 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker22.Invoke(null, arg0, arg1);
			aotInvoker22.Invoke(null);
		}

		/// <summary>
		/// Every stub is parameterless and returns void, so no caller can pass real objects in. The
		/// operands are always the local nulls.
		/// </summary>
		[Preserve]
		public static void InteractiveObjBaseV2_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker23 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker23.Invoke(null, arg0);
			aotInvoker23.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjBaseV2_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker24 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker24.Invoke(null, arg0, arg1);
			aotInvoker24.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjBaseV2_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker25 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker25.Invoke(null, arg0, arg1);
			aotInvoker25.Invoke(null);
		}

		/// <summary>
		/// Conversion stubs use one local and comparison stubs two. The invoker's type-argument
		/// list follows suit, with one or two UnityEngine.Object inputs and always ending in bool.
		/// </summary>
		[Preserve]
		public static void InteractiveObjMarkerBase_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker26 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker26.Invoke(null, arg0);
			aotInvoker26.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjMarkerBase_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker27 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker27.Invoke(null, arg0, arg1);
			aotInvoker27.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjMarkerBase_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker28 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker28.Invoke(null, arg0, arg1);
			aotInvoker28.Invoke(null);
		}

		/// <summary>
		/// Comparisons here go through UnityEngine.Object's overloaded operators rather than plain
		/// reference equality, because the locals are typed as UnityEngine.Object, not object.
		/// </summary>
		[Preserve]
		public static void InteractiveObj_Base_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker29 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker29.Invoke(null, arg0);
			aotInvoker29.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_Base_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker30 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker30.Invoke(null, arg0, arg1);
			aotInvoker30.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_Base_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker31 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker31.Invoke(null, arg0, arg1);
			aotInvoker31.Invoke(null);
		}

		/// <summary>
		/// Each Invoke call's return value is discarded, just as aotResult is never read.
		/// </summary>
		[Preserve]
		public static void InteractiveObj_KeepMarkUp_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker32 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker32.Invoke(null, arg0);
			aotInvoker32.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_KeepMarkUp_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker33 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker33.Invoke(null, arg0, arg1);
			aotInvoker33.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_KeepMarkUp_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker34 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker34.Invoke(null, arg0, arg1);
			aotInvoker34.Invoke(null);
		}

		/// <summary>
		/// The two Invoke forms differ in arity. One passes the null instance along with the
		/// operands; the other passes only the null instance.
		/// </summary>
		[Preserve]
		public static void InteractiveObj_SelectingMark_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker35 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker35.Invoke(null, arg0);
			aotInvoker35.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_SelectingMark_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker36 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker36.Invoke(null, arg0, arg1);
			aotInvoker36.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_SelectingMark_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker37 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker37.Invoke(null, arg0, arg1);
			aotInvoker37.Invoke(null);
		}

		/// <summary>
		/// (bool)arg0 is the same conversion Unity code uses when it writes a test such as if
		/// (obj), so this stub covers that form of check.
		/// </summary>
		[Preserve]
		public static void MarkFace2Camera_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker38 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker38.Invoke(null, arg0);
			aotInvoker38.Invoke(null);
		}

		[Preserve]
		public static void MarkFace2Camera_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker39 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker39.Invoke(null, arg0, arg1);
			aotInvoker39.Invoke(null);
		}

		[Preserve]
		public static void MarkFace2Camera_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker40 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker40.Invoke(null, arg0, arg1);
			aotInvoker40.Invoke(null);
		}

		/// <summary>
		/// On two nulls, equality gives true and inequality gives false. The pair's results are
		/// therefore always complementary here, and neither affects anything because both are
		/// discarded.
		/// </summary>
		[Preserve]
		public static void InteractiveObj_Mgr_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker41 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker41.Invoke(null, arg0);
			aotInvoker41.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_Mgr_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker42 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker42.Invoke(null, arg0, arg1);
			aotInvoker42.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObj_Mgr_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker43 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker43.Invoke(null, arg0, arg1);
			aotInvoker43.Invoke(null);
		}

		/// <summary>
		/// Five consecutive triples with PushRock in their names start here and run to the end of
		/// the class. Each one repeats the pattern unchanged.
		/// </summary>
		[Preserve]
		public static void InteractiveAbilityPushRock_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker44 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker44.Invoke(null, arg0);
			aotInvoker44.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityPushRock_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker45 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker45.Invoke(null, arg0, arg1);
			aotInvoker45.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityPushRock_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker46 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker46.Invoke(null, arg0, arg1);
			aotInvoker46.Invoke(null);
		}

		/// <summary>
		/// The troop variant's triple keeps the same operator order and invoker shape as the one
		/// above.
		/// </summary>
		[Preserve]
		public static void InteractiveAbilityPushRockTroop_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker47 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker47.Invoke(null, arg0);
			aotInvoker47.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityPushRockTroop_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker48 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker48.Invoke(null, arg0, arg1);
			aotInvoker48.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityPushRockTroop_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker49 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker49.Invoke(null, arg0, arg1);
			aotInvoker49.Invoke(null);
		}

		/// <summary>
		/// The worker variant follows the same pattern as the troop variant. Its invoker numbers
		/// continue from 50.
		/// </summary>
		[Preserve]
		public static void InteractiveAbilityPushRockWorker_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker50 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker50.Invoke(null, arg0);
			aotInvoker50.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityPushRockWorker_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker51 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker51.Invoke(null, arg0, arg1);
			aotInvoker51.Invoke(null);
		}

		[Preserve]
		public static void InteractiveAbilityPushRockWorker_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker52 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker52.Invoke(null, arg0, arg1);
			aotInvoker52.Invoke(null);
		}

		/// <summary>
		/// Despite its name, this triple touches nothing specific to rocks or pushing. Like every
		/// stub, it works on UnityEngine.Object alone.
		/// </summary>
		[Preserve]
		public static void InteractiveObjPushRock_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker53 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker53.Invoke(null, arg0);
			aotInvoker53.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjPushRock_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker54 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker54.Invoke(null, arg0, arg1);
			aotInvoker54.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjPushRock_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker55 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker55.Invoke(null, arg0, arg1);
			aotInvoker55.Invoke(null);
		}

		/// <summary>
		/// This is the final triple. Its numbering ends at aotInvoker58, one invoker per stub: the
		/// lone first stub plus nineteen triples of three.
		/// </summary>
		[Preserve]
		public static void InteractiveObjPushRockStopController_op_Implicit()
		{
			UnityEngine.Object arg0 = null; 
			var aotResult = (bool)arg0;

			var aotInvoker56 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			aotInvoker56.Invoke(null, arg0);
			// As in every stub, the call without operands comes after the call with them. Both are
			// needed so that each Invoke form is referenced for this signature.
			aotInvoker56.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjPushRockStopController_op_Equality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 == arg1;

			var aotInvoker57 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			aotInvoker57.Invoke(null, arg0, arg1);
			aotInvoker57.Invoke(null);
		}

		[Preserve]
		public static void InteractiveObjPushRockStopController_op_Inequality()
		{
			UnityEngine.Object arg0 = null; UnityEngine.Object arg1 = null; 
			var aotResult = arg0 != arg1;

			var aotInvoker58 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// The first Invoke passes both null operands with the null instance argument, and its
			// result is thrown away.
			aotInvoker58.Invoke(null, arg0, arg1);
			aotInvoker58.Invoke(null);
		}

	}
}
