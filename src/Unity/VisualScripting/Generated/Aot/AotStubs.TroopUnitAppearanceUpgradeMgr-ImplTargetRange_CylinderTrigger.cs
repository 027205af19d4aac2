/*
 * Holds static stub methods whose bodies reference UnityEngine.Object's equality, inequality and
 * implicit bool operators, along with closed StaticFunctionInvoker types built over the same
 * signatures, so that an ahead-of-time build such as IL2CPP has native code for these operators
 * and generic instantiations. Each method sets its locals to default, which is null for
 * UnityEngine.Object, applies one operator to them, constructs an invoker with a null constructor
 * argument and then makes two Invoke calls. The methods share no state and need no call order;
 * they differ only in name and in which operator they use. The Preserve attributes on the class
 * and on every method keep Unity's managed code stripping from removing them.
 */
using System;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;
using Cinemachine;
namespace Unity.VisualScripting.Generated.Aot
{
  [UnityEngine.Scripting.Preserve]
  public partial class AotStubs
  {
    /// <summary>
    /// Although the name mentions TroopUnitAppearanceUpgradeMgr, both operands are declared as
    /// UnityEngine.Object, so C# binds UnityEngine.Object's own != operator here, not a member of
    /// that type.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopUnitAppearanceUpgradeMgr_op_Inequality()
    {
      // default of a reference type is null, so both operands start as null and no real object is
      // created anywhere in this stub.
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Worked value: UnityEngine.Object's != is the negation of its ==, and == treats two nulls
      // as equal, so null != null gives false.
      bool local_returnValue = local_x != local_y;
      // The type arguments list the two operand types followed by the bool result, mirroring the
      // operator's signature; constructing this closed type puts the instantiation into the build.
      // The constructor receives null.
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      // This Invoke call passes default(object), which is null, as its leading argument, followed
      // by the two typed operands.
      invoker0.Invoke(default(object), local_x, local_y);
      // This Invoke call passes only the leading null argument, so both call shapes of this
      // instantiation are referenced.
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// The implicit conversion used is UnityEngine.Object's bool operator, because the local is
    /// declared as UnityEngine.Object whatever type the method name mentions.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_Ability_TroopUnitCount_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // Worked value: the bool conversion is false for a null or destroyed object, so with
      // local_exists null the result is false.
      bool local_returnValue = (bool)local_exists;
      // Two type arguments, the operand and then the bool result, match the one-parameter
      // conversion; the three-argument form is used only by the comparison stubs.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      // The leading default(object) is null, and local_exists follows as the single typed
      // argument.
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Same shape as the != stub but for ==; the pair of null operands goes through
    /// UnityEngine.Object's overloaded equality.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_Ability_TroopUnitCount_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Worked value: both sides are null, and UnityEngine.Object's == returns true when both
      // sides are null, so the result is true.
      bool local_returnValue = local_x == local_y;
      // Operand, operand, result: the same closed type as in the != stubs, since == and != share
      // the signature (Object, Object) to bool.
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Counterpart of the preceding == stub for the same name.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_Ability_TroopUnitCount_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // With both operands null, == is true, so != is false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      // Passes null plus both operands, matching the two-operand operator.
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for the name Mivador_Unit_TroopUnitBattle_Turret, using
    /// UnityEngine.Object's operator on a null local.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopUnitBattle_Turret_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // The explicit cast applies the same operator an if statement would use on an object
      // reference; for null it yields false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      // This call has no typed argument, unlike the previous one.
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for the same name; the body does not vary with the name.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopUnitBattle_Turret_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Null on both sides, so the equality result is true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      // The two typed arguments come after the null leading argument, in the operand order x then
      // y.
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for the same name.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopUnitBattle_Turret_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Result false, because == on two nulls is true and != negates it.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_TroopUnitTurret.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopUnitTurret_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // null converts to false.
      bool local_returnValue = (bool)local_exists;
      // The invoker's closed type here is identical to the other conversion stubs, so the
      // instantiation is shared with them.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_TroopUnitTurret.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopUnitTurret_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // true for two nulls.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_TroopUnitTurret.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopUnitTurret_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // false for two nulls.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_AbilityTwoHandedHammerSmash; the local is still
    /// declared as UnityEngine.Object.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityTwoHandedHammerSmash_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // A null reference converts to false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_AbilityTwoHandedHammerSmash.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityTwoHandedHammerSmash_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Both null, so true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_AbilityTwoHandedHammerSmash.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityTwoHandedHammerSmash_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Both null, so false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_AbilityTwohandedSwordPossessAOEAttack.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityTwohandedSwordPossessAOEAttack_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // Evaluates to false because local_exists is null.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_AbilityTwohandedSwordPossessAOEAttack.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityTwohandedSwordPossessAOEAttack_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Two nulls compare equal, giving true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_AbilityTwohandedSwordPossessAOEAttack.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityTwohandedSwordPossessAOEAttack_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Two nulls are not unequal, giving false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_CanNotBuildHere.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_CanNotBuildHere_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // false for the null local.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_CanNotBuildHere.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_CanNotBuildHere_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // true, since both operands are null.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_CanNotBuildHere.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_CanNotBuildHere_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // false, since both operands are null.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_TroopAbilityModifier.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityModifier_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // The null local converts to false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_TroopAbilityModifier.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityModifier_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Evaluates to true with both locals null.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_TroopAbilityModifier.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityModifier_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Evaluates to false with both locals null.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_BuildConstructing.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_BuildConstructing_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // Yields false, as the local is null.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_BuildConstructing.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_BuildConstructing_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Yields true for null against null.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_BuildConstructing.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_BuildConstructing_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Yields false for null against null.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_Editor_TroopAbilityCustomUI; it is compiled into the
    /// same class as the other stubs with no conditional compilation around it.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_Editor_TroopAbilityCustomUI_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // null gives false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_Editor_TroopAbilityCustomUI.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_Editor_TroopAbilityCustomUI_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // null == null gives true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_Editor_TroopAbilityCustomUI.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_Editor_TroopAbilityCustomUI_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // null != null gives false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_TroopAbilityBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityBase_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // false for null.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_TroopAbilityBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityBase_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // true for two nulls.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_TroopAbilityBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityBase_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // false for two nulls.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_TroopAbilityCancelConstruct.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityCancelConstruct_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // The cast of null produces false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_TroopAbilityCancelConstruct.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityCancelConstruct_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Comparing two nulls produces true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_TroopAbilityCancelConstruct.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityCancelConstruct_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Comparing two nulls with != produces false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_TroopAbilityConstructBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityConstructBase_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // false, local_exists being null.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_TroopAbilityConstructBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityConstructBase_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // true, both locals being null.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_TroopAbilityConstructBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityConstructBase_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // false, both locals being null.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_TroopAbilityPassiveBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityPassiveBase_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // Result is false for the null operand.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_TroopAbilityPassiveBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityPassiveBase_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Result is true for the two null operands.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_TroopAbilityPassiveBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityPassiveBase_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Result is false for the two null operands.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_TroopAbilityTent.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityTent_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // Converts null to false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_TroopAbilityTent.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityTent_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Two nulls: true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_TroopAbilityTent.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_TroopAbilityTent_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Two nulls: false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_AbilityToggleBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityToggleBase_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // false, because the operand is null.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_AbilityToggleBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityToggleBase_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // true, because both operands are null.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_AbilityToggleBase.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityToggleBase_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // false, because both operands are null.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_AttackRangeIndicator.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AttackRangeIndicator_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // The null local converts to false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_AttackRangeIndicator.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AttackRangeIndicator_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Null equals null here, so true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_AttackRangeIndicator.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AttackRangeIndicator_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // Null is not unequal to null, so false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_AbilityMgr.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityMgr_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // false for the null local.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_AbilityMgr.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityMgr_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // true for the two null locals.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_AbilityMgr.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_AbilityMgr_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // false for the two null locals.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_GameObjectActiveSwitchV2.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_GameObjectActiveSwitchV2_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // null converts to false.
      bool local_returnValue = (bool)local_exists;
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Equality stub for Mivador_Unit_GameObjectActiveSwitchV2.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_GameObjectActiveSwitchV2_op_Equality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // null == null is true.
      bool local_returnValue = local_x == local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Inequality stub for Mivador_Unit_GameObjectActiveSwitchV2.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_GameObjectActiveSwitchV2_op_Inequality()
    {
      UnityEngine.Object local_x = default(UnityEngine.Object);
      UnityEngine.Object local_y = default(UnityEngine.Object);
      // null != null is false.
      bool local_returnValue = local_x != local_y;
      StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_x, local_y);
      invoker0.Invoke(default(object));
    }

    /// <summary>
    /// Bool conversion stub for Mivador_Unit_ImplTargetRange_CylinderTrigger; unlike the other
    /// names, only the conversion stub appears for it here, with no == or != stub.
    /// </summary>
    [Preserve]
    public static void Mivador_Unit_ImplTargetRange_CylinderTrigger_op_Implicit()
    {
      UnityEngine.Object local_exists = default(UnityEngine.Object);
      // With local_exists null the conversion yields false.
      bool local_returnValue = (bool)local_exists;
      // Same closed two-argument invoker type as every other conversion stub in the class.
      StaticFunctionInvoker<UnityEngine.Object, bool> invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker0.Invoke(default(object), local_exists);
      // The last call passes only the null leading argument, the same as the final call in each
      // other stub.
      invoker0.Invoke(default(object));
    }
  }
}
