/*
 * Holds static stubs that apply UnityEngine.Object's equality, inequality and bool-conversion
 * operators and build StaticFunctionInvoker instantiations matching those operators, so that
 * ahead-of-time compilation has concrete code for them that Visual Scripting's invokers can use.
 * Each stub and the partial AotStubs class carry [Preserve], so Unity's managed code stripping
 * keeps them even though nothing in this file calls them. The stubs mostly come in threes per
 * named type (op_Implicit, op_Equality, op_Inequality); the first name has only the two
 * comparisons. Every group uses the same UnityEngine.Object operators and invoker type arguments,
 * so the named type appears only in the method name. The stubs share no state, need no call order
 * and return nothing.
 */
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.Events;
using Unity.VisualScripting;
namespace Unity.VisualScripting.Generated.Aot
{
    [Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Keeps UnityEngine.Object's == operator and a two-argument static invoker returning bool
        /// for the EquipmentSnapShotSpawnMgr name. [Preserve] stops Unity's stripper from removing
        /// the method and, with it, the code it references.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Equipment_EquipmentSnapShotSpawnMgr_op_Equality()
        {
            // default of a reference type is null, so both operands start as null. The operands
            // only need the right static type for the operator call to bind.
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            // UnityEngine.Object overloads ==, so this binds to its static operator rather than to
            // plain reference comparison. With two nulls it yields true.
            var r0 = a0 == b0;

            // The type arguments list the two parameter types first and the bool result last,
            // mirroring op_Equality(Object, Object). The constructor receives null.
            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The first argument is the target, null because the operator is static. a0 and b0
            // follow as the typed arguments.
            i0.Invoke(null, a0, b0);
            // Calling Invoke with only the target references a second Invoke form of the same
            // generic instantiation, so that form is kept as well.
            i0.Invoke(null);
        }
        /// <summary>
        /// Same shape as the equality stub, but for !=. The invoker instantiation is identical,
        /// since both operators take two Objects and return bool.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Equipment_EquipmentSnapShotSpawnMgr_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            // UnityEngine.Object's != is the negation of its ==, so two nulls give false here.
            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Covers the implicit conversion from UnityEngine.Object to bool, the operator used when
        /// an object is written directly as a condition.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Equipment_TestHeroEquipment_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            // The explicit cast calls the implicit bool operator. It is true only for an object
            // that exists, so the null a0 gives false.
            var r0 = (bool)a0;

            // Only two type arguments here: the single Object parameter, then the bool result.
            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // One typed argument follows the null target, matching the conversion's single
            // parameter.
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Equality stub for the TestHeroEquipment name. Its body matches the equality stub at the
        /// top of the class.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Equipment_TestHeroEquipment_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for TestHeroEquipment. No stub depends on another, so removing or
        /// renaming one leaves the others unaffected.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Equipment_TestHeroEquipment_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Conversion stub for Temp_BoostBattle. Like every op_Implicit stub here, it references
        /// UnityEngine.Object's bool conversion, not anything declared on that type.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_BoostBattle_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Comparison stub for Temp_BoostBattle. It uses the Object == Object operator because the
        /// operands are declared as UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_BoostBattle_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_BoostBattle inequality. The unused r0 still requires the operator call to be made.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_BoostBattle_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_BoostUnit conversion stub. A destroyed but non-null object would also convert to
        /// false, because UnityEngine.Object's bool operator checks the native object as well as
        /// the reference.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_BoostUnit_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_BoostUnit equality. Unity's == also reports a destroyed object as equal to null, a
        /// case that reference equality would not catch.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_BoostUnit_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_BoostUnit inequality, sharing the same invoker instantiation as its equality
        /// partner.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_BoostUnit_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_FakeGrenade conversion stub, with the same body as the other op_Implicit stubs.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_FakeGrenade_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_FakeGrenade equality. With a0 and b0 both null, the comparison is true.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_FakeGrenade_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_FakeGrenade inequality. null != null gives false.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_FakeGrenade_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ForceDropShield conversion. a0 is null, so the cast yields false.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ForceDropShield_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ForceDropShield equality, using the two-Object invoker with a bool result.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ForceDropShield_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ForceDropShield inequality. Both Invoke calls reference the same
        /// three-type-argument invoker.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ForceDropShield_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ForceWinAnimation conversion, referencing the one-parameter invoker form.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ForceWinAnimation_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ForceWinAnimation equality. The operator and the invoker are referenced in separate
        /// statements, so each is kept on its own.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ForceWinAnimation_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ForceWinAnimation inequality, which completes that name's group of three.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ForceWinAnimation_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_KillUnitWithInterval conversion stub. As elsewhere, the result r0 is computed and
        /// then dropped.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_KillUnitWithInterval_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_KillUnitWithInterval equality. Both operands are typed as UnityEngine.Object, not
        /// as the named type.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_KillUnitWithInterval_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_KillUnitWithInterval inequality. Swapping a0 and b0 would not change the result,
        /// since the operator is symmetric.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_KillUnitWithInterval_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_LaserDetection conversion stub. It returns nothing and has no side effects beyond
        /// the invoker construction and calls.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_LaserDetection_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_LaserDetection equality, using the same invoker type arguments as every op_Equality
        /// stub here.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_LaserDetection_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_LaserDetection inequality. null compared with null gives false.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_LaserDetection_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_MapDataLoader conversion. The single-argument Invoke passes a0 after the null
        /// static target.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_MapDataLoader_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_MapDataLoader equality stub.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_MapDataLoader_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_MapDataLoader inequality stub. Its body is identical to the one for
        /// Temp_LaserDetection.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_MapDataLoader_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SetUnitAI conversion. The bool cast of the null a0 is false.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SetUnitAI_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SetUnitAI equality. Two nulls compare equal, so r0 is true.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SetUnitAI_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SetUnitAI inequality. Two nulls are not unequal, so r0 is false.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SetUnitAI_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SpawnListTroop conversion, using the two-type-argument invoker of Object and bool.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SpawnListTroop_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SpawnListTroop equality, using the three-type-argument invoker of Object, Object
        /// and bool.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SpawnListTroop_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SpawnListTroop inequality, with the same invoker type as the equality stub above
        /// it.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SpawnListTroop_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SpawnUnit conversion stub, following the same pattern as the other op_Implicit
        /// stubs.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SpawnUnit_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SpawnUnit equality. The static target passed to Invoke is null in both calls.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SpawnUnit_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SpawnUnit inequality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SpawnUnit_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SyncSkinnedMeshRenderer conversion. Only UnityEngine.Object's members are touched,
        /// never that type's own.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SyncSkinnedMeshRenderer_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SyncSkinnedMeshRenderer equality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SyncSkinnedMeshRenderer_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_SyncSkinnedMeshRenderer inequality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_SyncSkinnedMeshRenderer_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ToggleTroopAutoFireStatus conversion, which begins the last of the Temporary
        /// groups.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ToggleTroopAutoFireStatus_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ToggleTroopAutoFireStatus equality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ToggleTroopAutoFireStatus_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Temp_ToggleTroopAutoFireStatus inequality, which closes the Temporary groups.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Temporary_Temp_ToggleTroopAutoFireStatus_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Network_Chat conversion. It is the same code as the Temporary stubs, since only the name
        /// changes.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Network_Chat_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Network_Chat equality. a0 == b0 with both null is true.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Network_Chat_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Network_Chat inequality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Network_Chat_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Network_SocialUI conversion stub.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Network_SocialUI_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Network_SocialUI equality stub.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Network_SocialUI_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Network_SocialUI inequality stub.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Network_SocialUI_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Mobile_TouchPossessController conversion. The explicit (bool) cast goes through the
        /// implicit operator.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Mobile_TouchPossessController_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Mobile_TouchPossessController equality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Mobile_TouchPossessController_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Mobile_TouchPossessController inequality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Mobile_TouchPossessController_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Mobile_ResolutionUI conversion, the last op_Implicit stub in the class.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Mobile_ResolutionUI_op_Implicit()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);

            var r0 = (bool)a0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Mobile_ResolutionUI equality.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Mobile_ResolutionUI_op_Equality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 == b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
        /// <summary>
        /// Mobile_ResolutionUI inequality, the final stub. Its invoker matches every other
        /// comparison stub in the class.
        /// </summary>
        [Preserve]
        public static void LORVIRA_Mobile_ResolutionUI_op_Inequality()
        {
            UnityEngine.Object a0 = default(UnityEngine.Object);
            UnityEngine.Object b0 = default(UnityEngine.Object);

            var r0 = a0 != b0;

            var i0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i0.Invoke(null, a0, b0);
            i0.Invoke(null);
        }
    }
}
