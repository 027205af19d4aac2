/*
 * Holds static stubs, each marked Preserve, that name one of Unity's Object operators (truth test,
 * equality or inequality) and build a StaticFunctionInvoker closed over the matching Object and
 * bool shape, one group per type named in the method names. No stub calls another, none reads or
 * writes shared state, and no order of calls is needed, since each body only computes into its own
 * locals. Each type gets a group of three, truth test, equality and inequality, except the final
 * type, which has only its truth test. Every operand is declared as UnityEngine.Object, so all
 * stubs bind the same three operators and the same two invoker instantiations whatever type their
 * name mentions.
 */
using System;
using UnityEngine.Scripting;
using UnityEngine;
using Unity.VisualScripting;
#pragma warning disable 1591

namespace Unity.VisualScripting.Generated.Aot
{
public partial class AotStubs
{
    /// <summary>
    /// Every stub in this class is marked Preserve so Unity's managed code stripping keeps it,
    /// along with each operator and generic invoker type its body names. IL2CPP has no JIT, so a
    /// generic shape that no compiled code mentions cannot be created when a graph asks for it at
    /// run time. This stub covers the truth test on TroopEventBase.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEventBase_op_Implicit()
    {
        // The argument is typed as UnityEngine.Object rather than the component class because the
        // operator is declared only there. Every stub below therefore names the same operator. The
        // default value is null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // Unity's truth test is false both for null and for a destroyed object. With the null
        // above, this yields false.
        bool ret1 = (bool)arg0;
        // This closes the invoker over one Object argument and a bool result, the exact shape a
        // graph uses for the truth test.
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        // Both call forms appear, one with an explicit argument and one with only a target, so
        // each is compiled for this instantiation.
        d2.Invoke(null, arg0);
        // The first argument in both calls is the target slot, and it is null in both. The
        // operator is static, so there is no instance to supply.
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for TroopEventBase. With two nulls the result is true.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEventBase_op_Equality()
    {
        // Both operands start at null, so no live object is ever created or needed. The stub is
        // kept for the members and types it names, not for the value it computes.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        // The second operand is declared exactly like the first, so the right-hand side of the
        // comparison also resolves to UnityEngine.Object and not to a derived type.
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // Because both operands are statically UnityEngine.Object, this binds to Unity's
        // overloaded equality. That operator also counts a destroyed object as equal to null. If
        // the locals were retyped to System.Object, it would become a plain reference check, and
        // the operator would no longer be preserved.
        bool ret1 = (arg0 == arg1);
        // The two Object parameters and the bool result follow the operand order of the
        // comparison.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        // The operands are passed as arg0 then arg1, the same order as the left and right sides of
        // the comparison above. Both have the same type, so swapping them would keep the same
        // invoker shape.
        d2.Invoke(null, arg0, arg1);
        // The target-only overload is also compiled for the two-operand instantiation. It mirrors
        // the pair of calls in the truth-test stub.
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for TroopEventBase. With two nulls the result is false, the exact negation
    /// of the equality stub.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEventBase_op_Inequality()
    {
        // Two nulls again. Here the comparison reads them as the same (null-like) object, which is
        // why the result below is false.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        // The right operand matches the left in type, so overload resolution has only Unity's
        // Object inequality to pick.
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This binds Unity's inequality operator for the same static-type reason as equality. With
        // a destroyed object on the left and null on the right, it would still yield false,
        // because Unity counts the destroyed object as null.
        bool ret1 = (arg0 != arg1);
        // The type is the same as the equality stub's invoker, because both operators take two
        // Object arguments and return bool. One instantiation serves both operators.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        // The argument order follows the operands of the != expression above.
        d2.Invoke(null, arg0, arg1);
        // Without an explicit argument this call goes through the target-only overload, matching
        // the pattern used by every stub here.
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for TroopEvent_OnEnemyEnter, the same shape as TroopEventBase's.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEvent_OnEnemyEnter_op_Implicit()
    {
        // The local is declared as UnityEngine.Object, not as TroopEvent_OnEnemyEnter, so that
        // type appears nowhere in the body. Only the method name ties the stub to it.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // The explicit cast calls Unity's implicit bool conversion. A null reference gives false,
        // as here, and a live, undestroyed object gives true.
        bool ret1 = (bool)arg0;
        // The generic arguments list the parameter type first and the return type last. So
        // <UnityEngine.Object, System.Boolean> means one Object in and a bool out.
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        // This passes the same null local the cast used, so the operator and the invoker see
        // identical input.
        d2.Invoke(null, arg0);
        // This repeats the target-only call so that this group has the same pair of call forms as
        // the TroopEventBase group.
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for TroopEvent_OnEnemyEnter, the same operands and invoker as above.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEvent_OnEnemyEnter_op_Equality()
    {
        // Like every operand in this class, this starts as default, which for a reference type is
        // null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        // The second operand is also null, so the comparison below sees null on both sides.
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This is the same Object equality bound in every equality stub. With a live object on the
        // left and null on the right, it would yield false.
        bool ret1 = (arg0 == arg1);
        // System.Boolean is the same type as the bool keyword, so this instantiation is identical
        // to the one the TroopEventBase equality stub builds.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        // The two locals are passed in comparison order after the null target.
        d2.Invoke(null, arg0, arg1);
        // The target-only overload is compiled for this instantiation as well.
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for TroopEvent_OnEnemyEnter.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEvent_OnEnemyEnter_op_Inequality()
    {
        // Both operands are null. The != below therefore compares null with null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        // This is declared as UnityEngine.Object so the != resolves to Unity's operator and not to
        // a reference comparison.
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // With two nulls this yields false. It would yield true only when exactly one side is a
        // live object, or when the two sides are different live objects.
        bool ret1 = (arg0 != arg1);
        // This invoker has two Object parameters and a bool return, the same shape the equality
        // stub of this group uses.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        // Operands go in after the null target, left then right.
        d2.Invoke(null, arg0, arg1);
        // This matches the closing call of every other stub.
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for TroopEvent_UnitDeath.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEvent_UnitDeath_op_Implicit()
    {
        // The type named by this stub, TroopEvent_UnitDeath, is not referenced in the body. Only
        // Object's operator and the invoker type are.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This binds Unity's implicit bool conversion. The result here is false because arg0 is
        // null.
        bool ret1 = (bool)arg0;
        // IL2CPP can share generic code across reference-type arguments but not across value
        // types, and bool is a value type. Naming this exact instantiation is what makes it exist
        // in the build.
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        // The null target comes first, then the single operand.
        d2.Invoke(null, arg0);
        // The target-only form completes the pair.
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for TroopEvent_UnitDeath.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEvent_UnitDeath_op_Equality()
    {
        // Both operands are null, so the equality below yields true.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        // Both sides share one declared type, so the operands can be passed to the two-Object
        // invoker without conversion.
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // Unity's equality returns true when both sides are null-like, which covers this
        // null-to-null case.
        bool ret1 = (arg0 == arg1);
        // The instantiation is closed over two Objects and a bool. It is not closed over the type
        // named in the method, because the operator takes Object.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        // This passes the two null operands after the null target.
        d2.Invoke(null, arg0, arg1);
        // This is the same target-only call as in the other stubs.
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for TroopEvent_UnitDeath.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopEvent_UnitDeath_op_Inequality()
    {
        // Starting from null keeps the body free of any object creation or scene access.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // Inequality on two nulls gives false, the same result as every other inequality stub
        // here.
        bool ret1 = (arg0 != arg1);
        // This two-Object invoker shape is the one used by all equality and inequality stubs in
        // this class.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        // The argument order is left operand, then right.
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for TroopTeamMgr.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopTeamMgr_op_Implicit()
    {
        // The local is typed UnityEngine.Object, so the stub references Object's conversion rather
        // than anything declared on TroopTeamMgr.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // The truth test gives false for the null local.
        bool ret1 = (bool)arg0;
        // The single-parameter invoker is used for the bool conversion, since that operator takes
        // one Object.
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        // The target-only call follows the explicit-argument call, as in every truth-test stub.
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for TroopTeamMgr.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopTeamMgr_op_Equality()
    {
        // Two null operands: the equality result is true.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // With a destroyed object on one side and null on the other, this would also be true,
        // because Unity treats the destroyed object as null.
        bool ret1 = (arg0 == arg1);
        // The same closed type appears in every equality and inequality stub, so removing this
        // line alone would not drop the instantiation while others remain.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for TroopTeamMgr.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopTeamMgr_op_Inequality()
    {
        // The inequality operands are null, like every operand in the class.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // With both sides null, != yields false.
        bool ret1 = (arg0 != arg1);
        // This instantiation matches the one in the equality stub just above.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for TroopUnitPreferences.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopUnitPreferences_op_Implicit()
    {
        // Declaring the local as TroopUnitPreferences instead would still bind Object's conversion
        // only if that type declares no conversion of its own. As written, the binding is plainly
        // Object's.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // The result is false for this null input.
        bool ret1 = (bool)arg0;
        // This is the one-argument, bool-returning invoker shape of every truth test here.
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for TroopUnitPreferences.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopUnitPreferences_op_Equality()
    {
        // Both operands start as null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // Unity's equality yields true for this null pair.
        bool ret1 = (arg0 == arg1);
        // The two-Object, bool-returning invoker follows the operand order of the comparison.
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for TroopUnitPreferences.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TroopUnitPreferences_op_Inequality()
    {
        // Both null, so the != below is false.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // Swapping arg0 and arg1 would give the same result, since Unity's inequality is symmetric
        // in its two operands.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for UnitBattleData.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_UnitBattleData_op_Implicit()
    {
        // Like every truth-test stub, this begins from a null Object.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This is false here, and true for any live, undestroyed object.
        bool ret1 = (bool)arg0;
        // This is the same one-argument instantiation as the other truth-test stubs.
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for UnitBattleData.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_UnitBattleData_op_Equality()
    {
        // The equality operands are both null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This yields true for two nulls, and false if exactly one side were a live object.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for UnitBattleData.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_UnitBattleData_op_Inequality()
    {
        // The inequality operands are both null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This yields false for two nulls, and true if exactly one side were a live object.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for BtnGameDeployHelper.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BtnGameDeployHelper_op_Implicit()
    {
        // The body refers to UnityEngine.Object only. BtnGameDeployHelper is named by the method
        // alone.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // The cast gives false for the null local.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for BtnGameDeployHelper.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BtnGameDeployHelper_op_Equality()
    {
        // Two nulls are compared.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This is the same Object equality operator as in every equality stub.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for BtnGameDeployHelper.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BtnGameDeployHelper_op_Inequality()
    {
        // Two nulls are compared.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // For this input the result is false.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for MiniMapCameraV2.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_MiniMapCameraV2_op_Implicit()
    {
        // The truth-test input is a null Object.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // The bool conversion yields false here.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for MiniMapCameraV2.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_MiniMapCameraV2_op_Equality()
    {
        // Both sides are null, so equality yields true.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This binds to Unity's Object equality because both operands are declared as Object.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for MiniMapCameraV2.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_MiniMapCameraV2_op_Inequality()
    {
        // Both sides are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // Inequality of two nulls yields false.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for MiniMapV2.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_MiniMapV2_op_Implicit()
    {
        // The stub follows the same one-argument pattern as every truth test here.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for a null input.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for MiniMapV2.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_MiniMapV2_op_Equality()
    {
        // Two null operands.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // True for this null pair.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for MiniMapV2.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_MiniMapV2_op_Inequality()
    {
        // Two null operands.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // False for this null pair.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for GateController.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_GateController_op_Implicit()
    {
        // The local is typed as Object, so GateController is not referenced in the body.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // The null reference converts to false.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for GateController.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_GateController_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This is Unity's Object equality, true here.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for GateController.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_GateController_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This is Unity's Object inequality, false here.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for BuildingEventActivateToggle.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BuildingEventActivateToggle_op_Implicit()
    {
        // Same pattern as every truth test: a null Object, a bool cast and the one-argument
        // invoker.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for null.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for BuildingEventActivateToggle.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BuildingEventActivateToggle_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is true for this pair.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for BuildingEventActivateToggle.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BuildingEventActivateToggle_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is false for this pair.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for TriggerDetectTarget.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TriggerDetectTarget_op_Implicit()
    {
        // The local is typed as UnityEngine.Object, so TriggerDetectTarget does not appear in the
        // body.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for the null input.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for TriggerDetectTarget.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TriggerDetectTarget_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This gives true for two nulls.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for TriggerDetectTarget.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_TriggerDetectTarget_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This gives false for two nulls.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for AccessoryWheel.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_AccessoryWheel_op_Implicit()
    {
        // The truth-test input is null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // The conversion gives false for null.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for AccessoryWheel.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_AccessoryWheel_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is true.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for AccessoryWheel.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_AccessoryWheel_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is false.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for WeaponVikingShield.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_WeaponVikingShield_op_Implicit()
    {
        // WeaponVikingShield is named only by the method. The body names Object alone.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for the null local.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for WeaponVikingShield.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_WeaponVikingShield_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This is Unity's equality, true for two nulls.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for WeaponVikingShield.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_WeaponVikingShield_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // This is Unity's inequality, false for two nulls.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for EffectOnRightHand_TwoHandedHammer.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_EffectOnRightHand_TwoHandedHammer_op_Implicit()
    {
        // The truth-test input is null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for null.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for EffectOnRightHand_TwoHandedHammer.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_EffectOnRightHand_TwoHandedHammer_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is true for this pair.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for EffectOnRightHand_TwoHandedHammer.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_EffectOnRightHand_TwoHandedHammer_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is false for this pair.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for BoltFunctionTrigger.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTrigger_op_Implicit()
    {
        // The local is a null Object. BoltFunctionTrigger is named only by the method.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for null.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for BoltFunctionTrigger.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTrigger_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // True for two nulls.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for BoltFunctionTrigger.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTrigger_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // False for two nulls.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for BoltFunctionTriggerBase.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTriggerBase_op_Implicit()
    {
        // The truth-test input is null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for the null input.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for BoltFunctionTriggerBase.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTriggerBase_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is true.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for BoltFunctionTriggerBase.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTriggerBase_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is false.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for BoltFunctionTrigger_TroopAction.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTrigger_TroopAction_op_Implicit()
    {
        // The body names Object only. BoltFunctionTrigger_TroopAction appears in the method name
        // alone.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for null.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for BoltFunctionTrigger_TroopAction.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTrigger_TroopAction_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // True for the null pair.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for BoltFunctionTrigger_TroopAction.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltFunctionTrigger_TroopAction_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // False for the null pair.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for BoltLoopTrigger.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltLoopTrigger_op_Implicit()
    {
        // The truth-test input is null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for null.
        bool ret1 = (bool)arg0;
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        d2.Invoke(null);
    }

    /// <summary>
    /// Equality stub for BoltLoopTrigger.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltLoopTrigger_op_Equality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is true.
        bool ret1 = (arg0 == arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Inequality stub for BoltLoopTrigger.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltLoopTrigger_op_Inequality()
    {
        // Both operands are null.
        UnityEngine.Object arg0 = default(UnityEngine.Object);
        UnityEngine.Object arg1 = default(UnityEngine.Object);

        // The result is false.
        bool ret1 = (arg0 != arg1);
        StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0, arg1);
        d2.Invoke(null);
    }

    /// <summary>
    /// Truth-test stub for BoltSwitchTrigger. It uses the same single-argument invoker shape as
    /// every other truth test here.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public static void Mivador_BoltSwitchTrigger_op_Implicit()
    {
        // This group for BoltSwitchTrigger has only its truth test. No equality or inequality stub
        // follows it.
        UnityEngine.Object arg0 = default(UnityEngine.Object);

        // This gives false for the null input, like every truth test above.
        bool ret1 = (bool)arg0;
        // Both calls below use the one-Object, bool-returning instantiation shared with every
        // truth-test stub.
        StaticFunctionInvoker<UnityEngine.Object, System.Boolean> d2 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
        d2.Invoke(null, arg0);
        // The target-only call closes the last stub in the class.
        d2.Invoke(null);
    }
}
}
