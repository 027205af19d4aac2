/*
 * Keeps calls to UnityEngine.Object's operators, and the StaticFunctionInvoker types that mirror
 * them, present in compiled code for ahead-of-time builds. Each static method declares
 * default-valued UnityEngine.Object locals and evaluates one operator on them: ==, != or the
 * implicit bool conversion. It then builds a StaticFunctionInvoker whose type arguments match that
 * operator's signature and calls Invoke twice, with different argument counts. The methods share
 * no state and need no call order. Each one is marked with PreserveAttribute so Unity's managed
 * code stripping keeps it. Every method works on UnityEngine.Object, whatever type its name
 * mentions.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// PreserveAttribute stops Unity's code stripping from removing this method, and with it
        /// the operator and invoker references inside it, even though no caller appears here.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_HealthPercentModifier_op_Equality()
        {
            // The locals are typed as UnityEngine.Object, so the == below binds to
            // UnityEngine.Object's own overloaded operator; default makes both null.
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Traced with both operands null, Unity's == returns true; the expression exists so
            // the call to the operator method is compiled in.
            var z4 = a == b;
            // The type arguments follow the operator's shape: two UnityEngine.Object parameters
            // and a bool result; null is the constructor's only argument.
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The first argument is the invocation target, left as default because the operator is
            // static; a and b follow as the typed operands.
            c.Invoke(default, a, b);
            // A call with only the target resolves to a different Invoke overload than the
            // three-argument call, so both overloads are instantiated for this invoker type.
            c.Invoke(default);
        }

        /// <summary>
        /// This is the inequality twin of the method above, and it reuses the same
        /// three-type-argument invoker because != also takes two Objects and returns bool.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_HealthPercentModifier_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // With a and b both null, != gives false, the negation of the true that == gives for
            // the same pair.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// The implicit conversion takes one operand, so this method has a single local and a
        /// two-type-argument invoker.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_MaxHealthModifier_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The cast calls UnityEngine.Object's implicit bool operator; for the null local it
            // yields false, and Unity's operator also reports false for a destroyed object.
            var z3 = (System.Boolean)a;
            // This is StaticFunctionInvoker<Object, bool>, one parameter type plus the result,
            // matching the single-operand conversion rather than the binary operators.
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The target stays default and a is the only operand, mirroring the conversion's one
            // parameter.
            b.Invoke(default, a);
            // The target-only call again reaches the other Invoke overload, now for the
            // two-type-argument invoker.
            b.Invoke(default);
        }

        /// <summary>
        /// The name mentions MaxHealthModifier, but only UnityEngine.Object appears in the body, so
        /// the operator kept is the base one.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_MaxHealthModifier_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Retyping these locals would change which == is bound if the new type declared its
            // own operator, and the invoker type arguments would then need to change with it.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// This method repeats the inequality pattern; both operands start as null through default.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_MaxHealthModifier_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Unity's != treats two nulls as equal, so this evaluates to false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// The conversion stub for MapEditTroopSpawnerBuilding; the operand is still declared as
        /// UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MapEditTroopSpawnerBuilding_op_Implicit()
        {
            UnityEngine.Object a = default;
            // A default UnityEngine.Object converts to false here; any live, undestroyed object
            // would convert to true.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MapEditTroopSpawnerBuilding_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Two null references compare equal under Unity's operator, so the result here is
            // true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MapEditTroopSpawnerBuilding_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The != operator yields false for this pair of nulls.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// This method keeps the conversion path for TroopSpawnerModifier: one Object operand and a
        /// bool result.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_TroopSpawnerModifier_op_Implicit()
        {
            UnityEngine.Object a = default;
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_TroopSpawnerModifier_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // As in the other equality stubs, both sides are null, and the overloaded == reports
            // them equal.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TiledMapEdit_TroopSpawnerModifier_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Inequality on the same two nulls gives false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// Without PreserveAttribute, stripping could drop this method, because nothing shown here
        /// calls it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapDataSaver_op_Implicit()
        {
            UnityEngine.Object a = default;
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapDataSaver_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The equality expression is written out so the operator call is present in this
            // method's body.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapDataSaver_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The result is false: the pair is equal under Unity's comparison, so != does not
            // hold.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// This conversion stub for TestMapEditCursor follows the same order: evaluate the
        /// operator, build the invoker, then call both Invoke overloads.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapEditCursor_op_Implicit()
        {
            UnityEngine.Object a = default;
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapEditCursor_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Equality of two default Objects is true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapEditCursor_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The inequality here mirrors the equality in the previous method, so it gives false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// The one-operand conversion stub has the same shape as every other _op_Implicit method in
        /// this class.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapSaveData_op_Implicit()
        {
            UnityEngine.Object a = default;
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapSaveData_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The typed Invoke passes the static target as default, then both operands in
            // declaration order.
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestMapSaveData_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            // The target-only Invoke form is kept for the inequality invoker as well.
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestTiledMapEdit_op_Implicit()
        {
            UnityEngine.Object a = default;
            // A null operand converts to false through Unity's bool operator.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestTiledMapEdit_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Both locals default to null, so == returns true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TestTiledMapEdit_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Here != returns false for the same null pair.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// The conversion stub for TroopSpawnMarkHelper still targets UnityEngine.Object, not a
        /// derived type.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TroopSpawnMarkHelper_op_Implicit()
        {
            UnityEngine.Object a = default;
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TroopSpawnMarkHelper_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Unity's == is evaluated on two null references, giving true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TroopSpawnMarkHelper_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The inequality is false for equal operands.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_PreDefinedTroopList_op_Implicit()
        {
            UnityEngine.Object a = default;
            // Converting the default Object gives false.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_PreDefinedTroopList_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The equality operator is referenced through the same pair of null locals.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_PreDefinedTroopList_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // With operands equal under Unity's rules, != yields false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_PreDefinedTroopListManually_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The implicit bool operator is applied to a null UnityEngine.Object, so the result is
            // false.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_PreDefinedTroopListManually_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The pair compares equal, so the result is true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_PreDefinedTroopListManually_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // For the same nulls, the inequality result is false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditBuildingGroupConfigItem_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The conversion goes through UnityEngine.Object's operator, and a null operand gives
            // false.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditBuildingGroupConfigItem_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Two default Objects are equal under Unity's overload.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditBuildingGroupConfigItem_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Here != is false because the operands compare equal.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditButtonReadyCheck_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The null operand gives false from the bool conversion.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditButtonReadyCheck_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Equality on the two nulls evaluates to true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditButtonReadyCheck_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Inequality on the two nulls evaluates to false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditModeSelector_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The conversion stub repeats the single-operand invoker shape,
            // StaticFunctionInvoker<Object, bool>.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditModeSelector_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Unity's == returns true for this pair.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditModeSelector_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The != operator returns false for this pair.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditResetButtonCheck_op_Implicit()
        {
            UnityEngine.Object a = default;
            // Converting null to bool gives false.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditResetButtonCheck_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Both sides are default, so == is true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditResetButtonCheck_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Both sides are default, so != is false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTextInput_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The implicit conversion of the null local yields false.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTextInput_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The null operands compare equal, so == is true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTextInput_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // For those equal operands, != is false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTileInfoVisualizer_op_Implicit()
        {
            UnityEngine.Object a = default;
            // A default Object converts to false under Unity's bool operator.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTileInfoVisualizer_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Equality evaluates to true for the two nulls.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTileInfoVisualizer_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Inequality evaluates to false for the two nulls.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTriggerConfigItem_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The conversion of a null operand yields false.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTriggerConfigItem_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Unity's == reports the two default locals as equal.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_MapEditTriggerConfigItem_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Because the locals are equal, != gives false.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_SandBoxInitController_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The bool conversion of the default operand gives false.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            b.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_SandBoxInitController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The null pair compares equal, so this is true.
            var z4 = a == b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_SandBoxInitController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // The same pair gives false under !=.
            var z5 = a != b;
            var c = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            c.Invoke(default, a, b);
            c.Invoke(default);
        }

        /// <summary>
        /// The final conversion stub follows the same order as the others: cast, construct the
        /// invoker, then call the typed Invoke and the target-only Invoke.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_TileIconGenerate_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The default operand converts to false, as in every other conversion stub here.
            var z3 = (System.Boolean)a;
            var b = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            b.Invoke(default, a);
            // The target-only call reaches the second Invoke overload of
            // StaticFunctionInvoker<Object, bool>.
            b.Invoke(default);
        }
    }
}
