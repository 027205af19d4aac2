/*
 * Holds static methods that each apply one UnityEngine.Object operator: the implicit conversion to
 * bool, == or !=. Each method applies the operator to null locals, builds a StaticFunctionInvoker
 * whose generic arguments match that operator's parameter and return types, and calls two of its
 * Invoke overloads. The methods share no state and need no call order. Each is marked Preserve so
 * that Unity's managed code stripping keeps it, and with it the operators and closed generic types
 * it names. The method names mention many component types, but every body declares its operands as
 * UnityEngine.Object, so the operators bound are always the base-class ones.
 */
using System.Reflection;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Applies the base-class equality operator to two values; because both locals are declared
        /// as UnityEngine.Object, the compiler binds == to that type's overload rather than to
        /// reference equality on object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_TestMapDataVisualize_op_Equality()
        {
            // Both operands start as null, so the method needs no scene object or asset to exist.
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // With both sides null, Unity's == returns true, so result is true.
            var result = (arg0 == arg1);
            // The generic arguments mirror the operator's shape: two UnityEngine.Object
            // parameters, then the bool return. Reordering them would describe a different
            // signature. The null is cast to MethodInfo so that the constructor overload taking a
            // MethodInfo is the one chosen.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // The first argument is the target, which is null because the described operator is
            // static; the other two supply the operands in the order the comparison used them.
            invoker.Invoke(null, arg0, arg1);
            // Passing only the target selects a different Invoke overload from the typed call
            // above, so the method references two Invoke overloads of this closed type.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality counterpart of the method above, built the same way around the same
        /// three-argument invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_TestMapDataVisualize_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Unity's != is the negation of its ==, so null against null gives false here.
            var result = (arg0 != arg1);
            // Uses the same closed generic invoker type as the equality stub, because both
            // operators take two UnityEngine.Object values and return bool.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Covers the implicit conversion from UnityEngine.Object to bool, the operator used when
        /// an object is written directly as a condition.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapNodeEventMarker_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The explicit cast runs that implicit operator. For a null reference it yields false,
            // and Unity also yields false for an object that has been destroyed.
            var result = (bool)arg0;
            // One parameter and a bool return, so this invoker takes two generic arguments instead
            // of three.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            // The target is null for the static operator, followed by the single operand.
            invoker.Invoke(null, arg0);
            // This target-only call binds to the other Invoke overload of the two-argument invoker
            // type.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Follows the same equality pattern as the first method; despite the type in the name, the
        /// operands are plain UnityEngine.Object, so the same base-class operator is referenced.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapNodeEventMarker_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Two null references compare equal, so result is true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the locals are again UnityEngine.Object, so the bound operator is the
        /// base-class !=.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapNodeEventMarker_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // null != null evaluates to false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Bool conversion stub whose body matches the other implicit stubs; only the method name
        /// differs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapNodeSaveDataLoader_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Worked case: arg0 is null, so the cast produces false.
            var result = (bool)arg0;
            // Invoker shape: one UnityEngine.Object in, bool out.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; every == and != method in this class builds this same three-argument
        /// closed invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapNodeSaveDataLoader_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Null compared with null gives true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub with the same two-operand invoker shape as the equality stub before it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapNodeSaveDataLoader_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Yields false for the two null locals.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Implicit bool stub; the invoker's generic arguments follow the operator's
        /// parameter-then-return order: UnityEngine.Object, then bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_UvScroller_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // A null operand makes the conversion false without touching any live object.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; after the leading null target, the arguments passed to Invoke match the
        /// generic parameters one for one.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_UvScroller_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // True for the two null operands.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; it evaluates to false because its two null operands are equal under
        /// Unity's comparison.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_UvScroller_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Bool conversion stub, reached through an explicit cast of a null UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FlatKitFog_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The cast returns false, the same answer the operator gives for a destroyed object.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the comparison and the invoker both describe an == taking two
        /// UnityEngine.Object values and returning bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FlatKitFog_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Evaluates to true with both sides null.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub following the equality one, so both comparison operators of the base
        /// class appear under this name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FlatKitFog_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // False here, since the null operands are equal.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Implicit conversion stub; the operator has only one operand, so only arg0 is declared.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FogSettings_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // A null reference converts to false.
            var result = (bool)arg0;
            // Two generic arguments: the parameter type, then the bool result.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub sharing its closed invoker type with every other == and != stub in the
        /// class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FogSettings_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Both operands are null, so the comparison is true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; its result is the opposite of the equality stub just above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FogSettings_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Two nulls give false under !=.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Bool conversion stub; the typed Invoke call passes the target first, then the one
        /// operand.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FlatKitOutline_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Gives false for the null reference.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the target passed to both Invoke calls is null because the operator is
        /// static.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FlatKitOutline_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Two null references, so result is true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; like every stub here, it reads no fields and depends on no earlier
        /// call.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_FlatKitOutline_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Gives false with both operands null.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Implicit bool stub under another name, with the same body as every other conversion stub
        /// in the class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_OutlineSettings_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Produces false, as arg0 is null.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub whose bound operator is UnityEngine.Object ==, whatever type the name
        /// mentions.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_OutlineSettings_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Here null == null holds, giving true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; each of the two Invoke overloads is referenced once.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_OutlineSettings_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Equal null operands make != false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; without Preserve, a method like this that nothing else calls could be
        /// removed by managed code stripping.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_Buoyancy_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The null operand converts to false.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub built around the two-operand, bool-returning invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_Buoyancy_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // True, because both locals hold null.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the typed Invoke receives the same null values that the direct
        /// comparison used.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void FlatKit_Buoyancy_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // The direct comparison gives false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub: an explicit cast in the body, followed by a one-parameter invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_LinearMotion_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Returns false because arg0 is null.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the operand order in the typed call matches arg0 then arg1 of the
        /// comparison.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_LinearMotion_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Evaluates to true for the null pair.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, using the same two-operand invoker type as the stub before it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_LinearMotion_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Evaluates to false for the null pair.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Bool conversion stub; the single generic parameter for the operand is
        /// UnityEngine.Object, not the named type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_NoiseMotion_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Casting null this way gives false.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the MethodInfo argument is again a typed null, which fixes which
        /// constructor overload is used.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_NoiseMotion_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // True when both sides are null.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub paired with the equality stub above it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_NoiseMotion_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // False when both sides are null.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub under another name, with the same body as the others.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_OrbitMotion_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Yields false for the null local.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; two null UnityEngine.Object locals feed both the operator and the typed
        /// Invoke.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_OrbitMotion_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Comparison yields true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub with a matching invoker and Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Dustyroom_OrbitMotion_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Comparison yields false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the UI type in the name does not appear in the body, which works on
        /// UnityEngine.Object alone.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Button_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // A null operand gives false.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the UI name, binding the base-class ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Button_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // True when both operands are null.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, binding the base-class !=.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Button_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // False for the null pair under !=.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the explicit cast and the invoker describe the same one-operand
        /// operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Dropdown_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The conversion of null is false.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub with the three-argument invoker: two operands and a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Dropdown_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Equal nulls make this true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub mirroring the equality stub above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Dropdown_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Equal nulls make this false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Implicit bool stub; it needs no instance, so it runs the same whether or not any such
        /// component exists.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Graphic_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Null in, false out.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; both operands are null, so no object is compared by identity.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Graphic_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Reports true for the two nulls.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the same name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Graphic_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Reports false for the two nulls.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub, structured like the other implicit stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_GraphicRaycaster_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The result is false because the operand is null.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the typed Invoke passes arg0 and arg1 after the null target.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_GraphicRaycaster_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Null on both sides gives true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for the same name, with the same invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_GraphicRaycaster_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Null on both sides gives false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Implicit bool stub; the invoker again takes one UnityEngine.Object and returns bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Image_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // With arg0 null, result is false.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub using base-class == on two null locals.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Image_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Result is true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub using base-class != on two null locals.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Image_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Result is false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; the target-only Invoke follows the typed call, as in every stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_InputField_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Converting the null reference gives false.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; the comparison comes first, then the invoker describing it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_InputField_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Both null, so equal: true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; the comparison comes first, then the invoker describing it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_InputField_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Both null, so not unequal: false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Implicit bool stub for the layout component name, still bound to the UnityEngine.Object
        /// operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_AspectRatioFitter_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // Gives false, since arg0 holds no object.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub; its invoker type is identical to that of the neighbouring inequality
        /// stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_AspectRatioFitter_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // With two nulls the result is true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; it differs from the equality stub only in the operator it evaluates.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_AspectRatioFitter_op_Inequality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // With two nulls the result is false.
            var result = (arg0 != arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Bool conversion stub; this body, like the others, never reaches a real instance.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_CanvasScaler_op_Implicit()
        {
            UnityEngine.Object arg0 = null;
            // The cast of a null reference evaluates to false.
            var result = (bool)arg0;
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the final name in the class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_CanvasScaler_op_Equality()
        {
            UnityEngine.Object arg0 = null;
            UnityEngine.Object arg1 = null;
            // Two null references compare equal, so result is true.
            var result = (arg0 == arg1);
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            invoker.Invoke(null, arg0, arg1);
            invoker.Invoke(null);
        }
    }
}
