/*
 * Keeps, for ahead-of-time builds such as IL2CPP, the code paths Visual Scripting uses to call the
 * bool conversion, == and != operators of UnityEngine.Object through its StaticFunctionInvoker
 * types. Each method carries Unity's PreserveAttribute so managed code stripping keeps it. Its
 * body first uses the operator directly, then builds a StaticFunctionInvoker whose type arguments
 * match that operator and calls Invoke on it, so the compiler emits those generic instantiations.
 * The methods share no state and need no call order, and every body works on UnityEngine.Object
 * itself whatever name the method carries.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Covers the implicit UnityEngine.Object-to-bool conversion. PreserveAttribute stops
        /// Unity's code stripping from removing the method, so the instantiations it references
        /// stay in the build.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ColliderCauseDamage2Unit_op_Implicit() {
            // default(UnityEngine.Object) is null, and Unity's bool conversion returns false for a
            // null or destroyed object, so v is false here. Writing the conversion out gives
            // op_Implicit a direct reference.
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            // The type arguments mirror op_Implicit: one UnityEngine.Object parameter and a bool
            // result. The two Invoke calls that follow pass the null target of a static operator,
            // first with the operand and then alone, so both InvokerBase overloads are referenced
            // through the cast.
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Same scheme for the == operator, which takes two UnityEngine.Object operands and returns
        /// bool.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ColliderCauseDamage2Unit_op_Equality() {
            // Both operands default to null, and Unity's == counts two nulls as equal, so v is
            // true.
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            // Two parameter types come before the bool result, matching op_Equality, so the
            // three-argument invoker type is the one instantiated.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Covers != with the same shape as the equality stub. Both operands are null, so the
        /// comparison gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ColliderCauseDamage2Unit_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            // The invoker's type arguments match those of the equality stub because != has the
            // same signature as ==.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// These stubs repeat the ones above line for line. The body still uses UnityEngine.Object,
        /// so the instantiations it asks for are the same ones.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ColliderCauseFire2Unit_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub for this name. Like every stub here, it compares two null
        /// UnityEngine.Object values, not values of a type named after the stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ColliderCauseFire2Unit_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub for the same name, again with a three-argument StaticFunctionInvoker
        /// instantiation and two Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ColliderCauseFire2Unit_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub under the ItemInfo name. The invoker gets null as its target because the
        /// operator is static and needs no instance.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ItemInfo_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. If the operand type in the body is changed, the invoker's first two type
        /// arguments must change with it, or they will no longer match the operator.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ItemInfo_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. The null-null case traced above gives false here as well.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_ItemInfo_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub. Calling Invoke through the InvokerBase cast, not the derived type, is
        /// what references the base class's methods.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitAttackDetection_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub with the same two null operands and bool result as the others.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitAttackDetection_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub, using the same invoker instantiation as the equality stub just before
        /// it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitAttackDetection_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub. It uses the two-argument invoker, UnityEngine.Object to bool, which is
        /// the one the other conversion stubs use as well.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitColliderTrigger_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. The first Invoke call supplies both operands after the target, and the
        /// second supplies only the target.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitColliderTrigger_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. Unity's != is the negation of its ==, so for the null operands v is
        /// false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitColliderTrigger_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the event-handler name. The body is unchanged from the other
        /// conversion stubs.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitEventHandlerDefault_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. PreserveAttribute keeps it in stripped builds just as it keeps the
        /// conversion stub above.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitEventHandlerDefault_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. It has the same three-method grouping as every name above.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitEventHandlerDefault_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub. A null object converts to false, so v here is false, as in each
        /// conversion stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitFaceTarget_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. Its operands and invoker type are identical to those of the previous
        /// equality stubs.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitFaceTarget_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub, ending the group for this name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitFaceTarget_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the health name. The body still refers only to UnityEngine.Object
        /// and bool.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitHealthDefault_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. Two default operands, one comparison and the matching invoker, as above.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitHealthDefault_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. Its StaticFunctionInvoker type argument order is parameter, parameter,
        /// result.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitHealthDefault_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the path-finding name, built on the same one-parameter invoker.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitPathFinding_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. The null target in each Invoke call reflects that the operator is static.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitPathFinding_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. Both operands are null, so v is false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitPathFinding_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub. The underscore in the method name is kept as it stands and does not
        /// change the body.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitScaler_Common_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub under the same name, with the operands and invoker unchanged.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitScaler_Common_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub, again referencing both Invoke overloads through InvokerBase.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitScaler_Common_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the next name in the same naming form, with an identical body.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitScaler_Horseman_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. It compares two nulls, so v is true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitScaler_Horseman_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub that mirrors the equality stub above except for the operator.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitScaler_Horseman_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the animation name. The pattern is unchanged: operator use, invoker
        /// construction, two Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitAnimationSmash_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. The three-argument invoker here matches op_Equality's two operands and
        /// bool result.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitAnimationSmash_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub, ending this name's group.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitAnimationSmash_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the repath name, with the one-parameter invoker and null target.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_TargetRepathDefault_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. Each stub constructs its own invoker locally, and nothing is shared
        /// between methods.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_TargetRepathDefault_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. The two Invoke calls come in the same order as in every other stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_TargetRepathDefault_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the default target-select name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitTargetSelectDefault_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub with both operands defaulted to null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitTargetSelectDefault_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. v is false for the null operands.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitTargetSelectDefault_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the nearest-target name, with the same UnityEngine.Object to bool
        /// invoker.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitTargetSelectNearest_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub. Unity's == treats both-null as equal, giving true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitTargetSelectNearest_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub, ending this name's group.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitTargetSelectNearest_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the detection name. The body is the same as every other conversion
        /// stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitDetectionDefault_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub, using the same three-argument StaticFunctionInvoker.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitDetectionDefault_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub. The operator reference and both Invoke calls follow the standard shape.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitDetectionDefault_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the expose name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitExposeDefault_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub with the usual pair of null operands.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitExposeDefault_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub, ending this group.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UnitExposeDefault_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub under a longer name with several underscore-separated parts, used as it
        /// stands. The body still works only on UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UI_BattleUI_TroopAbility_AdvancedCommand_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub for the same name. The operator and invoker shape do not depend on the
        /// name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UI_BattleUI_TroopAbility_AdvancedCommand_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Inequality stub, ending the group for that name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_UI_BattleUI_TroopAbility_AdvancedCommand_op_Inequality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a != b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Conversion stub for the equipment-override name, with the one-parameter invoker and both
        /// Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_TroopDefaultEquipmentOverride_op_Implicit() {
            UnityEngine.Object o = default(UnityEngine.Object); bool v = o;
            StaticFunctionInvoker<UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, o);
            ((InvokerBase)i).Invoke(null);
        }
        /// <summary>
        /// Equality stub, the last method in the class. Like the others, it compares two null
        /// UnityEngine.Object values and instantiates the three-argument invoker.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_TroopDefaultEquipmentOverride_op_Equality() {
            UnityEngine.Object a = default(UnityEngine.Object); UnityEngine.Object b = default(UnityEngine.Object); bool v = (a == b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            ((InvokerBase)i).Invoke(null, a, b);
            ((InvokerBase)i).Invoke(null);
        }
    }
}
