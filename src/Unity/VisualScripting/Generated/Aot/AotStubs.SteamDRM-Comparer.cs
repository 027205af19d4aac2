/*
 * Keeps UnityEngine.Object's equality, inequality and implicit bool operators, and two closed
 * forms of StaticFunctionInvoker, referenced from code that Unity's managed code stripping keeps,
 * because the class and every method carry the Preserve attribute. Every method has the same
 * shape. It declares null UnityEngine.Object locals, applies one operator and discards the result.
 * It then builds a StaticFunctionInvoker from default(MethodInfo) and calls Invoke twice: once
 * with a null target plus the operands, and once with the target alone. The methods share no state
 * and need no call order. The type in a method's name never appears in its body, so stubs differ
 * only in the operator they use.
 */
using System;
using System.Reflection;
using UnityEngine;
using Unity.VisualScripting;


namespace Unity.VisualScripting.Generated.Aot
{
	[UnityEngine.Scripting.Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Equality stub. Preserve on the method, and not only on the class, keeps this body with
		/// the operator call and the generic type it names.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_SteamDRM_op_Equality()
		{
			// The locals are declared as UnityEngine.Object and not with var, because the static
			// type decides which == overload the compiler binds below.
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			// Binds to UnityEngine.Object's overloaded == operator. With both operands null, the
			// result is true, and the _ discard drops it.
			_ = (p0 == p1);
			// The type arguments follow the operator's signature: two Object parameters and a bool
			// result. default(MethodInfo) is null, so no particular method is bound. What the line
			// fixes is the closed type StaticFunctionInvoker<Object, Object, bool>.
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			// The first argument is the target, null because a static operator has no instance. p0
			// and p1 follow as the two operands.
			infoWithVoidType.Invoke(null, p0, p1);
			// Passes the target with no operands, so this form of the Invoke call is referenced
			// too.
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub, the partner of the one above. The SteamDRM group has only these two; it
		/// has no bool conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_SteamDRM_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			// For two null operands != gives false, the negation of the equality case.
			_ = (p0 != p1);
			// The same invoker shape as for ==, since both operators take two Object values and
			// return bool.
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. UnityEngine.Object defines an implicit operator to bool, and the cast
		/// syntax below calls it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_DropDown_Friend_Item_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			// A null reference converts to false. A live object converts to true, and a destroyed
			// Unity object converts to false.
			_ = ((bool)p0);
			// A single-operand invoker: one Object parameter and a bool result, matching the
			// conversion operator's signature.
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			// Null target first, then the one operand.
			infoWithVoidType.Invoke(null, p0);
			// The target-only call again, repeated in each conversion stub as in the comparison
			// stubs.
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub with the same body as the first one. null == null again yields true, which
		/// is discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_DropDown_Friend_Item_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub: == is replaced by != and nothing else changes.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_DropDown_Friend_Item_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Bool conversion stub. The body names only UnityEngine.Object, so it matches every other
		/// conversion stub here, whatever type its method name mentions.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_InviteFriend_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. Its invoker is a fresh local, as in every method, because the class holds
		/// no fields to share one.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_InviteFriend_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for the same group. The discarded result is false for the two null
		/// operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_InviteFriend_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. The group follows the usual order: conversion, then equality, then
		/// inequality.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_Notifier_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			// Discarding with _ keeps the conversion call in the compiled body without storing its
			// result.
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. Since both locals are null, the comparison touches no live Unity object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_Notifier_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub. Renaming or removing one of these methods drops only its own
		/// references; the other methods do not depend on it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_SocialNetworking_Notifier_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for another group. The body is the same as the earlier conversion stubs.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_PossessMode_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			// Two type arguments this time, <Object, bool>, and not the three used by the
			// comparison stubs.
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. Any new stub of this kind needs the same Preserve attribute, or stripping
		/// may remove it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_PossessMode_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub. The operand order p0, p1 passed to Invoke follows the operator's left
		/// and right parameters.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_PossessMode_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. Worked trace: p0 is null, so (bool)p0 is false, and that value is
		/// discarded.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_InGameUpgrade_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. The trace is null == null, which gives true before the discard.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_InGameUpgrade_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub. The trace is null != null, which gives false before the discard.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_InGameUpgrade_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			// Reuses the two-operand bool invoker shape shared by every comparison stub in the
			// class.
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for a longer type name. Only the method name changes; the body does not.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. This is the same body again, so a change made to one comparison stub
		/// would have to be copied to all of them to keep them uniform.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub. The nulls are typed as UnityEngine.Object, so overload resolution has
		/// no ambiguity.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. It declares a single operand because the conversion is unary.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerSettings_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. The static UnityEngine.Object operator is what is referenced, not an
		/// instance Equals method.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerSettings_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub, paired with the equality stub above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerSettings_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. Each of these takes no parameters and returns void, so calling one
		/// changes no outside state.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ButtonExtensionMB_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			// Runs the bool conversion on a null Object, which yields false.
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. The two null locals both stand for operands of the same static type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ButtonExtensionMB_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub. The discard result is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ButtonExtensionMB_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub, the first of a run of related groups that each follow the conversion,
		/// equality, inequality order.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopConfig_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub, same pattern as above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopConfig_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub, same pattern as above.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopConfig_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. The invoker type is &lt;Object, bool&gt;.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopConfigItem_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. The invoker type is &lt;Object, Object, bool&gt;.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopConfigItem_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub. Its invoker type is the same as the equality stub's, because the two
		/// signatures are the same.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopConfigItem_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitConfig_op_Implicit()
		{
			// The one operand is left null. The cast therefore tests a missing reference rather
			// than a destroyed object, and yields false.
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. Both invocations go through the same invoker instance built on the line
		/// before them.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitConfig_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitConfig_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitSelector_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitSelector_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitSelector_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitSelectorItem_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitSelectorItem_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_RobotPlayerTroopUnitSelectorItem_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. The body is the same as in every other conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_Password_ToggleEye_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub. Its invoker is built from a null MethodInfo, as in all the others.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_Password_ToggleEye_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_Password_ToggleEye_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_Interaction_Widget_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_Interaction_Widget_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_Interaction_Widget_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ClothSim_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ClothSim_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ClothSim_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub. Use the group's name as it stands when searching for these methods.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_DelMe_TimeCostAnaylser_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_DelMe_TimeCostAnaylser_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_DelMe_TimeCostAnaylser_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ShieldWallTest_op_Implicit()
		{
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ShieldWallTest_op_Equality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 == p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// Inequality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_ShieldWallTest_op_Inequality()
		{
			UnityEngine.Object p0 = null;
			UnityEngine.Object p1 = null;
			_ = (p0 != p1);
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0, p1);
			infoWithVoidType.Invoke(null);
		}

		/// <summary>
		/// The last stub, and the only one in its group: the bool conversion, with no equality or
		/// inequality stub after it.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Comparer_op_Implicit()
		{
			// A null operand again, so the conversion yields false and the result is discarded.
			UnityEngine.Object p0 = null;
			_ = ((bool)p0);
			// The single-operand invoker closes the class, matching the conversion stubs above.
			var infoWithVoidType = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
			infoWithVoidType.Invoke(null, p0);
			infoWithVoidType.Invoke(null);
		}
	}
}
