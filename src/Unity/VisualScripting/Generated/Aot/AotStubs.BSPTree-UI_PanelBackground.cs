/*
 * Keeps UnityEngine.Object's conversion to bool, its == operator and its != operator reachable in
 * a build compiled ahead of time, together with the closed StaticFunctionInvoker types that match
 * those operator signatures. Each static method in this part of the partial AotStubs class is
 * marked Preserve so Unity's managed code stripping keeps it. Each body applies one operator to
 * null operands, then builds an invoker whose type arguments mirror that operator and calls it.
 * The methods take no arguments, return nothing and share no state, so no call order is required.
 * The name prefixes vary, but every operand is typed UnityEngine.Object, so all bodies bind the
 * same three operators.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot 
{
    public partial class AotStubs
    {
        /// <summary>
        /// Keeps UnityEngine.Object's bool conversion reachable in an ahead-of-time build. Preserve
        /// asks Unity's managed code stripping to keep this method. Because the body names both the
        /// operator and the closed type StaticFunctionInvoker&lt;UnityEngine.Object, bool&gt;,
        /// those stay referenced as well.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void BSPTree_op_Implicit()
        {
            // default for a reference type is null, so this operand is always null. The cast to
            // UnityEngine.Object fixes the static type, and that static type selects the operator
            // overloads used below.
            UnityEngine.Object BSPTree_op_Implicit_arg0 = (UnityEngine.Object)default;
            // The discard reads the local and has no runtime effect. The value is actually used by
            // the cast two statements later.
            _ = BSPTree_op_Implicit_arg0;

            bool BSPTree_op_Implicit_ret;
            // This cast calls UnityEngine.Object's bool operator, which returns false for a null
            // reference. With the null operand above, the stored value is false.
            BSPTree_op_Implicit_ret = (bool)BSPTree_op_Implicit_arg0;

            // The type arguments follow the operator's shape: the single UnityEngine.Object
            // operand comes first and the bool result comes last.
            var BSPTree_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // This call passes one more value than the invoker has operand types. A null comes
            // first, followed by the operand, which is itself null.
            BSPTree_op_Implicit_invoker0.Invoke(null, BSPTree_op_Implicit_arg0);

            BSPTree_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Does for == what the method above does for the bool conversion. It applies the operator
        /// to two UnityEngine.Object operands and references the invoker type closed over both
        /// operand types and a bool result. Preserve keeps all of it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void BSPTree_op_Equality()
        {
            UnityEngine.Object BSPTree_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = BSPTree_op_Equality_arg0;

            UnityEngine.Object BSPTree_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = BSPTree_op_Equality_arg1;

            bool BSPTree_op_Equality_ret;
            // UnityEngine.Object overloads ==, so this comparison binds to Unity's operator rather
            // than bare reference equality. Two null operands compare equal, so the stored value
            // is true.
            BSPTree_op_Equality_ret = (BSPTree_op_Equality_arg0 == BSPTree_op_Equality_arg1);

            // The three type arguments are the two operand types followed by bool, which matches
            // the operator's signature. A different order would close a different generic type.
            var BSPTree_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            BSPTree_op_Equality_invoker0.Invoke(null, BSPTree_op_Equality_arg0, BSPTree_op_Equality_arg1);

            BSPTree_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Counterpart for != with the same layout as the equality method. It takes two null
        /// UnityEngine.Object operands, applies the operator once, then builds and calls an invoker
        /// of the same closed type used for ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void BSPTree_op_Inequality()
        {
            UnityEngine.Object BSPTree_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = BSPTree_op_Inequality_arg0;

            UnityEngine.Object BSPTree_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = BSPTree_op_Inequality_arg1;

            bool BSPTree_op_Inequality_ret;
            // The two nulls are equal under Unity's ==, so != yields false and false is stored.
            BSPTree_op_Inequality_ret = (BSPTree_op_Inequality_arg0 != BSPTree_op_Inequality_arg1);

            var BSPTree_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // A null comes first, followed by the two operands in the same order as in the
            // operator expression above.
            BSPTree_op_Inequality_invoker0.Invoke(null, BSPTree_op_Inequality_arg0, BSPTree_op_Inequality_arg1);

            BSPTree_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// The prefix differs, but the operand is still typed UnityEngine.Object. This body
        /// therefore binds exactly the same bool conversion and invoker type as the first method.
        /// Preserve keeps this copy too.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperCharacterController_op_Implicit()
        {
            UnityEngine.Object SuperCharacterController_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = SuperCharacterController_op_Implicit_arg0;

            bool SuperCharacterController_op_Implicit_ret;
            // The bool conversion yields false for a null reference. It also yields false for an
            // object Unity has destroyed, but only null reaches it here.
            SuperCharacterController_op_Implicit_ret = (bool)SuperCharacterController_op_Implicit_arg0;

            var SuperCharacterController_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            SuperCharacterController_op_Implicit_invoker0.Invoke(null, SuperCharacterController_op_Implicit_arg0);

            SuperCharacterController_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub under this prefix. Both operands are typed UnityEngine.Object, so the
        /// overload chosen is UnityEngine.Object's ==, whatever the prefix might suggest.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperCharacterController_op_Equality()
        {
            UnityEngine.Object SuperCharacterController_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = SuperCharacterController_op_Equality_arg0;

            UnityEngine.Object SuperCharacterController_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = SuperCharacterController_op_Equality_arg1;

            bool SuperCharacterController_op_Equality_ret;
            // Both sides are null, so the result is true. Unity's == also treats a destroyed
            // object as equal to null, but this code never creates that case.
            SuperCharacterController_op_Equality_ret = (SuperCharacterController_op_Equality_arg0 == SuperCharacterController_op_Equality_arg1);

            var SuperCharacterController_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            SuperCharacterController_op_Equality_invoker0.Invoke(null, SuperCharacterController_op_Equality_arg0, SuperCharacterController_op_Equality_arg1);

            SuperCharacterController_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub under this prefix, with the same shape as the equality method above. It
        /// uses the same closed invoker type, over two UnityEngine.Object operands and a bool
        /// result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperCharacterController_op_Inequality()
        {
            UnityEngine.Object SuperCharacterController_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = SuperCharacterController_op_Inequality_arg0;

            UnityEngine.Object SuperCharacterController_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = SuperCharacterController_op_Inequality_arg1;

            bool SuperCharacterController_op_Inequality_ret;
            // Two null operands are equal, so != gives false here.
            SuperCharacterController_op_Inequality_ret = (SuperCharacterController_op_Inequality_arg0 != SuperCharacterController_op_Inequality_arg1);

            var SuperCharacterController_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            SuperCharacterController_op_Inequality_invoker0.Invoke(null, SuperCharacterController_op_Inequality_arg0, SuperCharacterController_op_Inequality_arg1);

            SuperCharacterController_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. The method takes no parameters and returns
        /// nothing. Its effect on a build comes from the operator and the invoker type it
        /// references, while Preserve keeps it from being stripped.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperCollisionType_op_Implicit()
        {
            // The operand starts as null, and nothing reassigns it before the cast reads it.
            UnityEngine.Object SuperCollisionType_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = SuperCollisionType_op_Implicit_arg0;

            bool SuperCollisionType_op_Implicit_ret;
            // Tracing the values: the operand is null, the conversion returns false, and false is
            // assigned to the bool local declared just above.
            SuperCollisionType_op_Implicit_ret = (bool)SuperCollisionType_op_Implicit_arg0;

            // The invoker is created only to be called twice below. Its reference stays in this
            // local and is not passed anywhere else.
            var SuperCollisionType_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            SuperCollisionType_op_Implicit_invoker0.Invoke(null, SuperCollisionType_op_Implicit_arg0);

            SuperCollisionType_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. It references UnityEngine.Object's == and the invoker
        /// type with two UnityEngine.Object parameters and a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperCollisionType_op_Equality()
        {
            UnityEngine.Object SuperCollisionType_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = SuperCollisionType_op_Equality_arg0;

            // The second operand is built the same way as the first, so both sides of the
            // comparison are the same null value.
            UnityEngine.Object SuperCollisionType_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = SuperCollisionType_op_Equality_arg1;

            bool SuperCollisionType_op_Equality_ret;
            // With arg0 and arg1 both null, the overloaded == returns true.
            SuperCollisionType_op_Equality_ret = (SuperCollisionType_op_Equality_arg0 == SuperCollisionType_op_Equality_arg1);

            var SuperCollisionType_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // After the leading null, the arguments follow the invoker's type arguments in order:
            // first operand, then second.
            SuperCollisionType_op_Equality_invoker0.Invoke(null, SuperCollisionType_op_Equality_arg0, SuperCollisionType_op_Equality_arg1);

            SuperCollisionType_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix. It matches its equality neighbour in structure except
        /// for the operator on the comparison line.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperCollisionType_op_Inequality()
        {
            UnityEngine.Object SuperCollisionType_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = SuperCollisionType_op_Inequality_arg0;

            UnityEngine.Object SuperCollisionType_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = SuperCollisionType_op_Inequality_arg1;

            bool SuperCollisionType_op_Inequality_ret;
            // The result is false, because both operands are the same null.
            SuperCollisionType_op_Inequality_ret = (SuperCollisionType_op_Inequality_arg0 != SuperCollisionType_op_Inequality_arg1);

            var SuperCollisionType_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // Same argument layout as the equality invoke: a leading null, then arg0, then arg1.
            SuperCollisionType_op_Inequality_invoker0.Invoke(null, SuperCollisionType_op_Inequality_arg0, SuperCollisionType_op_Inequality_arg1);

            SuperCollisionType_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix, kept by Preserve. Like every method here, it
        /// shares no state with the others, so the stubs can run in any order or not at all.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperStateMachine_op_Implicit()
        {
            // Declaring the local as UnityEngine.Object is what makes overload resolution pick
            // UnityEngine.Object's conversion. Declaring it with another type could select a
            // different operator.
            UnityEngine.Object SuperStateMachine_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = SuperStateMachine_op_Implicit_arg0;

            bool SuperStateMachine_op_Implicit_ret;
            // null converts to false, so false is stored.
            SuperStateMachine_op_Implicit_ret = (bool)SuperStateMachine_op_Implicit_arg0;

            // Closed over UnityEngine.Object and then bool, the same instantiation that every
            // other conversion stub in this class names.
            var SuperStateMachine_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            SuperStateMachine_op_Implicit_invoker0.Invoke(null, SuperStateMachine_op_Implicit_arg0);

            SuperStateMachine_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. Both operands are default UnityEngine.Object values,
        /// which makes them null.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperStateMachine_op_Equality()
        {
            UnityEngine.Object SuperStateMachine_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = SuperStateMachine_op_Equality_arg0;

            UnityEngine.Object SuperStateMachine_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = SuperStateMachine_op_Equality_arg1;

            bool SuperStateMachine_op_Equality_ret;
            // The result is true, because null equals null under Unity's operator.
            SuperStateMachine_op_Equality_ret = (SuperStateMachine_op_Equality_arg0 == SuperStateMachine_op_Equality_arg1);

            // The invoker type, with two UnityEngine.Object parameters and a bool result, matches
            // the == signature referenced on the line above.
            var SuperStateMachine_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            SuperStateMachine_op_Equality_invoker0.Invoke(null, SuperStateMachine_op_Equality_arg0, SuperStateMachine_op_Equality_arg1);

            SuperStateMachine_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, kept by Preserve. It references the != operator and the
        /// same two-operand invoker type that the equality stubs use.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SuperStateMachine_op_Inequality()
        {
            UnityEngine.Object SuperStateMachine_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = SuperStateMachine_op_Inequality_arg0;

            UnityEngine.Object SuperStateMachine_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = SuperStateMachine_op_Inequality_arg1;

            bool SuperStateMachine_op_Inequality_ret;
            // The result is false for two null operands, since Unity's == finds them equal.
            SuperStateMachine_op_Inequality_ret = (SuperStateMachine_op_Inequality_arg0 != SuperStateMachine_op_Inequality_arg1);

            var SuperStateMachine_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // A leading null is passed first, then both null operands.
            SuperStateMachine_op_Inequality_invoker0.Invoke(null, SuperStateMachine_op_Inequality_arg0, SuperStateMachine_op_Inequality_arg1);

            SuperStateMachine_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. The type name in the prefix does not affect
        /// binding: the operand's static type is UnityEngine.Object, so the operator referenced is
        /// UnityEngine.Object's.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Math3d_op_Implicit()
        {
            // The operand is null by construction. The cast on this line only fixes the static
            // type of the default value and creates no object.
            UnityEngine.Object Math3d_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Math3d_op_Implicit_arg0;

            bool Math3d_op_Implicit_ret;
            // Trace: a null operand goes through Unity's bool operator, which returns false, and
            // false is stored in the result local.
            Math3d_op_Implicit_ret = (bool)Math3d_op_Implicit_arg0;

            var Math3d_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // The single operand follows the leading null, which matches the invoker's one
            // parameter type before its bool result.
            Math3d_op_Implicit_invoker0.Invoke(null, Math3d_op_Implicit_arg0);

            Math3d_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. It applies UnityEngine.Object's == to two null operands
        /// and builds the matching invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Math3d_op_Equality()
        {
            UnityEngine.Object Math3d_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Math3d_op_Equality_arg0;

            // A second default UnityEngine.Object, so it is also null.
            UnityEngine.Object Math3d_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Math3d_op_Equality_arg1;

            bool Math3d_op_Equality_ret;
            // null == null under Unity's overload gives true.
            Math3d_op_Equality_ret = (Math3d_op_Equality_arg0 == Math3d_op_Equality_arg1);

            var Math3d_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The argument order mirrors the operator expression: after the leading null come arg0
            // and then arg1.
            Math3d_op_Equality_invoker0.Invoke(null, Math3d_op_Equality_arg0, Math3d_op_Equality_arg1);

            Math3d_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix. Its comparison uses !=, and everything else matches the
        /// equality stub just above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Math3d_op_Inequality()
        {
            UnityEngine.Object Math3d_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Math3d_op_Inequality_arg0;

            UnityEngine.Object Math3d_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Math3d_op_Inequality_arg1;

            bool Math3d_op_Inequality_ret;
            // false, because the two nulls are equal.
            Math3d_op_Inequality_ret = (Math3d_op_Inequality_arg0 != Math3d_op_Inequality_arg1);

            // The same closed type as in the equality stub, since != and == share the parameter
            // types and the bool result.
            var Math3d_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Math3d_op_Inequality_invoker0.Invoke(null, Math3d_op_Inequality_arg0, Math3d_op_Inequality_arg1);

            Math3d_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix, marked Preserve so the stripping step keeps it and
        /// what it references.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraMovement_op_Implicit()
        {
            UnityEngine.Object CameraMovement_op_Implicit_arg0 = (UnityEngine.Object)default;
            // The discard is a read with no side effect. Removing it would not change the value
            // the cast receives.
            _ = CameraMovement_op_Implicit_arg0;

            bool CameraMovement_op_Implicit_ret;
            // Unity's conversion returns false for null, so this stores false.
            CameraMovement_op_Implicit_ret = (bool)CameraMovement_op_Implicit_arg0;

            // The one UnityEngine.Object type argument matches the operand, and the bool type
            // argument matches the result local.
            var CameraMovement_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            CameraMovement_op_Implicit_invoker0.Invoke(null, CameraMovement_op_Implicit_arg0);

            CameraMovement_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. Both operands are typed UnityEngine.Object, so
        /// UnityEngine.Object's == is bound.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraMovement_op_Equality()
        {
            UnityEngine.Object CameraMovement_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = CameraMovement_op_Equality_arg0;

            // Second operand, null like the first.
            UnityEngine.Object CameraMovement_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = CameraMovement_op_Equality_arg1;

            bool CameraMovement_op_Equality_ret;
            // Two nulls are equal under the overloaded ==, so true is stored.
            CameraMovement_op_Equality_ret = (CameraMovement_op_Equality_arg0 == CameraMovement_op_Equality_arg1);

            var CameraMovement_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            CameraMovement_op_Equality_invoker0.Invoke(null, CameraMovement_op_Equality_arg0, CameraMovement_op_Equality_arg1);

            CameraMovement_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, applying != to two null UnityEngine.Object operands and
        /// then building and calling the two-operand invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CameraMovement_op_Inequality()
        {
            UnityEngine.Object CameraMovement_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = CameraMovement_op_Inequality_arg0;

            UnityEngine.Object CameraMovement_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = CameraMovement_op_Inequality_arg1;

            bool CameraMovement_op_Inequality_ret;
            // != on two equal nulls yields false.
            CameraMovement_op_Inequality_ret = (CameraMovement_op_Inequality_arg0 != CameraMovement_op_Inequality_arg1);

            var CameraMovement_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The leading null is followed by both operands, in the order they appear in the
            // comparison.
            CameraMovement_op_Inequality_invoker0.Invoke(null, CameraMovement_op_Inequality_arg0, CameraMovement_op_Inequality_arg1);

            CameraMovement_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. It uses the same operand type, operator and
        /// invoker instantiation as every other conversion stub in this class, and Preserve keeps
        /// it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CharacterPreviewController_op_Implicit()
        {
            // The operand is always null, because default of a reference type is null.
            UnityEngine.Object CharacterPreviewController_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = CharacterPreviewController_op_Implicit_arg0;

            bool CharacterPreviewController_op_Implicit_ret;
            // Unity's bool operator on null gives false, so the result is false.
            CharacterPreviewController_op_Implicit_ret = (bool)CharacterPreviewController_op_Implicit_arg0;

            var CharacterPreviewController_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // Invoked with a leading null and then the single null operand.
            CharacterPreviewController_op_Implicit_invoker0.Invoke(null, CharacterPreviewController_op_Implicit_arg0);

            CharacterPreviewController_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. It references Unity's == on UnityEngine.Object and the
        /// invoker closed over two UnityEngine.Object operands and bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CharacterPreviewController_op_Equality()
        {
            UnityEngine.Object CharacterPreviewController_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = CharacterPreviewController_op_Equality_arg0;

            UnityEngine.Object CharacterPreviewController_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = CharacterPreviewController_op_Equality_arg1;

            bool CharacterPreviewController_op_Equality_ret;
            // The outcome is true: both operands are null, and Unity's == reports them equal.
            CharacterPreviewController_op_Equality_ret = (CharacterPreviewController_op_Equality_arg0 == CharacterPreviewController_op_Equality_arg1);

            var CharacterPreviewController_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The arguments line up with the invoker's two operand type arguments after the
            // leading null.
            CharacterPreviewController_op_Equality_invoker0.Invoke(null, CharacterPreviewController_op_Equality_arg0, CharacterPreviewController_op_Equality_arg1);

            CharacterPreviewController_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, identical to its equality neighbour apart from the !=
        /// on the comparison line.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CharacterPreviewController_op_Inequality()
        {
            UnityEngine.Object CharacterPreviewController_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = CharacterPreviewController_op_Inequality_arg0;

            // arg1 is built exactly like arg0, so both operands hold null.
            UnityEngine.Object CharacterPreviewController_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = CharacterPreviewController_op_Inequality_arg1;

            bool CharacterPreviewController_op_Inequality_ret;
            // != returns false here, because the two operands are the same null.
            CharacterPreviewController_op_Inequality_ret = (CharacterPreviewController_op_Inequality_arg0 != CharacterPreviewController_op_Inequality_arg1);

            var CharacterPreviewController_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            CharacterPreviewController_op_Inequality_invoker0.Invoke(null, CharacterPreviewController_op_Inequality_arg0, CharacterPreviewController_op_Inequality_arg1);

            CharacterPreviewController_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. The method is public and static, so Preserve plus
        /// public visibility leave it available without any instance of AotStubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FloatRemainder_op_Implicit()
        {
            UnityEngine.Object FloatRemainder_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = FloatRemainder_op_Implicit_arg0;

            bool FloatRemainder_op_Implicit_ret;
            // The null operand converts to false through UnityEngine.Object's operator.
            FloatRemainder_op_Implicit_ret = (bool)FloatRemainder_op_Implicit_arg0;

            // StaticFunctionInvoker<UnityEngine.Object, bool> is the closed type referenced here.
            // It is the same one used for every other conversion stub.
            var FloatRemainder_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            FloatRemainder_op_Implicit_invoker0.Invoke(null, FloatRemainder_op_Implicit_arg0);

            FloatRemainder_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. Both operands are null UnityEngine.Object values,
        /// compared with Unity's overloaded ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FloatRemainder_op_Equality()
        {
            UnityEngine.Object FloatRemainder_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = FloatRemainder_op_Equality_arg0;

            UnityEngine.Object FloatRemainder_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = FloatRemainder_op_Equality_arg1;

            bool FloatRemainder_op_Equality_ret;
            // With two nulls, == yields true.
            FloatRemainder_op_Equality_ret = (FloatRemainder_op_Equality_arg0 == FloatRemainder_op_Equality_arg1);

            var FloatRemainder_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // A null comes first, then the two operands, matching the invoker's three type
            // arguments minus the bool result.
            FloatRemainder_op_Equality_invoker0.Invoke(null, FloatRemainder_op_Equality_arg0, FloatRemainder_op_Equality_arg1);

            FloatRemainder_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, kept by Preserve along with the operator and invoker
        /// type it names.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FloatRemainder_op_Inequality()
        {
            UnityEngine.Object FloatRemainder_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = FloatRemainder_op_Inequality_arg0;

            UnityEngine.Object FloatRemainder_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = FloatRemainder_op_Inequality_arg1;

            bool FloatRemainder_op_Inequality_ret;
            // false, because two nulls compare equal under Unity's ==.
            FloatRemainder_op_Inequality_ret = (FloatRemainder_op_Inequality_arg0 != FloatRemainder_op_Inequality_arg1);

            var FloatRemainder_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            FloatRemainder_op_Inequality_invoker0.Invoke(null, FloatRemainder_op_Inequality_arg0, FloatRemainder_op_Inequality_arg1);

            FloatRemainder_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. The operand is typed UnityEngine.Object, which is
        /// what determines the bound operator regardless of the prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MVCBase_op_Implicit()
        {
            UnityEngine.Object MVCBase_op_Implicit_arg0 = (UnityEngine.Object)default;
            // Read-only discard of the operand, with no runtime effect.
            _ = MVCBase_op_Implicit_arg0;

            bool MVCBase_op_Implicit_ret;
            // The conversion of null produces false, so false is stored in the result local.
            MVCBase_op_Implicit_ret = (bool)MVCBase_op_Implicit_arg0;

            // Type arguments: one UnityEngine.Object operand, then bool for the result.
            var MVCBase_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            MVCBase_op_Implicit_invoker0.Invoke(null, MVCBase_op_Implicit_arg0);

            MVCBase_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. It is structured like the others: two null operands, one
        /// == comparison, then the matching invoker is built and called.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MVCBase_op_Equality()
        {
            UnityEngine.Object MVCBase_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = MVCBase_op_Equality_arg0;

            UnityEngine.Object MVCBase_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = MVCBase_op_Equality_arg1;

            bool MVCBase_op_Equality_ret;
            // Unity's == on two nulls gives true.
            MVCBase_op_Equality_ret = (MVCBase_op_Equality_arg0 == MVCBase_op_Equality_arg1);

            var MVCBase_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The operands follow the leading null, in the same order as the comparison.
            MVCBase_op_Equality_invoker0.Invoke(null, MVCBase_op_Equality_arg0, MVCBase_op_Equality_arg1);

            MVCBase_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MVCBase_op_Inequality()
        {
            UnityEngine.Object MVCBase_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = MVCBase_op_Inequality_arg0;

            UnityEngine.Object MVCBase_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = MVCBase_op_Inequality_arg1;

            bool MVCBase_op_Inequality_ret;
            // false, since both operands are null and therefore equal.
            MVCBase_op_Inequality_ret = (MVCBase_op_Inequality_arg0 != MVCBase_op_Inequality_arg1);

            var MVCBase_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // A leading null is passed, then arg0 and arg1.
            MVCBase_op_Inequality_invoker0.Invoke(null, MVCBase_op_Inequality_arg0, MVCBase_op_Inequality_arg1);

            MVCBase_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. Preserve keeps the method so its references to the
        /// conversion operator and the closed invoker type survive stripping.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CampaignEnd_op_Implicit()
        {
            // default of UnityEngine.Object is null, so the operand is null throughout the method.
            UnityEngine.Object CampaignEnd_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = CampaignEnd_op_Implicit_arg0;

            bool CampaignEnd_op_Implicit_ret;
            // false is stored, because Unity's bool operator returns false for null.
            CampaignEnd_op_Implicit_ret = (bool)CampaignEnd_op_Implicit_arg0;

            var CampaignEnd_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // The single null operand follows the leading null.
            CampaignEnd_op_Implicit_invoker0.Invoke(null, CampaignEnd_op_Implicit_arg0);

            CampaignEnd_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix, referencing UnityEngine.Object's == and the two-operand
        /// invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CampaignEnd_op_Equality()
        {
            UnityEngine.Object CampaignEnd_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = CampaignEnd_op_Equality_arg0;

            UnityEngine.Object CampaignEnd_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = CampaignEnd_op_Equality_arg1;

            bool CampaignEnd_op_Equality_ret;
            // The result is true: null equals null under the overload.
            CampaignEnd_op_Equality_ret = (CampaignEnd_op_Equality_arg0 == CampaignEnd_op_Equality_arg1);

            // Closed over the two operand types and then bool, mirroring the == signature.
            var CampaignEnd_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            CampaignEnd_op_Equality_invoker0.Invoke(null, CampaignEnd_op_Equality_arg0, CampaignEnd_op_Equality_arg1);

            CampaignEnd_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, with the same shape as the equality stub above except
        /// for the operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CampaignEnd_op_Inequality()
        {
            UnityEngine.Object CampaignEnd_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = CampaignEnd_op_Inequality_arg0;

            UnityEngine.Object CampaignEnd_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = CampaignEnd_op_Inequality_arg1;

            bool CampaignEnd_op_Inequality_ret;
            // != on two nulls gives false.
            CampaignEnd_op_Inequality_ret = (CampaignEnd_op_Inequality_arg0 != CampaignEnd_op_Inequality_arg1);

            var CampaignEnd_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            CampaignEnd_op_Inequality_invoker0.Invoke(null, CampaignEnd_op_Inequality_arg0, CampaignEnd_op_Inequality_arg1);

            CampaignEnd_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. As with the other stubs, the operand's declared
        /// type, UnityEngine.Object, decides which operator is bound.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventBase_op_Implicit()
        {
            // Always null: the default of a reference type.
            UnityEngine.Object Game_CampaignMapEventBase_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBase_op_Implicit_arg0;

            bool Game_CampaignMapEventBase_op_Implicit_ret;
            // Trace: the null operand goes through Unity's conversion, which returns false, and
            // false lands in the result local.
            Game_CampaignMapEventBase_op_Implicit_ret = (bool)Game_CampaignMapEventBase_op_Implicit_arg0;

            // One UnityEngine.Object parameter type and a bool result, the instantiation shared by
            // all conversion stubs here.
            var Game_CampaignMapEventBase_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            Game_CampaignMapEventBase_op_Implicit_invoker0.Invoke(null, Game_CampaignMapEventBase_op_Implicit_arg0);

            Game_CampaignMapEventBase_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. It compares two null UnityEngine.Object operands with
        /// Unity's == and builds the matching invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventBase_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapEventBase_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBase_op_Equality_arg0;

            UnityEngine.Object Game_CampaignMapEventBase_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBase_op_Equality_arg1;

            bool Game_CampaignMapEventBase_op_Equality_ret;
            // true, because both sides are null.
            Game_CampaignMapEventBase_op_Equality_ret = (Game_CampaignMapEventBase_op_Equality_arg0 == Game_CampaignMapEventBase_op_Equality_arg1);

            var Game_CampaignMapEventBase_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // After the leading null, the operands are passed in the order the comparison uses
            // them.
            Game_CampaignMapEventBase_op_Equality_invoker0.Invoke(null, Game_CampaignMapEventBase_op_Equality_arg0, Game_CampaignMapEventBase_op_Equality_arg1);

            Game_CampaignMapEventBase_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, kept by Preserve.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventBase_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapEventBase_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBase_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapEventBase_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBase_op_Inequality_arg1;

            bool Game_CampaignMapEventBase_op_Inequality_ret;
            // false, because the operands are equal nulls.
            Game_CampaignMapEventBase_op_Inequality_ret = (Game_CampaignMapEventBase_op_Inequality_arg0 != Game_CampaignMapEventBase_op_Inequality_arg1);

            // The same two-operand invoker type as the equality stub, since the signatures match.
            var Game_CampaignMapEventBase_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapEventBase_op_Inequality_invoker0.Invoke(null, Game_CampaignMapEventBase_op_Inequality_arg0, Game_CampaignMapEventBase_op_Inequality_arg1);

            Game_CampaignMapEventBase_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. It references UnityEngine.Object's conversion
        /// operator and the one-operand invoker type, and shares no state with any other stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventBattle_op_Implicit()
        {
            // The operand is null by construction, since default yields null for this reference
            // type.
            UnityEngine.Object Game_CampaignMapEventBattle_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBattle_op_Implicit_arg0;

            bool Game_CampaignMapEventBattle_op_Implicit_ret;
            // null converts to false under Unity's operator.
            Game_CampaignMapEventBattle_op_Implicit_ret = (bool)Game_CampaignMapEventBattle_op_Implicit_arg0;

            var Game_CampaignMapEventBattle_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // Called with a leading null followed by the null operand.
            Game_CampaignMapEventBattle_op_Implicit_invoker0.Invoke(null, Game_CampaignMapEventBattle_op_Implicit_arg0);

            Game_CampaignMapEventBattle_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix, applying Unity's == to two null UnityEngine.Object
        /// values.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventBattle_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapEventBattle_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBattle_op_Equality_arg0;

            UnityEngine.Object Game_CampaignMapEventBattle_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBattle_op_Equality_arg1;

            bool Game_CampaignMapEventBattle_op_Equality_ret;
            // The stored result is true, since null equals null.
            Game_CampaignMapEventBattle_op_Equality_ret = (Game_CampaignMapEventBattle_op_Equality_arg0 == Game_CampaignMapEventBattle_op_Equality_arg1);

            var Game_CampaignMapEventBattle_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The two operands follow the leading null, matching the invoker's operand type
            // arguments.
            Game_CampaignMapEventBattle_op_Equality_invoker0.Invoke(null, Game_CampaignMapEventBattle_op_Equality_arg0, Game_CampaignMapEventBattle_op_Equality_arg1);

            Game_CampaignMapEventBattle_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix. It has the same structure as the equality stub, with !=
        /// in place of ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventBattle_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapEventBattle_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBattle_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapEventBattle_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventBattle_op_Inequality_arg1;

            bool Game_CampaignMapEventBattle_op_Inequality_ret;
            // Two equal nulls make != return false.
            Game_CampaignMapEventBattle_op_Inequality_ret = (Game_CampaignMapEventBattle_op_Inequality_arg0 != Game_CampaignMapEventBattle_op_Inequality_arg1);

            var Game_CampaignMapEventBattle_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapEventBattle_op_Inequality_invoker0.Invoke(null, Game_CampaignMapEventBattle_op_Inequality_arg0, Game_CampaignMapEventBattle_op_Inequality_arg1);

            Game_CampaignMapEventBattle_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix, marked Preserve so managed code stripping keeps
        /// it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventLoader_op_Implicit()
        {
            // The cast only sets the static type; the value stays null.
            UnityEngine.Object Game_CampaignMapEventLoader_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventLoader_op_Implicit_arg0;

            bool Game_CampaignMapEventLoader_op_Implicit_ret;
            // Unity's conversion returns false for null, so false is stored.
            Game_CampaignMapEventLoader_op_Implicit_ret = (bool)Game_CampaignMapEventLoader_op_Implicit_arg0;

            // The bool type argument matches the result type of the conversion on the line above.
            var Game_CampaignMapEventLoader_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            Game_CampaignMapEventLoader_op_Implicit_invoker0.Invoke(null, Game_CampaignMapEventLoader_op_Implicit_arg0);

            Game_CampaignMapEventLoader_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix, referencing Unity's == and the invoker type over two
        /// UnityEngine.Object operands and a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventLoader_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapEventLoader_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventLoader_op_Equality_arg0;

            UnityEngine.Object Game_CampaignMapEventLoader_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventLoader_op_Equality_arg1;

            bool Game_CampaignMapEventLoader_op_Equality_ret;
            // Two null operands compare equal, so true is stored.
            Game_CampaignMapEventLoader_op_Equality_ret = (Game_CampaignMapEventLoader_op_Equality_arg0 == Game_CampaignMapEventLoader_op_Equality_arg1);

            var Game_CampaignMapEventLoader_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The leading null, then arg0 and arg1.
            Game_CampaignMapEventLoader_op_Equality_invoker0.Invoke(null, Game_CampaignMapEventLoader_op_Equality_arg0, Game_CampaignMapEventLoader_op_Equality_arg1);

            Game_CampaignMapEventLoader_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventLoader_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapEventLoader_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventLoader_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapEventLoader_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventLoader_op_Inequality_arg1;

            bool Game_CampaignMapEventLoader_op_Inequality_ret;
            // false for two null operands.
            Game_CampaignMapEventLoader_op_Inequality_ret = (Game_CampaignMapEventLoader_op_Inequality_arg0 != Game_CampaignMapEventLoader_op_Inequality_arg1);

            var Game_CampaignMapEventLoader_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The argument layout matches the equality stub: null first, then both operands.
            Game_CampaignMapEventLoader_op_Inequality_invoker0.Invoke(null, Game_CampaignMapEventLoader_op_Inequality_arg0, Game_CampaignMapEventLoader_op_Inequality_arg1);

            Game_CampaignMapEventLoader_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. The operand is declared as UnityEngine.Object, so
        /// UnityEngine.Object's conversion is the one referenced.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventMarketTavern_op_Implicit()
        {
            // The operand holds null, the default for this reference type.
            UnityEngine.Object Game_CampaignMapEventMarketTavern_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMarketTavern_op_Implicit_arg0;

            bool Game_CampaignMapEventMarketTavern_op_Implicit_ret;
            // false: the null operand fails Unity's bool conversion.
            Game_CampaignMapEventMarketTavern_op_Implicit_ret = (bool)Game_CampaignMapEventMarketTavern_op_Implicit_arg0;

            // One operand type, then bool, matching the conversion operator's signature.
            var Game_CampaignMapEventMarketTavern_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            Game_CampaignMapEventMarketTavern_op_Implicit_invoker0.Invoke(null, Game_CampaignMapEventMarketTavern_op_Implicit_arg0);

            Game_CampaignMapEventMarketTavern_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. Both operands are null, compared with
        /// UnityEngine.Object's ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventMarketTavern_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapEventMarketTavern_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMarketTavern_op_Equality_arg0;

            UnityEngine.Object Game_CampaignMapEventMarketTavern_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMarketTavern_op_Equality_arg1;

            bool Game_CampaignMapEventMarketTavern_op_Equality_ret;
            // null == null yields true under Unity's operator.
            Game_CampaignMapEventMarketTavern_op_Equality_ret = (Game_CampaignMapEventMarketTavern_op_Equality_arg0 == Game_CampaignMapEventMarketTavern_op_Equality_arg1);

            // The type arguments mirror the operator: two UnityEngine.Object operands, then the
            // bool result.
            var Game_CampaignMapEventMarketTavern_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapEventMarketTavern_op_Equality_invoker0.Invoke(null, Game_CampaignMapEventMarketTavern_op_Equality_arg0, Game_CampaignMapEventMarketTavern_op_Equality_arg1);

            Game_CampaignMapEventMarketTavern_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, kept by Preserve together with the operator and invoker
        /// type it names.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventMarketTavern_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapEventMarketTavern_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMarketTavern_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapEventMarketTavern_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMarketTavern_op_Inequality_arg1;

            bool Game_CampaignMapEventMarketTavern_op_Inequality_ret;
            // false, since the two operands are the same null.
            Game_CampaignMapEventMarketTavern_op_Inequality_ret = (Game_CampaignMapEventMarketTavern_op_Inequality_arg0 != Game_CampaignMapEventMarketTavern_op_Inequality_arg1);

            var Game_CampaignMapEventMarketTavern_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapEventMarketTavern_op_Inequality_invoker0.Invoke(null, Game_CampaignMapEventMarketTavern_op_Inequality_arg0, Game_CampaignMapEventMarketTavern_op_Inequality_arg1);

            Game_CampaignMapEventMarketTavern_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. It takes no arguments and returns nothing, and
        /// each run reaches the same result because its only input is null.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventMgr_op_Implicit()
        {
            // Always null, since nothing assigns another value before the cast.
            UnityEngine.Object Game_CampaignMapEventMgr_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMgr_op_Implicit_arg0;

            bool Game_CampaignMapEventMgr_op_Implicit_ret;
            // The conversion of null yields false.
            Game_CampaignMapEventMgr_op_Implicit_ret = (bool)Game_CampaignMapEventMgr_op_Implicit_arg0;

            var Game_CampaignMapEventMgr_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // The single operand follows a leading null.
            Game_CampaignMapEventMgr_op_Implicit_invoker0.Invoke(null, Game_CampaignMapEventMgr_op_Implicit_arg0);

            Game_CampaignMapEventMgr_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix, applying Unity's == to two nulls and then building the
        /// two-operand invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventMgr_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapEventMgr_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMgr_op_Equality_arg0;

            // The second operand is null, like the first.
            UnityEngine.Object Game_CampaignMapEventMgr_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMgr_op_Equality_arg1;

            bool Game_CampaignMapEventMgr_op_Equality_ret;
            // The result is true, because the operands are equal nulls.
            Game_CampaignMapEventMgr_op_Equality_ret = (Game_CampaignMapEventMgr_op_Equality_arg0 == Game_CampaignMapEventMgr_op_Equality_arg1);

            var Game_CampaignMapEventMgr_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapEventMgr_op_Equality_invoker0.Invoke(null, Game_CampaignMapEventMgr_op_Equality_arg0, Game_CampaignMapEventMgr_op_Equality_arg1);

            Game_CampaignMapEventMgr_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix. Only the operator differs from the equality stub above
        /// it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventMgr_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapEventMgr_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMgr_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapEventMgr_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventMgr_op_Inequality_arg1;

            bool Game_CampaignMapEventMgr_op_Inequality_ret;
            // != yields false because both operands are null.
            Game_CampaignMapEventMgr_op_Inequality_ret = (Game_CampaignMapEventMgr_op_Inequality_arg0 != Game_CampaignMapEventMgr_op_Inequality_arg1);

            var Game_CampaignMapEventMgr_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // A leading null is passed, then the two operands in comparison order.
            Game_CampaignMapEventMgr_op_Inequality_invoker0.Invoke(null, Game_CampaignMapEventMgr_op_Inequality_arg0, Game_CampaignMapEventMgr_op_Inequality_arg1);

            Game_CampaignMapEventMgr_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. It references the same operator and closed invoker
        /// type as the other conversion stubs, and Preserve keeps it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventSelectionLoader_op_Implicit()
        {
            // default of UnityEngine.Object gives a null operand.
            UnityEngine.Object Game_CampaignMapEventSelectionLoader_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventSelectionLoader_op_Implicit_arg0;

            bool Game_CampaignMapEventSelectionLoader_op_Implicit_ret;
            // Unity's operator maps null to false, which is stored here.
            Game_CampaignMapEventSelectionLoader_op_Implicit_ret = (bool)Game_CampaignMapEventSelectionLoader_op_Implicit_arg0;

            // The instantiation is StaticFunctionInvoker<UnityEngine.Object, bool>, matching the
            // operand and result types.
            var Game_CampaignMapEventSelectionLoader_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            Game_CampaignMapEventSelectionLoader_op_Implicit_invoker0.Invoke(null, Game_CampaignMapEventSelectionLoader_op_Implicit_arg0);

            Game_CampaignMapEventSelectionLoader_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix, comparing two null UnityEngine.Object operands with
        /// Unity's ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventSelectionLoader_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapEventSelectionLoader_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventSelectionLoader_op_Equality_arg0;

            UnityEngine.Object Game_CampaignMapEventSelectionLoader_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventSelectionLoader_op_Equality_arg1;

            bool Game_CampaignMapEventSelectionLoader_op_Equality_ret;
            // true, since both are null.
            Game_CampaignMapEventSelectionLoader_op_Equality_ret = (Game_CampaignMapEventSelectionLoader_op_Equality_arg0 == Game_CampaignMapEventSelectionLoader_op_Equality_arg1);

            var Game_CampaignMapEventSelectionLoader_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The operands follow the leading null, in comparison order.
            Game_CampaignMapEventSelectionLoader_op_Equality_invoker0.Invoke(null, Game_CampaignMapEventSelectionLoader_op_Equality_arg0, Game_CampaignMapEventSelectionLoader_op_Equality_arg1);

            Game_CampaignMapEventSelectionLoader_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventSelectionLoader_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapEventSelectionLoader_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventSelectionLoader_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapEventSelectionLoader_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventSelectionLoader_op_Inequality_arg1;

            bool Game_CampaignMapEventSelectionLoader_op_Inequality_ret;
            // false, because the null operands are equal.
            Game_CampaignMapEventSelectionLoader_op_Inequality_ret = (Game_CampaignMapEventSelectionLoader_op_Inequality_arg0 != Game_CampaignMapEventSelectionLoader_op_Inequality_arg1);

            // The same closed two-operand invoker type as the equality stub, because != has the
            // same parameter and result types.
            var Game_CampaignMapEventSelectionLoader_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapEventSelectionLoader_op_Inequality_invoker0.Invoke(null, Game_CampaignMapEventSelectionLoader_op_Inequality_arg0, Game_CampaignMapEventSelectionLoader_op_Inequality_arg1);

            Game_CampaignMapEventSelectionLoader_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. The declared operand type UnityEngine.Object
        /// decides the overload, so this binds the same conversion as every sibling stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventTrigger_op_Implicit()
        {
            // Null by construction.
            UnityEngine.Object Game_CampaignMapEventTrigger_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventTrigger_op_Implicit_arg0;

            bool Game_CampaignMapEventTrigger_op_Implicit_ret;
            // false: Unity's bool operator returns false for a null reference.
            Game_CampaignMapEventTrigger_op_Implicit_ret = (bool)Game_CampaignMapEventTrigger_op_Implicit_arg0;

            var Game_CampaignMapEventTrigger_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // The leading null, then the single operand.
            Game_CampaignMapEventTrigger_op_Implicit_invoker0.Invoke(null, Game_CampaignMapEventTrigger_op_Implicit_arg0);

            Game_CampaignMapEventTrigger_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix, referencing UnityEngine.Object's == and the matching
        /// invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventTrigger_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapEventTrigger_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventTrigger_op_Equality_arg0;

            UnityEngine.Object Game_CampaignMapEventTrigger_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventTrigger_op_Equality_arg1;

            bool Game_CampaignMapEventTrigger_op_Equality_ret;
            // Both operands are null, so == stores true.
            Game_CampaignMapEventTrigger_op_Equality_ret = (Game_CampaignMapEventTrigger_op_Equality_arg0 == Game_CampaignMapEventTrigger_op_Equality_arg1);

            var Game_CampaignMapEventTrigger_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // Arguments: a leading null, arg0, then arg1.
            Game_CampaignMapEventTrigger_op_Equality_invoker0.Invoke(null, Game_CampaignMapEventTrigger_op_Equality_arg0, Game_CampaignMapEventTrigger_op_Equality_arg1);

            Game_CampaignMapEventTrigger_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, kept by Preserve.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapEventTrigger_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapEventTrigger_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventTrigger_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapEventTrigger_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapEventTrigger_op_Inequality_arg1;

            bool Game_CampaignMapEventTrigger_op_Inequality_ret;
            // false, because the operands are equal nulls.
            Game_CampaignMapEventTrigger_op_Inequality_ret = (Game_CampaignMapEventTrigger_op_Inequality_arg0 != Game_CampaignMapEventTrigger_op_Inequality_arg1);

            var Game_CampaignMapEventTrigger_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapEventTrigger_op_Inequality_invoker0.Invoke(null, Game_CampaignMapEventTrigger_op_Inequality_arg0, Game_CampaignMapEventTrigger_op_Inequality_arg1);

            Game_CampaignMapEventTrigger_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix. The prefix is used as it stands; the operand is
        /// still UnityEngine.Object, so the conversion bound is UnityEngine.Object's.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapNavigationWaPointsVisualization_op_Implicit()
        {
            // The operand is the default of a reference type, so it is null.
            UnityEngine.Object Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_arg0;

            bool Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_ret;
            // Trace: null goes through the bool operator, which returns false, and false is
            // stored.
            Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_ret = (bool)Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_arg0;

            var Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // The single null operand comes after a leading null.
            Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_invoker0.Invoke(null, Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_arg0);

            Game_CampaignMapNavigationWaPointsVisualization_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. It applies Unity's == to two null operands and builds the
        /// invoker closed over two UnityEngine.Object parameters and bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapNavigationWaPointsVisualization_op_Equality()
        {
            UnityEngine.Object Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg0;

            UnityEngine.Object Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg1;

            bool Game_CampaignMapNavigationWaPointsVisualization_op_Equality_ret;
            // The result is true, because null equals null under the overload.
            Game_CampaignMapNavigationWaPointsVisualization_op_Equality_ret = (Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg0 == Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg1);

            var Game_CampaignMapNavigationWaPointsVisualization_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // Both operands are passed after the leading null, in comparison order.
            Game_CampaignMapNavigationWaPointsVisualization_op_Equality_invoker0.Invoke(null, Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg0, Game_CampaignMapNavigationWaPointsVisualization_op_Equality_arg1);

            Game_CampaignMapNavigationWaPointsVisualization_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix, with the same structure as the equality stub above
        /// except for the operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Game_CampaignMapNavigationWaPointsVisualization_op_Inequality()
        {
            UnityEngine.Object Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg0;

            UnityEngine.Object Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg1;

            bool Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_ret;
            // != gives false because the two nulls are equal.
            Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_ret = (Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg0 != Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg1);

            var Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_invoker0.Invoke(null, Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg0, Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_arg1);

            Game_CampaignMapNavigationWaPointsVisualization_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix, marked Preserve so it and the conversion operator
        /// and invoker type it references remain after stripping.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_HeroConfig_op_Implicit()
        {
            // The operand is always null, since default is null for reference types.
            UnityEngine.Object UI_HeroConfig_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = UI_HeroConfig_op_Implicit_arg0;

            bool UI_HeroConfig_op_Implicit_ret;
            // The stored value is false: Unity's conversion rejects a null reference.
            UI_HeroConfig_op_Implicit_ret = (bool)UI_HeroConfig_op_Implicit_arg0;

            // The type arguments are one UnityEngine.Object operand and then bool, as for every
            // conversion stub.
            var UI_HeroConfig_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            UI_HeroConfig_op_Implicit_invoker0.Invoke(null, UI_HeroConfig_op_Implicit_arg0);

            UI_HeroConfig_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix. Both operands are UnityEngine.Object, so
        /// UnityEngine.Object's == is bound.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_HeroConfig_op_Equality()
        {
            UnityEngine.Object UI_HeroConfig_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = UI_HeroConfig_op_Equality_arg0;

            UnityEngine.Object UI_HeroConfig_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = UI_HeroConfig_op_Equality_arg1;

            bool UI_HeroConfig_op_Equality_ret;
            // Two nulls compare equal, so true is stored.
            UI_HeroConfig_op_Equality_ret = (UI_HeroConfig_op_Equality_arg0 == UI_HeroConfig_op_Equality_arg1);

            var UI_HeroConfig_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The leading null, then arg0 and arg1.
            UI_HeroConfig_op_Equality_invoker0.Invoke(null, UI_HeroConfig_op_Equality_arg0, UI_HeroConfig_op_Equality_arg1);

            UI_HeroConfig_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Inequality stub for this prefix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_HeroConfig_op_Inequality()
        {
            UnityEngine.Object UI_HeroConfig_op_Inequality_arg0 = (UnityEngine.Object)default;
            _ = UI_HeroConfig_op_Inequality_arg0;

            UnityEngine.Object UI_HeroConfig_op_Inequality_arg1 = (UnityEngine.Object)default;
            _ = UI_HeroConfig_op_Inequality_arg1;

            bool UI_HeroConfig_op_Inequality_ret;
            // false, since both operands are null and therefore equal under Unity's ==.
            UI_HeroConfig_op_Inequality_ret = (UI_HeroConfig_op_Inequality_arg0 != UI_HeroConfig_op_Inequality_arg1);

            var UI_HeroConfig_op_Inequality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // Same argument layout as the equality invoke above it.
            UI_HeroConfig_op_Inequality_invoker0.Invoke(null, UI_HeroConfig_op_Inequality_arg0, UI_HeroConfig_op_Inequality_arg1);

            UI_HeroConfig_op_Inequality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Bool-conversion stub for this prefix, following the same steps as every conversion stub
        /// in the class: a null operand, the bool operator, then the one-operand invoker built and
        /// called.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_PanelBackground_op_Implicit()
        {
            // default of UnityEngine.Object is null, so the operand is null.
            UnityEngine.Object UI_PanelBackground_op_Implicit_arg0 = (UnityEngine.Object)default;
            _ = UI_PanelBackground_op_Implicit_arg0;

            bool UI_PanelBackground_op_Implicit_ret;
            // Unity's bool operator returns false for null, so false is stored.
            UI_PanelBackground_op_Implicit_ret = (bool)UI_PanelBackground_op_Implicit_arg0;

            // Closed over UnityEngine.Object and bool, the same type as the other conversion
            // stubs.
            var UI_PanelBackground_op_Implicit_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            UI_PanelBackground_op_Implicit_invoker0.Invoke(null, UI_PanelBackground_op_Implicit_arg0);

            UI_PanelBackground_op_Implicit_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }

        /// <summary>
        /// Equality stub for this prefix, comparing two null UnityEngine.Object operands with
        /// Unity's == and building the two-operand invoker. The class ends here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UI_PanelBackground_op_Equality()
        {
            UnityEngine.Object UI_PanelBackground_op_Equality_arg0 = (UnityEngine.Object)default;
            _ = UI_PanelBackground_op_Equality_arg0;

            UnityEngine.Object UI_PanelBackground_op_Equality_arg1 = (UnityEngine.Object)default;
            _ = UI_PanelBackground_op_Equality_arg1;

            bool UI_PanelBackground_op_Equality_ret;
            // Both operands are null, so Unity's == returns true and true is stored.
            UI_PanelBackground_op_Equality_ret = (UI_PanelBackground_op_Equality_arg0 == UI_PanelBackground_op_Equality_arg1);

            var UI_PanelBackground_op_Equality_invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The leading null is followed by the operands in the order the comparison uses them.
            UI_PanelBackground_op_Equality_invoker0.Invoke(null, UI_PanelBackground_op_Equality_arg0, UI_PanelBackground_op_Equality_arg1);

            UI_PanelBackground_op_Equality_invoker0.Invoke(null); // Extra invoke to support [Optional] parameters
        }
    }
}
