/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators reachable in
 * ahead-of-time builds, together with the StaticFunctionInvoker instantiations that wrap them,
 * with one small method per type name in this partial class. Each method follows the same pattern.
 * It declares null-valued UnityEngine.Object locals and evaluates the operator, discarding the
 * result, so the body contains a direct call to that operator. It then builds a
 * StaticFunctionInvoker whose type arguments match the operator's signature and calls Invoke
 * twice. The [Preserve] attribute on each method tells Unity's code stripping to keep it. No
 * method reads or writes shared state or calls another, so their order never matters.
 */
using System;

using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.Scripting;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Video;

using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// The method is named after a game type, yet both locals are typed UnityEngine.Object, so
        /// the != below binds to the inequality operator declared on UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void TrajectoryIndicatorLine_op_Inequality()
        {
            // default of a reference type is null, so arg0 and arg1 both hold null and no Unity
            // object has to exist for this body to run.
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Unity's != is the opposite of its overloaded ==, which counts a destroyed object as
            // null. For the two nulls here it yields false, and the discard drops that value.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            // The type arguments list the two parameter types first and the bool return type last,
            // mirroring the operator's signature. The constructor is given null.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // null is passed as the target because the wrapped function is static and has no
            // instance. The two locals follow as its arguments.
            invoker0.Invoke(null, arg0, arg1);
            // This call passes the target alone with nothing after it, so Invoke is referenced in
            // a second, shorter call form for the same type arguments.
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The bool conversion takes one operand, so this method declares a single local and uses
        /// an invoker with two type arguments instead of the three in the equality stubs.
        /// </summary>
        [Preserve]
        public static void TrajectoryIndicatorMesh_op_Implicit()
        {
            // Only one operand is needed here, and like every local in this file it starts as
            // null.
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Unity's bool conversion is true only for an object that is neither null nor
            // destroyed. arg0 is null here, so the cast yields false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            // One parameter type and then the bool result, matching a conversion from
            // UnityEngine.Object to bool.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The single null local follows the null target, lining up with the conversion's one
            // parameter.
            invoker0.Invoke(null, arg0);
            // The same invoker is called again with only the target, in the form used by every
            // stub in this file.
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Same shape as the inequality stub above, with == in place of !=. The operator reached is
        /// still the one on UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void TrajectoryIndicatorMesh_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Unity's == returns true when both sides are null, or when one is null and the other
            // destroyed. Here both are null, so the value is true before it is discarded.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            // The three type arguments are the same as for the inequality invoker, since == and !=
            // share the signature Object, Object to bool.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Together with the two methods above, this gives the TrajectoryIndicatorMesh name all
        /// three operators: ==, != and the bool conversion.
        /// </summary>
        [Preserve]
        public static void TrajectoryIndicatorMesh_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // A plain reference comparison would also give false for two nulls. The cases split
            // when a destroyed object is compared with null: Unity's != returns false there, while
            // reference inequality would return true.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            // Each stub builds its own invoker instead of sharing one, so no method depends on
            // another having run first.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Like every bool stub in this file, this body keeps the implicit conversion and
        /// StaticFunctionInvoker&lt;UnityEngine.Object, bool&gt; referenced. Only the method name
        /// differs from the others.
        /// </summary>
        [Preserve]
        public static void Ability_InteractiveObj_Base_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Writing the cast explicitly calls the implicit operator. The same operator also runs
            // wherever an Object is used directly as a condition, such as if (obj).
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The equality stub for this name is built the same way as every other equality stub, with
        /// two null Object locals and an Object, Object, bool invoker.
        /// </summary>
        [Preserve]
        public static void Ability_InteractiveObj_Base_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Two null operands give true. If arg0 held a live object and arg1 stayed null,
            // Unity's == would give false instead.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            // The invoker is a local that goes out of scope when the method returns. Nothing is
            // stored in a field, so repeated calls leave no state behind.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// This inequality stub is the mirror of the equality stub just above, with the same locals
        /// and the same invoker type arguments.
        /// </summary>
        [Preserve]
        public static void Ability_InteractiveObj_Base_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Nothing reads the discarded value, so the result has no effect on the rest of the
            // method.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            // Object, Object, bool again. Changing any one type argument would instantiate a
            // different invoker type, no longer matching the operator's signature.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Same single-operand pattern. With arg0 null, both the cast and the invoker call receive
        /// null.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_WorkerThread_Base_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The conversion evaluates to false for this null operand, and the discard throws it
            // away.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            // Object, bool is the instantiation shared by every bool-conversion stub here.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The equality operator is referenced once directly and once through the invoker type
        /// arguments below.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_WorkerThread_Base_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // null == null under Unity's overload is true, the same as plain reference equality
            // for this input.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Completes the ==, != and bool trio for this name.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_WorkerThread_Base_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            // The instantiation matches the two-operand signature used by the == and != stubs
            // throughout the file.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Same bool-conversion stub as above under another name, with the identical body.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_Troop_Base_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The cast calls Unity's implicit operator, not a null check written in C#, so a
            // destroyed object would also convert to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            // Type arguments: the conversion's source type, then bool.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Another equality stub for a different type name. The operands and operator are
        /// unchanged.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_Troop_Base_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The result is true for the two nulls and is discarded.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the same name. Its body matches the other inequality stubs line for
        /// line.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_Troop_Base_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The result for the two null operands is false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub for the next type name, following the same steps as the others.
        /// </summary>
        [Preserve]
        public static void Ability_PushObj_Troop_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The cast evaluates to false because arg0 is null.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Only the target and the single operand are passed in this call.
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub built exactly like the others: two nulls, then an Object, Object, bool
        /// invoker.
        /// </summary>
        [Preserve]
        public static void Ability_PushObj_Troop_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The operands are null, so the comparison yields true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the same name.
        /// </summary>
        [Preserve]
        public static void Ability_PushObj_Troop_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The result is false for these null operands.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            // The invoker's type arguments mirror the operator: two UnityEngine.Object parameters
            // and a bool return.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub for the next name.
        /// </summary>
        [Preserve]
        public static void Ability_PushObj_WorkerThread_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The conversion of a null Object gives false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub. The body is unchanged from the earlier ones.
        /// </summary>
        [Preserve]
        public static void Ability_PushObj_WorkerThread_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Unity's == returns true for two nulls.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Ability_PushObj_WorkerThread_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The result is false, then discarded.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub. This name shares its body with all the other conversion stubs.
        /// </summary>
        [Preserve]
        public static void Ability_InteractiveObj_CutableTree_Troop_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // (bool)null evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub for this name.
        /// </summary>
        [Preserve]
        public static void Ability_InteractiveObj_CutableTree_Troop_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The comparison of two nulls gives true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for this name.
        /// </summary>
        [Preserve]
        public static void Ability_InteractiveObj_CutableTree_Troop_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Two nulls give false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub for the next name.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_CutableTree_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The cast result is false for this null local.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_CutableTree_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_CutableTree_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_CutableTree_WorkerThread_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The null operand gives false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_CutableTree_WorkerThread_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The two null operands give true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void Ability_Interactive_CutableTree_WorkerThread_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The result is false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_CutableTree_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_CutableTree_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_CutableTree_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_CutableTree_Obstacle_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The cast of null gives false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_CutableTree_Obstacle_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true for two nulls.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_CutableTree_Obstacle_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false for two nulls.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_Reachable_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_Reachable_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObj_Reachable_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub for the next name, with the same steps as the other conversion
        /// stubs.
        /// </summary>
        [Preserve]
        public static void DestroyAfterNs_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // The null operand converts to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void DestroyAfterNs_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void DestroyAfterNs_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub for the next name.
        /// </summary>
        [Preserve]
        public static void InteractiveAbilityCutTreeTroopV2_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveAbilityCutTreeTroopV2_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveAbilityCutTreeTroopV2_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void InteractiveAbilityCutTreeWorkerV2_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveAbilityCutTreeWorkerV2_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveAbilityCutTreeWorkerV2_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void InteractiveCutableTreeMakeAllFire_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveCutableTreeMakeAllFire_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveCutableTreeMakeAllFire_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeDestroyAfterBurn_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeDestroyAfterBurn_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeDestroyAfterBurn_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeDustController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeDustController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to true.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeDustController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // This evaluates to false.
            _ = arg0 != arg1;
            #pragma warning restore CS0168
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub, still referencing the UnityEngine.Object conversion rather than
        /// any member of the named type.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeFireTotal_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // (bool)null gives false.
            _ = (bool)arg0;
            #pragma warning restore CS0168
            // This uses the same Object, bool instantiation as every conversion stub above it.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub with the same two null locals and Object, Object, bool invoker as the
        /// others.
        /// </summary>
        [Preserve]
        public static void InteractiveObjCutableTreeFireTotal_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            #pragma warning disable CS0168
            // Both operands are null, so Unity's == gives true, which is then discarded.
            _ = arg0 == arg1;
            #pragma warning restore CS0168
            // The invoker's type arguments again match the two-operand equality signature.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }
    }
}
