/*
 * Keeps the UnityEngine.Object equality, inequality and bool-conversion operators referenced,
 * together with closed StaticFunctionInvoker generic types shaped like their signatures, so that
 * ahead-of-time builds retain them. Each stub declares default-valued UnityEngine.Object locals
 * and applies the operator once directly. It then builds an invoker over a null MethodInfo and
 * calls Invoke twice: once with the operands and once with only the target. The stubs share no
 * state, call one another nowhere and need no particular order. Stubs named after different types
 * have identical bodies for a given operator, because every one of them works on
 * UnityEngine.Object rather than on the named type.
 */
using System;
using System.Reflection;
using Unity.VisualScripting;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve keeps this method through Unity's managed code stripping, and with it
        /// everything its body references; nothing else in this class calls the stub, so without
        /// the attribute it and its references could be stripped.
        /// </summary>
        [Preserve]
        public static void SiegeTowerInteractiveTroop_op_Equality()
        {
            // default of a reference type is null, so both operands start as null; only their
            // static type matters, because it decides which == overload the compiler binds.
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // A bare comparison is not a valid C# statement, so the result is assigned to r; with
            // both operands null, UnityEngine.Object's == overload would yield true.
            var r = left == right;
            // The type arguments mirror op_Equality's signature, two UnityEngine.Object parameters
            // and a bool result, giving the closed generic invoker type; the MethodInfo passed in
            // is null.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            // The target is null because the operator is static; the two typed arguments reference
            // the argument-taking Invoke path of this closed invoker type.
            invoker.Invoke(null, left, right);
            // Passing only the target references a second Invoke overload on the same closed type,
            // so both call shapes are present.
            invoker.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for the same name; its body differs from the equality stub above only in
        /// the operator applied.
        /// </summary>
        [Preserve]
        public static void SiegeTowerInteractiveTroop_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // Binds to UnityEngine.Object's != overload; with both operands null it would yield
            // false, the negation of the equality stub's result.
            var r = left != right;
            // The same three type arguments as in the equality stub are correct here, since
            // op_Inequality also takes two UnityEngine.Object values and returns bool.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Conversion stub: the implicit UnityEngine.Object-to-bool operator takes one parameter,
        /// so its invoker carries one argument type fewer than the comparison stubs.
        /// </summary>
        [Preserve]
        public static void TroopAbilitySiegeTowerInteractiveObjMarker_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            // The (bool) cast applies UnityEngine.Object's implicit bool operator, and a null
            // operand converts to false; the assignment is needed because a cast on its own is not
            // a valid statement.
            var _op_Implicit_tmp0 = (bool)operand;
            // Two type arguments, the operand type and then the result type, match the
            // conversion's one-in, one-out signature.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // The single operand follows the null target, matching the one-parameter operator.
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Apart from the method name, the body matches the first equality stub line for line,
        /// because the operands are declared as UnityEngine.Object, not as the type the name
        /// mentions.
        /// </summary>
        [Preserve]
        public static void TroopAbilitySiegeTowerInteractiveObjMarker_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // Both locals are null, so the overload would return true; r exists only so the
            // comparison can stand as a statement.
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// op_Inequality has the same signature as op_Equality, so this stub constructs the same
        /// three-type invoker as the one above.
        /// </summary>
        [Preserve]
        public static void TroopAbilitySiegeTowerInteractiveObjMarker_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// Each name gets a conversion stub, an equality stub and an inequality stub in that order.
        /// The order is only layout, since no stub depends on another.
        /// </summary>
        [Preserve]
        public static void TroopUnitSiegeTowerUnloadPassenger_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            // For a null operand this cast gives false, for a live object true, and for a
            // destroyed object Unity's operator also gives false.
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopUnitSiegeTowerUnloadPassenger_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // Because both operands have the static type UnityEngine.Object, this binds to Unity's
            // overload rather than plain reference equality; that overload also treats a destroyed
            // object as equal to null.
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopUnitSiegeTowerUnloadPassenger_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // As in every inequality stub, the result in r is the opposite of what the matching
            // equality stub computes for the same null operands.
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The BuildingAnimationHelper stubs repeat the conversion, equality and inequality pattern
        /// with the same UnityEngine.Object locals.
        /// </summary>
        [Preserve]
        public static void BuildingAnimationHelper_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            // The conversion applied here is the base UnityEngine.Object operator, whatever the
            // method name says, since the operand's declared type selects it.
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BuildingAnimationHelper_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            // This constructs the same closed invoker type as every other equality and inequality
            // stub in this class; the stubs differ only in their names.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BuildingAnimationHelper_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// PathShowerWithoutTroop stubs; when adding stubs for another name, copy all three methods
        /// with their Preserve attributes, or the copies can be stripped.
        /// </summary>
        [Preserve]
        public static void PathShowerWithoutTroop_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // Removing either Invoke call would drop the reference to that overload for this
            // closed invoker type.
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PathShowerWithoutTroop_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void PathShowerWithoutTroop_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// GameObjectActiveSwitch stubs follow the same shape, and nothing here reads or writes
        /// shared fields, so they can be reordered freely.
        /// </summary>
        [Preserve]
        public static void GameObjectActiveSwitch_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void GameObjectActiveSwitch_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // Both operands are null, so the == overload's result would be true, just as in the
            // other equality stubs.
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void GameObjectActiveSwitch_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The TroopCommandHotKeyMgr stubs begin here; each method returns void and produces no
        /// value outside its own locals.
        /// </summary>
        [Preserve]
        public static void TroopCommandHotKeyMgr_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            // The null first argument is the invocation target, which a static operator does not
            // use.
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopCommandHotKeyMgr_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopCommandHotKeyMgr_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// TroopSpawnTester stubs; the conversion stub again uses a two-type invoker, and the
        /// comparison stubs use a three-type invoker.
        /// </summary>
        [Preserve]
        public static void TroopSpawnTester_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopSpawnTester_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // Assigning to r with var types it as bool, the return type of Unity's == overload.
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopSpawnTester_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// TroopUnitDetection stubs start a run of groups whose bodies are textually identical to
        /// the ones above.
        /// </summary>
        [Preserve]
        public static void TroopUnitDetection_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopUnitDetection_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopUnitDetection_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// TroopUnitWeaponDetection stubs; as in every group, both comparisons are referenced
        /// through the invoker as well as applied directly.
        /// </summary>
        [Preserve]
        public static void TroopUnitWeaponDetection_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopUnitWeaponDetection_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void TroopUnitWeaponDetection_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// BtnGamePrepareDeploy stubs, with the same null operands and null MethodInfo as all the
        /// others.
        /// </summary>
        [Preserve]
        public static void BtnGamePrepareDeploy_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BtnGamePrepareDeploy_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BtnGamePrepareDeploy_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The MiniMapIcon, MiniMapRadar and MiniMapRotation groups follow, each a complete triple.
        /// </summary>
        [Preserve]
        public static void MiniMapIcon_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            // Only the static types in the generic arguments shape the closed invoker type; the
            // null MethodInfo adds nothing to it.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MiniMapIcon_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MiniMapIcon_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MiniMapRadar_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MiniMapRadar_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MiniMapRadar_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// MiniMapRotation stubs; renaming a method here changes only its name, because no stub
        /// references another.
        /// </summary>
        [Preserve]
        public static void MiniMapRotation_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MiniMapRotation_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MiniMapRotation_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// MainTowerCountDown stubs, again built on UnityEngine.Object operands.
        /// </summary>
        [Preserve]
        public static void MainTowerCountDown_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MainTowerCountDown_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MainTowerCountDown_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// BattleScenePlayerEnterCity stubs begin the battle-scene groups, which repeat the same
        /// three bodies.
        /// </summary>
        [Preserve]
        public static void BattleScenePlayerEnterCity_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BattleScenePlayerEnterCity_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BattleScenePlayerEnterCity_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// BattleSceneDisableAfterGameStart stubs; the conversion stub would give false here
        /// because its operand is null.
        /// </summary>
        [Preserve]
        public static void BattleSceneDisableAfterGameStart_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BattleSceneDisableAfterGameStart_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BattleSceneDisableAfterGameStart_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// BattleSceneEnableAfterGameReset stubs, identical in body to the
        /// BattleSceneDisableAfterGameStart group.
        /// </summary>
        [Preserve]
        public static void BattleSceneEnableAfterGameReset_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BattleSceneEnableAfterGameReset_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void BattleSceneEnableAfterGameReset_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// MainGateAfterWallBreak stubs, the last full triple of conversion, equality and
        /// inequality.
        /// </summary>
        [Preserve]
        public static void MainGateAfterWallBreak_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MainGateAfterWallBreak_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        [Preserve]
        public static void MainGateAfterWallBreak_op_Inequality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            var r = left != right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            invoker.Invoke(null);
        }
        /// <summary>
        /// TrajectoryIndicatorLine has a conversion stub and an equality stub, each following the
        /// same pattern as above.
        /// </summary>
        [Preserve]
        public static void TrajectoryIndicatorLine_op_Implicit()
        {
            UnityEngine.Object operand = default(UnityEngine.Object);
            // A cast on a null operand gives false, as in every conversion stub in this class.
            var _op_Implicit_tmp0 = (bool)operand;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, operand);
            invoker.Invoke(null);
        }
        /// <summary>
        /// The last equality stub repeats the same operator reference and the same three-type
        /// invoker construction.
        /// </summary>
        [Preserve]
        public static void TrajectoryIndicatorLine_op_Equality()
        {
            UnityEngine.Object left = default(UnityEngine.Object);
            UnityEngine.Object right = default(UnityEngine.Object);
            // The comparison binds to UnityEngine.Object's overload and, with both operands null,
            // would yield true.
            var r = left == right;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo));
            invoker.Invoke(null, left, right);
            // The target-only Invoke call completes the pair of call shapes for this closed
            // invoker type.
            invoker.Invoke(null);
        }
    }
}
