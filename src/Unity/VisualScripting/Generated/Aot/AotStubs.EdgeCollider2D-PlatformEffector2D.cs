/*
 * Keeps UnityEngine.Object's equality, inequality and implicit bool operators reachable for
 * ahead-of-time builds, together with the StaticFunctionInvoker types closed over Object and bool.
 * It does this by referencing each of them from a static method marked [Preserve]. Every method
 * follows one pattern: make default (null) Object operands, apply one operator, build a
 * StaticFunctionInvoker for that operator's signature from a null MethodInfo, then call Invoke
 * through InvokerBase twice, once with the operands and once without. The methods share no state,
 * take no input and need no call order. The 2D type in a method's name never changes the body,
 * since every body works only on the Object base type.
 */
using System.Reflection;
using UnityEngine.Scripting;
using Unity.VisualScripting;
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve comes from UnityEngine.Scripting and stops managed code stripping from removing
        /// this method, along with everything its body references. The name mentions
        /// EdgeCollider2D, yet the body touches only UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void UnityEngine_EdgeCollider2D_op_Inequality()
        {
            // Object resolves to UnityEngine.Object because System is not imported; adding using
            // System would make the name ambiguous and stop every stub from compiling.
            // default(Object) is null.
            Object value = default(Object);
            Object value2 = default(Object);
            // UnityEngine.Object's != treats a destroyed object like null; here both operands are
            // null, so null != null gives false.
            bool flag = (Object)value != (Object)value2;
            // The type arguments follow the operator's shape, two Object operands then a bool
            // result, so this is the closed invoker type that is kept. The MethodInfo passed in is
            // null. The two Invoke calls that follow go through the InvokerBase cast with a null
            // first argument, since a static operator has no instance, first with both operands
            // and then with none.
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Stub for the implicit Object-to-bool conversion, the one-operand member of the
        /// BoxCollider2D trio of Implicit, Equality and Inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_BoxCollider2D_op_Implicit()
        {
            // One null operand is enough because the conversion takes a single Object.
            Object value = default(Object);
            // The cast calls UnityEngine.Object's implicit bool operator, which is true only for a
            // live, non-null object; for this null value it yields false.
            bool flag = (bool)(Object)value;
            // Two type arguments here, not three: one Object parameter and the bool result,
            // matching the conversion's signature.
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Same body as the inequality stubs except for the operator; BoxCollider2D derives from
        /// UnityEngine.Object and so uses its ==.
        /// </summary>
        [Preserve]
        public static void UnityEngine_BoxCollider2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // == on two nulls: null == null gives true, the reverse of the false that the
            // inequality stubs produce.
            bool flag = (Object)value == (Object)value2;
            // The same closed type the inequality stubs build, so Equality and Inequality both
            // keep StaticFunctionInvoker<Object, Object, bool>, and only the operator on the line
            // above differs between them.
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// BoxCollider2D inequality; its body matches the EdgeCollider2D version exactly.
        /// </summary>
        [Preserve]
        public static void UnityEngine_BoxCollider2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Trace: value = null and value2 = null, so != returns false.
            bool flag = (Object)value != (Object)value2;
            // The operand order passed to Invoke matches the declaration order, value then value2,
            // the same order the operator line uses.
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// The PolygonCollider2D group starts here. As with BoxCollider2D, its three stubs cover
        /// the bool conversion, == and !=, all on the UnityEngine.Object base type.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PolygonCollider2D_op_Implicit()
        {
            Object value = default(Object);
            // Null converts to false; a destroyed object in value would also convert to false
            // under Unity's lifetime check.
            bool flag = (bool)(Object)value;
            // Object, bool pairs with the one-operand conversion; three type arguments here would
            // name the two-operand invoker instead.
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Equality stub: keeps the static == reference together with the invoker type it would be
        /// called through.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PolygonCollider2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Trace: value = null and value2 = null, so == returns true.
            bool flag = (Object)value == (Object)value2;
            // Built from default(MethodInfo), which is null, so no reflected method is supplied at
            // construction; how that is handled is decided inside StaticFunctionInvoker.
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// PolygonCollider2D inequality, the last stub of its group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PolygonCollider2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null != null is false, so flag ends false here.
            bool flag = (Object)value != (Object)value2;
            // The null first argument to Invoke stands for the missing instance of a static
            // operator; the two operands follow it.
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// CompositeCollider2D group: the same three-stub pattern, starting with the bool
        /// conversion.
        /// </summary>
        [Preserve]
        public static void UnityEngine_CompositeCollider2D_op_Implicit()
        {
            Object value = default(Object);
            // Implicit bool on a null Object gives false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// CompositeCollider2D equality; the body is identical to every other equality stub in this
        /// class.
        /// </summary>
        [Preserve]
        public static void UnityEngine_CompositeCollider2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Both sides are null, so == is true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// CompositeCollider2D inequality, closing its group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_CompositeCollider2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // With two nulls, != returns false.
            bool flag = (Object)value != (Object)value2;
            // This builds the same Object, Object, bool invoker as the == stub above; the operator
            // reference on the previous line is what differs.
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Joint2D group, the first of the joint types. Every joint stub below, through
        /// WheelJoint2D, keeps the same Object-based operators with unchanged bodies.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Joint2D_op_Implicit()
        {
            Object value = default(Object);
            // Null in, false out: the conversion reports no live object.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Joint2D equality stub.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Joint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null == null gives true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Joint2D inequality stub.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Joint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null != null gives false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// AnchoredJoint2D group. To cover another type, copy a trio and change only the method
        /// names, because the bodies depend on nothing type-specific.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AnchoredJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // The bool conversion of null yields false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// AnchoredJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AnchoredJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Two default operands compare equal, so flag is true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// AnchoredJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AnchoredJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Two default operands are not unequal, so flag is false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// SpringJoint2D group, bool conversion first.
        /// </summary>
        [Preserve]
        public static void UnityEngine_SpringJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // false for the null operand.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// SpringJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_SpringJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // true, since both sides are null.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// SpringJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_SpringJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // false, since both sides are null.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// DistanceJoint2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_DistanceJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // The conversion gives false for null.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// DistanceJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_DistanceJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null == null is true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// DistanceJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_DistanceJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null != null is false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// FrictionJoint2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_FrictionJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // Null converts to false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// FrictionJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_FrictionJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Evaluates to true for the two nulls.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// FrictionJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_FrictionJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Evaluates to false for the two nulls.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// HingeJoint2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_HingeJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // false for null, as in every conversion stub.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// HingeJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_HingeJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // true with both operands null.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// HingeJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_HingeJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // false with both operands null.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// RelativeJoint2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RelativeJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // Null converts to false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// RelativeJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RelativeJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null == null gives true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// RelativeJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RelativeJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null != null gives false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// SliderJoint2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_SliderJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // The conversion on null yields false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// SliderJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_SliderJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // true for two nulls.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// SliderJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_SliderJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // false for two nulls.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// TargetJoint2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_TargetJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // Null gives false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// TargetJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_TargetJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Both operands null, so == is true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// TargetJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_TargetJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Both operands null, so != is false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// FixedJoint2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_FixedJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // false for the null operand.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// FixedJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_FixedJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null == null is true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// FixedJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_FixedJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null != null is false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// WheelJoint2D group, the last of the joint types.
        /// </summary>
        [Preserve]
        public static void UnityEngine_WheelJoint2D_op_Implicit()
        {
            Object value = default(Object);
            // Null converts to false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// WheelJoint2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_WheelJoint2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // true, as both sides are null.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// WheelJoint2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_WheelJoint2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // false, as both sides are null.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Effector2D group, the first of the effector types. The bodies stay identical, still
        /// working on UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Effector2D_op_Implicit()
        {
            Object value = default(Object);
            // The conversion of null yields false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Effector2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Effector2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null == null gives true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// Effector2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Effector2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null != null gives false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// AreaEffector2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AreaEffector2D_op_Implicit()
        {
            Object value = default(Object);
            // false for null.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// AreaEffector2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AreaEffector2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // true for two nulls.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// AreaEffector2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AreaEffector2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // false for two nulls.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// BuoyancyEffector2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_BuoyancyEffector2D_op_Implicit()
        {
            Object value = default(Object);
            // Null converts to false.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// BuoyancyEffector2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_BuoyancyEffector2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Both null, so == is true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// BuoyancyEffector2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_BuoyancyEffector2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Both null, so != is false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// PointEffector2D group.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PointEffector2D_op_Implicit()
        {
            Object value = default(Object);
            // The conversion gives false for null.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// PointEffector2D equality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PointEffector2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null == null is true.
            bool flag = (Object)value == (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// PointEffector2D inequality.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PointEffector2D_op_Inequality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // null != null is false.
            bool flag = (Object)value != (Object)value2;
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// PlatformEffector2D group. It has the bool conversion and equality stubs in this class.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PlatformEffector2D_op_Implicit()
        {
            Object value = default(Object);
            // Null converts to false, matching every other conversion stub.
            bool flag = (bool)(Object)value;
            StaticFunctionInvoker<Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }

        /// <summary>
        /// PlatformEffector2D equality, the last stub in this class.
        /// </summary>
        [Preserve]
        public static void UnityEngine_PlatformEffector2D_op_Equality()
        {
            Object value = default(Object);
            Object value2 = default(Object);
            // Trace: value = null and value2 = null, so == returns true.
            bool flag = (Object)value == (Object)value2;
            // As in every equality and inequality stub, this keeps StaticFunctionInvoker<Object,
            // Object, bool>, then calls Invoke with a null target, first with both operands and
            // then with none.
            StaticFunctionInvoker<Object, Object, bool> staticFunctionInvoker = new StaticFunctionInvoker<Object, Object, bool>(default(MethodInfo));
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null, (Object)value, (Object)value2);
            ((InvokerBase)staticFunctionInvoker).Invoke((object)null);
        }
    }
}
