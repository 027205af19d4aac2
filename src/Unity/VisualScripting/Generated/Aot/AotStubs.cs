/*
 * Each static method builds default operands, applies one operator or conversion of a Unity type
 * to them, and constructs a StaticFunctionInvoker closed over that operator's operand and result
 * types. It then calls Invoke twice: once with a null target and the typed operands, and once with
 * only the target. Nothing reads the results; the statements exist so the operator methods and
 * these generic invoker instantiations are referenced in compiled code. The [Preserve] attribute
 * from UnityEngine.Scripting keeps each method from being removed by Unity's code stripping, and
 * with it what the method references. The methods share no state and need no call order, since
 * each works only on its own locals.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// The RenderTexture entries use UnityEngine.Object as the operand type because the bool
        /// conversion and the == and != operators reached through RenderTexture are the ones
        /// UnityEngine.Object declares.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RenderTexture_op_Implicit()
        {
            // A null Object is enough here: the (bool) cast binds to UnityEngine.Object's implicit
            // bool operator, which yields false for null rather than throwing.
            UnityEngine.Object a = null;
            var b = (bool)a;
            // Type arguments are the operand type followed by the result type, Object then bool,
            // mirroring the conversion on the line above.
            var c = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // The two Invoke calls reach two different overloads: this one with a null target and
            // the typed operand, the next with only the target.
            c.Invoke(null, a);
            c.Invoke(null);
        }

        /// <summary>
        /// Equality takes two Object operands and returns bool, so the invoker is closed over
        /// Object, Object, bool.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RenderTexture_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            // With both operands null, UnityEngine.Object's overloaded == treats them as equal and
            // yields true; the variable exists only to reference that operator.
            var c = a == b;
            var d = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_RenderTexture_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            // != is a separate operator method on UnityEngine.Object, so it needs its own
            // reference rather than relying on the == stub above.
            var c = a != b;
            var d = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// The CustomRenderTexture entries repeat the RenderTexture ones line for line, each under
        /// its own method name.
        /// </summary>
        [Preserve]
        public static void UnityEngine_CustomRenderTexture_op_Implicit()
        {
            UnityEngine.Object a = null;
            var b = (bool)a;
            var c = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_CustomRenderTexture_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var c = a == b;
            var d = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_CustomRenderTexture_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
            var c = a != b;
            var d = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Color operands are built from four default floats, so every channel starts at 0; any
        /// values would do because only the operator reference matters.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Color_op_Addition()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            UnityEngine.Color b = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            // Color + Color adds channel by channel, here 0+0 in each of r, g, b and a.
            var c = a + b;
            var d = new StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Color, UnityEngine.Color>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Color_op_Subtraction()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            UnityEngine.Color b = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            var c = a - b;
            var d = new StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Color, UnityEngine.Color>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Three Color multiply overloads are told apart by suffix: Color*Color here, Color*float
        /// in _0 and float*Color in _1. Each operand order is its own operator method and needs its
        /// own stub.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Color_op_Multiply()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            UnityEngine.Color b = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            // Color * Color multiplies channel by channel, giving (0,0,0,0) for these operands.
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Color, UnityEngine.Color>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Color_op_Multiply_0()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            float b = default(float);
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Color, float, UnityEngine.Color>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Color_op_Multiply_1()
        {
            float a = default(float);
            UnityEngine.Color b = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            var c = a * b;
            // Invoker type arguments follow operand order, so float comes first here, unlike the
            // <Color, float, Color> of the _0 stub.
            var d = new StaticFunctionInvoker<float, UnityEngine.Color, UnityEngine.Color>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Color_op_Division()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            float b = default(float);
            // Dividing by the default float 0 does not throw: IEEE float division gives 0/0 = NaN
            // in every channel.
            var c = a / b;
            var d = new StaticFunctionInvoker<UnityEngine.Color, float, UnityEngine.Color>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Color equality and inequality return bool, so the invoker's last type argument is bool
        /// while both operands stay Color.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Color_op_Equality()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            UnityEngine.Color b = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            var c = a == b;
            var d = new StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Color, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Color_op_Inequality()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            UnityEngine.Color b = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            var c = a != b;
            var d = new StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Color, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Color_op_Implicit converts Color to Vector4 and Implicit_0 goes the other way; both
        /// operators are declared on Color, which is why both names start with UnityEngine_Color.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Color_op_Implicit()
        {
            UnityEngine.Color a = new UnityEngine.Color(default(float), default(float), default(float), default(float));
            // The explicit cast syntax still binds to the implicit Color-to-Vector4 operator,
            // mapping r, g, b, a to x, y, z, w.
            var b = (UnityEngine.Vector4)a;
            var c = new StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Vector4>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Color_op_Implicit_0()
        {
            UnityEngine.Vector4 a = new UnityEngine.Vector4(default(float), default(float), default(float), default(float));
            var b = (UnityEngine.Color)a;
            var c = new StaticFunctionInvoker<UnityEngine.Vector4, UnityEngine.Color>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        /// <summary>
        /// Matrix4x4 is built from four default Vector4 columns, giving the all-zero matrix.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Matrix4x4_op_Multiply()
        {
            UnityEngine.Matrix4x4 a = new UnityEngine.Matrix4x4(default(Vector4), default(Vector4), default(Vector4), default(Vector4));
            UnityEngine.Matrix4x4 b = new UnityEngine.Matrix4x4(default(Vector4), default(Vector4), default(Vector4), default(Vector4));
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Matrix4x4, UnityEngine.Matrix4x4, UnityEngine.Matrix4x4>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Matrix4x4_op_Multiply_0()
        {
            UnityEngine.Matrix4x4 a = new UnityEngine.Matrix4x4(default(Vector4), default(Vector4), default(Vector4), default(Vector4));
            UnityEngine.Vector4 b = new UnityEngine.Vector4(default(float), default(float), default(float), default(float));
            // Matrix4x4 * Vector4 returns a Vector4, so the result type argument differs from that
            // of the Matrix4x4 * Matrix4x4 stub above.
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Matrix4x4, UnityEngine.Vector4, UnityEngine.Vector4>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Matrix4x4 == and != each get their own stub, closed over Matrix4x4, Matrix4x4, bool.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Matrix4x4_op_Equality()
        {
            UnityEngine.Matrix4x4 a = new UnityEngine.Matrix4x4(default(Vector4), default(Vector4), default(Vector4), default(Vector4));
            UnityEngine.Matrix4x4 b = new UnityEngine.Matrix4x4(default(Vector4), default(Vector4), default(Vector4), default(Vector4));
            var c = a == b;
            var d = new StaticFunctionInvoker<UnityEngine.Matrix4x4, UnityEngine.Matrix4x4, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Matrix4x4_op_Inequality()
        {
            UnityEngine.Matrix4x4 a = new UnityEngine.Matrix4x4(default(Vector4), default(Vector4), default(Vector4), default(Vector4));
            UnityEngine.Matrix4x4 b = new UnityEngine.Matrix4x4(default(Vector4), default(Vector4), default(Vector4), default(Vector4));
            var c = a != b;
            var d = new StaticFunctionInvoker<UnityEngine.Matrix4x4, UnityEngine.Matrix4x4, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector3_op_Addition()
        {
            // Vector3 operands come from three default floats, so both are (0,0,0).
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            UnityEngine.Vector3 b = new UnityEngine.Vector3(default(float), default(float), default(float));
            var c = a + b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, UnityEngine.Vector3>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector3_op_Subtraction()
        {
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            UnityEngine.Vector3 b = new UnityEngine.Vector3(default(float), default(float), default(float));
            var c = a - b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, UnityEngine.Vector3>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Unary negation takes one operand, so this stub uses the two-type-argument invoker
        /// &lt;Vector3, Vector3&gt; and passes one value to Invoke, like the conversion stubs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3_op_UnaryNegation()
        {
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            var b = -a;
            var c = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        /// <summary>
        /// Vector3 multiplication appears in these stubs only with a float, once on each side:
        /// Vector3*float here and float*Vector3 in op_Multiply_0.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3_op_Multiply()
        {
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            float b = default(float);
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3, float, UnityEngine.Vector3>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector3_op_Multiply_0()
        {
            float a = default(float);
            UnityEngine.Vector3 b = new UnityEngine.Vector3(default(float), default(float), default(float));
            var c = a * b;
            var d = new StaticFunctionInvoker<float, UnityEngine.Vector3, UnityEngine.Vector3>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector3_op_Division()
        {
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            float b = default(float);
            // Each component becomes 0/0 = NaN for these operands; float division by zero raises
            // no exception.
            var c = a / b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3, float, UnityEngine.Vector3>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Unity's Vector3 == treats nearly equal vectors as equal rather than comparing exact
        /// values, but for two zero vectors it returns true either way.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3_op_Equality()
        {
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            UnityEngine.Vector3 b = new UnityEngine.Vector3(default(float), default(float), default(float));
            var c = a == b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector3_op_Inequality()
        {
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            UnityEngine.Vector3 b = new UnityEngine.Vector3(default(float), default(float), default(float));
            var c = a != b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Quaternion * Quaternion composes rotations; with all-zero operands every term of the
        /// product is 0, so the result is (0,0,0,0).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Quaternion_op_Multiply()
        {
            UnityEngine.Quaternion a = new UnityEngine.Quaternion(default(float), default(float), default(float), default(float));
            UnityEngine.Quaternion b = new UnityEngine.Quaternion(default(float), default(float), default(float), default(float));
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Quaternion, UnityEngine.Quaternion, UnityEngine.Quaternion>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Quaternion_op_Multiply_0()
        {
            UnityEngine.Quaternion a = new UnityEngine.Quaternion(default(float), default(float), default(float), default(float));
            UnityEngine.Vector3 b = new UnityEngine.Vector3(default(float), default(float), default(float));
            // Quaternion * Vector3 rotates the vector and returns a Vector3, which is why Vector3
            // is the last type argument below.
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Quaternion, UnityEngine.Vector3, UnityEngine.Vector3>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Unity's Quaternion == tests whether the dot product of the two is close to 1, so two
        /// all-zero quaternions, whose dot product is 0, compare unequal.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Quaternion_op_Equality()
        {
            UnityEngine.Quaternion a = new UnityEngine.Quaternion(default(float), default(float), default(float), default(float));
            UnityEngine.Quaternion b = new UnityEngine.Quaternion(default(float), default(float), default(float), default(float));
            var c = a == b;
            var d = new StaticFunctionInvoker<UnityEngine.Quaternion, UnityEngine.Quaternion, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Quaternion_op_Inequality()
        {
            UnityEngine.Quaternion a = new UnityEngine.Quaternion(default(float), default(float), default(float), default(float));
            UnityEngine.Quaternion b = new UnityEngine.Quaternion(default(float), default(float), default(float), default(float));
            var c = a != b;
            var d = new StaticFunctionInvoker<UnityEngine.Quaternion, UnityEngine.Quaternion, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_Addition()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            UnityEngine.Vector2 b = new UnityEngine.Vector2(default(float), default(float));
            var c = a + b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector2, UnityEngine.Vector2>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_Subtraction()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            UnityEngine.Vector2 b = new UnityEngine.Vector2(default(float), default(float));
            var c = a - b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector2, UnityEngine.Vector2>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Unlike the Vector3 stubs, Vector2 also has component-wise Vector2 * Vector2 and Vector2
        /// / Vector2 operators, so the float-scaling variants move to the _0, _1 and Division_0
        /// names.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_op_Multiply()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            UnityEngine.Vector2 b = new UnityEngine.Vector2(default(float), default(float));
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector2, UnityEngine.Vector2>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_Division()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            UnityEngine.Vector2 b = new UnityEngine.Vector2(default(float), default(float));
            // Component-wise 0/0 gives NaN in x and y; as with the other float divisions, nothing
            // throws.
            var c = a / b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector2, UnityEngine.Vector2>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_UnaryNegation()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            var b = -a;
            var c = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector2>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        /// <summary>
        /// Vector2 * float here and float * Vector2 in _1 are separate operator methods with
        /// reversed invoker type arguments.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_op_Multiply_0()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            float b = default(float);
            var c = a * b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, float, UnityEngine.Vector2>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_Multiply_1()
        {
            float a = default(float);
            UnityEngine.Vector2 b = new UnityEngine.Vector2(default(float), default(float));
            var c = a * b;
            var d = new StaticFunctionInvoker<float, UnityEngine.Vector2, UnityEngine.Vector2>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// op_Division_0 divides a Vector2 by a float scalar, distinct from the Vector2 / Vector2
        /// stub above.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_op_Division_0()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            float b = default(float);
            var c = a / b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, float, UnityEngine.Vector2>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_Equality()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            UnityEngine.Vector2 b = new UnityEngine.Vector2(default(float), default(float));
            var c = a == b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector2, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_Inequality()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            UnityEngine.Vector2 b = new UnityEngine.Vector2(default(float), default(float));
            var c = a != b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector2, bool>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Both conversions between Vector2 and Vector3 are declared on Vector2, so op_Implicit
        /// takes a Vector3 and op_Implicit_0 takes a Vector2.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_op_Implicit()
        {
            UnityEngine.Vector3 a = new UnityEngine.Vector3(default(float), default(float), default(float));
            // Converting Vector3 to Vector2 drops z, so (0,0,0) becomes (0,0).
            var b = (UnityEngine.Vector2)a;
            var c = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector2>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_op_Implicit_0()
        {
            UnityEngine.Vector2 a = new UnityEngine.Vector2(default(float), default(float));
            // Converting Vector2 to Vector3 sets z to 0, so (0,0) becomes (0,0,0).
            var b = (UnityEngine.Vector3)a;
            var c = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector3>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        /// <summary>
        /// Vector3Int converts implicitly to Vector3 by turning each int into a float, for example
        /// (1,2,3) becomes (1f,2f,3f).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3Int_op_Implicit()
        {
            UnityEngine.Vector3Int a = new UnityEngine.Vector3Int(default(int), default(int), default(int));
            var b = (UnityEngine.Vector3)a;
            var c = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        /// <summary>
        /// The conversion to Vector2Int is explicit because it drops z; here (0,0,0) becomes (0,0).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3Int_op_Explicit()
        {
            UnityEngine.Vector3Int a = new UnityEngine.Vector3Int(default(int), default(int), default(int));
            var b = (UnityEngine.Vector2Int)a;
            var c = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector2Int>(null);

            c.Invoke(null, a);
            c.Invoke(null);
        }

        [Preserve]
        public static void UnityEngine_Vector3Int_op_Addition()
        {
            UnityEngine.Vector3Int a = new UnityEngine.Vector3Int(default(int), default(int), default(int));
            UnityEngine.Vector3Int b = new UnityEngine.Vector3Int(default(int), default(int), default(int));
            // Vector3Int + Vector3Int adds component by component, so (0,0,0) + (0,0,0) gives
            // (0,0,0).
            var c = a + b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3Int, UnityEngine.Vector3Int>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }

        /// <summary>
        /// Subtraction uses the same three type arguments as addition; only the operator referenced
        /// in the c line differs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3Int_op_Subtraction()
        {
            UnityEngine.Vector3Int a = new UnityEngine.Vector3Int(default(int), default(int), default(int));
            UnityEngine.Vector3Int b = new UnityEngine.Vector3Int(default(int), default(int), default(int));
            var c = a - b;
            var d = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3Int, UnityEngine.Vector3Int>(null);

            d.Invoke(null, a, b);
            d.Invoke(null);
        }
    }
}
