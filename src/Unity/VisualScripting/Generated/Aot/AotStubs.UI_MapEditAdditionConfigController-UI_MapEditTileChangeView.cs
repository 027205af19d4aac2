/*
 * Holds static methods that each use one UnityEngine.Object operator (the implicit conversion to
 * bool, == or !=) and build a StaticFunctionInvoker of the matching generic shape, so that code
 * for these operators and invoker instantiations is kept for ahead-of-time builds. Every method
 * and the class carry [Preserve], which stops Unity's managed code stripping from removing them.
 * The methods share no state and need no call order; each one works only on its own locals, which
 * are null. The method names pair a type name with an operator, but every body uses
 * UnityEngine.Object, so the operator kept is UnityEngine.Object's in all cases.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{

    [Preserve]
    public partial class AotStubs {

        /// <summary>
        /// [Preserve] keeps this method through managed code stripping. Without it the method could
        /// be removed, and with it the references below to the != operator and to the invoker's
        /// generic shape.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAdditionConfigController_op_Inequality()
        {
            // default for a reference type is null, so both operands are null. The comparison
            // still names UnityEngine.Object's overloaded != operator, and that reference is what
            // the method needs.
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Traced with these values: both sides are null, UnityEngine.Object's != treats them
            // as equal, so temp0 is false. temp0 is never read; the line is here only for the
            // operator reference.
            bool temp0 = (arg0 != arg1);
            // The type arguments follow the operator's signature: two UnityEngine.Object inputs
            // and a bool result. That gives the three-argument instantiation of
            // StaticFunctionInvoker, and it is constructed with default, which is null here.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // References the Invoke overload that takes a target plus two arguments. The target is
            // null, and the two null operands are passed through unchanged.
            invoker0.Invoke(null, arg0, arg1);
            // A second Invoke overload, taking only the target, is referenced as well, so both
            // call forms of this invoker instantiation appear in the method.
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Covers the one-operand operator: UnityEngine.Object's implicit conversion to bool, which
        /// code uses when it writes an object where a bool is expected.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAddtitionConfigItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // Casting a null UnityEngine.Object to bool gives false, so temp0 is false here.
            // Unity's conversion is also false for an object that has been destroyed, which is why
            // it is a separate operator and not a plain null check.
            bool temp0 = (bool)(arg0);
            // Only two type arguments this time, one UnityEngine.Object input and the bool result.
            // This matches the conversion's signature, not that of the binary operators.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // Target null and one argument, matching the single-input shape built on the line
            // above.
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Equality stub, the binary counterpart of the conversion above. It builds the same
        /// three-argument invoker shape as the != stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAddtitionConfigItem_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // With both operands null, == returns true, so temp0 is true. UnityEngine.Object's ==
            // also counts a destroyed object as equal to null.
            bool temp0 = (arg0 == arg1);
            // Each method builds its own invoker instance. If the invoker's type arguments change,
            // the change has to be made in every method that uses that shape.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// == and != are separate operator methods in C#. Keeping one does not keep the other, so
        /// each gets its own stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditAddtitionConfigItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Same null operands as the equality stub above, so this gives the opposite result:
            // false.
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// From here each type name gets three methods in the order implicit, ==, !=. The first
        /// name in the class appears only with !=, and the last name appears only with the implicit
        /// conversion.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigController_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // The (bool)(arg0) cast syntax applies the implicit operator. It gives the same false
            // result as using the null object directly in a condition.
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The locals are typed UnityEngine.Object, not the type in the method name. If a type
        /// declared its own == and the locals were retyped to it, C# would pick that overload
        /// instead and a different operator would be referenced.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigController_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // null == null through UnityEngine.Object gives true, the same result as in every
            // other equality stub, because all of them compare the same two null values.
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The body matches the other != stubs line for line; only the method name differs.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigController_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The conversion stubs all share one shape: a single null operand and a two-type-argument
        /// invoker. Together with the binary shape, these are the only two invoker instantiations
        /// in the class.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigItem_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // temp0 is true here as well. No stub reads its result, so the value has no effect
            // beyond the reference to the operator.
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Renaming one of these methods does not change what it references. Only the types and
        /// operators in the body decide what is kept.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigView_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            // A null operand converts to false, matching the earlier conversion stubs.
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigView_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBarrackConfigView_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Across all the groups the bodies are identical. Every group references the same
        /// UnityEngine.Object conversion, ==, != and the same two invoker shapes.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushController_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushController_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            // Three type arguments again, the binary form, taking two UnityEngine.Object values
            // and returning bool.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushController_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for the next name, using one null input and a two-type-argument invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushFilterItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushFilterItem_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushFilterItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Each group is independent of the others. Deleting one group leaves the remaining methods
        /// and their references unchanged.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushItem_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The conversion is again traced on null, so it yields false. Unity's operator would also
        /// yield false for a destroyed object.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushView_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushView_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditBrushView_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Every body passes null as the Invoke target, matching the static form that the invoker
        /// type's name describes.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditColorPicker_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditColorPicker_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            // Both operands are null, so == is true here.
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditColorPicker_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Start of this name's three stubs, following the same implicit, ==, != order as the other
        /// groups.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditConfigTabToggleByMode_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditConfigTabToggleByMode_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditConfigTabToggleByMode_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The local named arg0 is the only operand in the conversion stubs. The binary stubs add
        /// arg1 in the same position and order as the invoker's type arguments.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditDraggable_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditDraggable_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditDraggable_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The conversion stub for this name follows the same one-operand pattern as every other
        /// group.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditFileSaveLoad_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditFileSaveLoad_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditFileSaveLoad_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// This name's group likewise begins with the conversion before the two comparisons.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditIconPicker_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditIconPicker_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditIconPicker_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Same pattern: a null operand, a false result, and the two-argument invoker shape.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditMapResize_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditMapResize_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditMapResize_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The conversion stub here uses null input as in every group, so the traced result is
        /// again false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditSaveDataItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditSaveDataItem_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditSaveDataItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The implicit conversion is kept again; it is the same operator as in each earlier group.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditShowCanvasOnLoad_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditShowCanvasOnLoad_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditShowCanvasOnLoad_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// Three stubs follow for this name: conversion, equality and inequality, in the usual
        /// order.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditTileChangeController_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditTileChangeController_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditTileChangeController_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The conversion, == and != are referenced once more, each with the same null operands.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditTileChangeItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditTileChangeItem_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 == arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_MapEditTileChangeItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;
            bool temp0 = (arg0 != arg1);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0, arg1);
            invoker0.Invoke(null);
        }

        /// <summary>
        /// The final method in the class covers only the conversion for this name. The same
        /// UnityEngine.Object conversion and two-argument invoker are already referenced by every
        /// earlier group.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_MapEditTileChangeView_op_Implicit()
        {
            UnityEngine.Object arg0 = default;
            bool temp0 = (bool)(arg0);
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker0.Invoke(null, arg0);
            // As in every other method, the invoker is also called with the target alone, so the
            // target-only Invoke overload is referenced for this shape too.
            invoker0.Invoke(null);
        }
    }
}
