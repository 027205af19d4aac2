/*
 * Keeps three operators of UnityEngine.Object reachable in ahead-of-time builds: the conversion to
 * bool, == and !=. It also keeps the StaticFunctionInvoker instantiations that wrap them. Methods
 * come in groups named after a type and an operator. Each one is marked [Preserve] so code
 * stripping keeps it. Its body first names the operator directly, then constructs and calls a
 * StaticFunctionInvoker whose type arguments match that operator's operand and result types. The
 * methods share no state and need no call order, and nothing in the file calls them; their worth
 * lies in the references they contain.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine.Scripting;

#pragma warning disable CS0618
#pragma warning disable CS1591

namespace Unity.VisualScripting.Generated.Aot
{
  public partial class AotStubs
  {
    /// <summary>
    /// Conversion stub. The cast names the implicit UnityEngine.Object-to-bool operator, and the
    /// invoker pairs UnityEngine.Object with System.Boolean, matching that operator's single
    /// parameter and its result.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_HunkAnimationEvent_op_Implicit()
    {
      // The local is typed as UnityEngine.Object rather than as the type in the method name, so
      // the cast below binds to the operator declared on UnityEngine.Object. A null value is
      // enough because only the reference to the operator matters.
      UnityEngine.Object value = null;
      // Unity's bool conversion yields true only for a live object, so with value null this
      // evaluates to false. value_conv is never read; the cast just has to appear in the body.
      var value_conv = (System.Boolean)value;
      // The type arguments list the parameter type first and the result type last, describing a
      // one-argument function from UnityEngine.Object to System.Boolean. Changing either type
      // would name a different instantiation from the one the operator needs.
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      // A null target fits a static function, which has no instance to run on; the operand follows
      // as the one argument.
      method.Invoke(null, value);
      // A second call passing only the target references that call shape of Invoke as well, so
      // both shapes appear in the compiled stub.
      method.Invoke(null);
    }

    /// <summary>
    /// Equality stub. It has the same shape as the conversion stub, but the invoker takes two
    /// UnityEngine.Object parameters and returns System.Boolean, matching the == operator.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_HunkAnimationEvent_op_Equality()
    {
      // Both operands need the static type UnityEngine.Object. If they were declared as object, ==
      // would compare plain references without Unity's overload, and that operator would no longer
      // be referenced.
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      // Unity's == treats two null references as equal, so out_ is true here. The value is unused;
      // the expression exists to reference the operator.
      var out_ = (value_a == value_b);
      // There are three type arguments: the two operands in order, then the bool result.
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      // Both operands are passed in declaration order after the null target, matching the first
      // two type arguments.
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Inequality stub mirroring the equality one. Its invoker is the same three-argument
    /// instantiation, so the part unique to this method is the != expression.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_HunkAnimationEvent_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      // With both sides null, != yields false, the negation of the equality stub's true.
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// This group repeats the three bodies above unchanged, and only the method names differ.
    /// Another type can get a group by copying the three methods under new names.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_HunkStoneAnimationEvent_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_HunkStoneAnimationEvent_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_HunkStoneAnimationEvent_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Because the cast is on a UnityEngine.Object local, the type in this name does not affect the
    /// body. The name must still be unique within the partial class AotStubs, since every part of a
    /// partial class shares one member scope and duplicate signatures would not compile.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_ThrowingAxeAnimationEvent_op_Implicit()
    {
      UnityEngine.Object value = null;
      // Although written as an explicit cast, this expression resolves to the implicit operator;
      // C# lets a cast expression invoke an implicit conversion.
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_ThrowingAxeAnimationEvent_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_ThrowingAxeAnimationEvent_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Nothing in the file calls this method. Without [Preserve], managed code stripping could
    /// remove it, and the operator and invoker references inside it would go with it.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreUnitAnimationError_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreUnitAnimationError_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreUnitAnimationError_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Each body names just one operator. Removing one method of a group drops that operator's
    /// reference, and the other two methods of the group do not cover it.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreBowAnimationError_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreBowAnimationError_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreBowAnimationError_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Trace for a conversion stub: value is null, so value_conv is false. Invoke then receives
    /// that same null as its only argument, the input the cast saw.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreCrossbowAnimationError_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreCrossbowAnimationError_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreCrossbowAnimationError_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// This repeats an instantiation already named above. C# allows the same closed generic type in
    /// any number of methods, and repeating it keeps each group complete on its own.
    /// </summary>
    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreEquipmentAnimationError_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreEquipmentAnimationError_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_AnimationEvent_IgnoreEquipmentAnimationError_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// The type segments in the names change from here on, but the bodies stay identical to the
    /// earlier groups.
    /// </summary>
    [Preserve]
    public static void Mivador_BattleScene_BattleSceneGameEnd_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_BattleScene_BattleSceneGameEnd_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_BattleScene_BattleSceneGameEnd_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// The comparisons still resolve to UnityEngine.Object's operators because overload resolution
    /// uses the static type of the locals, not the runtime type of any object they could hold.
    /// </summary>
    [Preserve]
    public static void Mivador_BattleScene_BattleSceneMainGateOpen_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_BattleScene_BattleSceneMainGateOpen_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_BattleScene_BattleSceneMainGateOpen_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// This group follows the same conversion, equality and inequality order as every earlier
    /// group. The order has no effect, since no method depends on another.
    /// </summary>
    [Preserve]
    public static void Mivador_BattleScene_BattleSceneDestroyAfterGameStart_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_BattleScene_BattleSceneDestroyAfterGameStart_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_BattleScene_BattleSceneDestroyAfterGameStart_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Each method of a group stands alone. A new type needs all three only if all three operators
    /// are meant to be reachable through the invoker wrappers.
    /// </summary>
    [Preserve]
    public static void Mivador_Building_AutoAttachLadderOnGameStart_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_AutoAttachLadderOnGameStart_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_AutoAttachLadderOnGameStart_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderSimple_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderSimple_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderSimple_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Method names join type-path segments with underscores and end in op_Implicit, op_Equality or
    /// op_Inequality. Those are the metadata names C# gives to conversion, == and != operator
    /// methods.
    /// </summary>
    [Preserve]
    public static void Mivador_Building_LadderSimpleReverse_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderSimpleReverse_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderSimpleReverse_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderWhenCarrying_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderWhenCarrying_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_LadderWhenCarrying_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// Each stub is public, static and parameterless. This part of the class declares no fields, so
    /// nothing carries over from one call to another.
    /// </summary>
    [Preserve]
    public static void Mivador_Building_BuildingAttacher_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_BuildingAttacher_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Building_BuildingAttacher_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Tool_ToolGridHelper_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Tool_ToolGridHelper_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Tool_ToolGridHelper_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// The equality and inequality stubs each construct their own invoker rather than sharing one,
    /// so deleting either method leaves the other complete.
    /// </summary>
    [Preserve]
    public static void Mivador_Animation_AnimatorList_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Animation_AnimatorList_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Animation_AnimatorList_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// In the single-operand groups, Invoke receives one argument after the target. In the
    /// two-operand groups, it receives two while the target stays null.
    /// </summary>
    [Preserve]
    public static void Mivador_Animation_AnimationCallBack_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Animation_AnimationCallBack_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    [Preserve]
    public static void Mivador_Animation_AnimationCallBack_op_Inequality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      var out_ = (value_a != value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }

    /// <summary>
    /// [Preserve] applies per method, not per group, so each stub in this last group still carries
    /// its own attribute.
    /// </summary>
    [Preserve]
    public static void Mivador_CommonInterface_CatchFireActivateGameObject_op_Implicit()
    {
      UnityEngine.Object value = null;
      var value_conv = (System.Boolean)value;
      var method = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value);
      method.Invoke(null);
    }

    /// <summary>
    /// This uses the same three-type invoker as every equality stub: the two UnityEngine.Object
    /// operands, then System.Boolean.
    /// </summary>
    [Preserve]
    public static void Mivador_CommonInterface_CatchFireActivateGameObject_op_Equality()
    {
      UnityEngine.Object value_a = null;
      UnityEngine.Object value_b = null;
      // Both locals are null, so out_ is true, as in the equality stubs above.
      var out_ = (value_a == value_b);
      var method = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
      method.Invoke(null, value_a, value_b);
      method.Invoke(null);
    }
  }
}
