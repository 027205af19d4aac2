/*
 * Keeps Unity's UnityEngine.Object equality, inequality and bool-conversion operators, together
 * with Visual Scripting StaticFunctionInvoker types closed over those operator signatures,
 * referenced for ahead-of-time builds. Each method has one of two shapes. An equality-style body
 * declares two null UnityEngine.Object locals, applies == or != directly, then builds and calls a
 * two-argument invoker. An implicit-style body casts one null local to bool and builds a
 * one-argument invoker. Every result is discarded and no state is shared, so the value of these
 * methods lies in the references they create, and no call order matters.
 */
namespace Unity.VisualScripting.Generated.Aot
{
  [UnityEngine.Scripting.PreserveAttribute]
  public partial class AotStubs
  {
    /// <summary>
    /// PreserveAttribute marks this method as a root for Unity's managed code stripping, so the
    /// operator and invoker references inside its body stay in the build.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_BuildingRayCastIndicator_op_Equality()
    {
      // Both operands can be null because only the static type of the locals decides which
      // operator overload the compiler binds to. Their value plays no part.
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      // UnityEngine.Object declares its own operator ==, so this compiles to a call to that
      // operator rather than a plain reference check. With two nulls it yields true, and the
      // result is never read.
      var unused = objA == objB;
      // Closing StaticFunctionInvoker over UnityEngine.Object, UnityEngine.Object and bool makes
      // that exact generic instantiation appear in code, so an ahead-of-time build has it
      // compiled. The constructor receives null in place of the method it would wrap.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      // The target is null because the wrapped operator is static. This call references the
      // strongly typed two-argument Invoke of the closed invoker type.
      invoker.Invoke(null, objA, objB);
      // A call with the target alone binds to a different Invoke overload, one accepting just a
      // target, so that entry point of the same closed type is referenced too.
      invoker.Invoke(null);
    }

    /// <summary>
    /// The body matches the equality stub above except for the operator. Both refer to
    /// UnityEngine.Object, not to the type that appears in the method name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_BuildingRayCastIndicator_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      // != also resolves to UnityEngine.Object's own operator, which treats a destroyed object as
      // equal to null. For two null locals it yields false.
      var unused = objA != objB;
      // The invoker type is the same one built in the equality stub, since == and != share the
      // signature (Object, Object) returning bool.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// This is the first implicit-style stub. Its body exercises the conversion from
    /// UnityEngine.Object to bool instead of a comparison.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_CastleHPMonitor_op_Implicit()
    {
      UnityEngine.Object obj = null;
      // The cast calls UnityEngine.Object's implicit bool operator, which returns false for null
      // or for a destroyed object. With the null local here it yields false.
      var unused = (bool)obj;
      // Two type arguments, the single operand and the bool result, match the conversion's
      // signature. This is a different closed invoker type from the one used by the comparison
      // stubs.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      // The single operand follows the null target, which references the typed one-argument
      // Invoke.
      invoker.Invoke(null, obj);
      // As in the comparison stubs, the target-only call references the untyped Invoke overload of
      // this closed invoker.
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_CastleHPMonitor_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_CastleHPMonitor_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The GateAnimationControl stubs repeat the CastleHPMonitor set line for line. Only the method
    /// names differ, so they keep the same UnityEngine.Object operators and invoker instantiations.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_GateAnimationControl_op_Implicit()
    {
      UnityEngine.Object obj = null;
      // The local is typed UnityEngine.Object, which ties the cast to that class's conversion
      // operator whatever the method name says.
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_GateAnimationControl_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_GateAnimationControl_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Retyping the locals in these stubs would change which operator the cast and comparisons bind
    /// to. As written, even the TroopUnitBuildAfterDeathUpdateGridInfo stubs use
    /// UnityEngine.Object's operators.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildAfterDeathUpdateGridInfo_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildAfterDeathUpdateGridInfo_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildAfterDeathUpdateGridInfo_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The TroopUnitBuildingGate stubs follow the implicit, equality, inequality order used
    /// throughout. The order has no effect, since no method calls another.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingGate_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingGate_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingGate_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Each of these three TroopUnitBuildingMarket methods stands alone, with no fields, no
    /// parameters and no return value. One can be added or removed without touching the others.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingMarket_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingMarket_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingMarket_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// For TroopUnitBuildingDetectNearby, as elsewhere, the direct operator use comes before the
    /// invoker. Each stub therefore references both the operator itself and the invoker type
    /// matching its signature.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingDetectNearby_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingDetectNearby_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingDetectNearby_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_AreaRadarDetect_op_Implicit()
    {
      UnityEngine.Object obj = null;
      // Under Unity's rules (bool)obj gives the same answer as obj != null. Here both would be
      // false, since the local is null.
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_AreaRadarDetect_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_AreaRadarDetect_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// A new implicit-style stub needs both halves, as the TroopEnterTriggerDetect one shows. The
    /// direct cast keeps the operator, and the invoker closed over UnityEngine.Object and bool
    /// keeps the matching instantiation.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopEnterTriggerDetect_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopEnterTriggerDetect_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopEnterTriggerDetect_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_EnemyClimbupBuildingDetect_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      // The invoker is built around a null method, so it wraps nothing. Only its closed type and
      // its Invoke overloads are being referenced.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_EnemyClimbupBuildingDetect_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_EnemyClimbupBuildingDetect_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// All three TroopBuildingGroup stubs are public, static and parameterless, so they can be
    /// referenced without an instance or any arguments.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopBuildingGroup_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopBuildingGroup_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopBuildingGroup_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The TroopBuildingGroupMsgResponder stubs mirror the TroopBuildingGroup ones exactly. They
    /// add no new invoker instantiation, because the closed types are identical.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopBuildingGroupMsgResponder_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopBuildingGroupMsgResponder_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopBuildingGroupMsgResponder_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The TroopUnitBuildingWall stubs take the implicit shape first and then the two comparison
    /// shapes, like every other name after BuildingRayCastIndicator, which has only the comparison
    /// pair.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingWall_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingWall_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      // With both locals null, this comparison evaluates null == null as true. The inequality stub
      // below evaluates null != null as false, and neither value is used.
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBuildingWall_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Ability_PushObj gets the same three-stub set. Nothing in these bodies depends on that name,
    /// so renaming the methods would not change what the build keeps.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_Ability_PushObj_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_Ability_PushObj_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_Ability_PushObj_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// In each invoker the last type argument is the operator's return type, which is bool for all
    /// three operators referenced in this class. The earlier arguments are the operand types.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitArcher_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitArcher_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitArcher_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The TroopUnitBattle_Archer stubs duplicate the TroopUnitArcher set. Equal bodies yield the
    /// same closed invoker types, so the build gains only the methods themselves.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Archer_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Archer_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Archer_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The TroopUnitBallista stubs keep the same two invoker instantiations already seen: one over
    /// (Object, bool) and one over (Object, Object, bool).
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBallista_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBallista_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBallista_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// For TroopUnitBattle_Ballista, as for every name here, the implicit stub builds the
    /// one-argument invoker and its comparison stubs build the two-argument one.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Ballista_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Ballista_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Ballista_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The TroopUnitBattle_Cannon stubs close the class with the same implicit, equality and
    /// inequality pattern. Its inequality stub is the last member.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Cannon_op_Implicit()
    {
      UnityEngine.Object obj = null;
      var unused = (bool)obj;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
      invoker.Invoke(null, obj);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Cannon_op_Equality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      var unused = objA == objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Unit_TroopUnitBattle_Cannon_op_Inequality()
    {
      UnityEngine.Object objA = null;
      UnityEngine.Object objB = null;
      // As in every inequality stub, != on two null UnityEngine.Object locals gives false, and the
      // value is discarded.
      var unused = objA != objB;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
      invoker.Invoke(null, objA, objB);
      invoker.Invoke(null);
    }
  }
}
