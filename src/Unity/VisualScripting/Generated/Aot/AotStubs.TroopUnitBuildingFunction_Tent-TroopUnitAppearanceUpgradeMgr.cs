/*
 * Keeps the UnityEngine.Object equality, inequality and bool-conversion operators referenced from
 * compiled code, together with the StaticFunctionInvoker generic instantiations that match their
 * signatures. Each method is a [Preserve] stub with the same shape: it declares UnityEngine.Object
 * locals set to default, applies one operator to them, discards the result, builds an invoker over
 * that operator's signature and calls two Invoke overloads. The methods share no fields and need
 * no call order. The type named in a method's name never appears in its body; every stub works on
 * UnityEngine.Object, so the operators it references are the ones UnityEngine.Object declares.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Reflection;
    using global::UnityEngine.Scripting;

    public partial class AotStubs
    {
        /// <summary>
        /// [Preserve] from UnityEngine.Scripting tells Unity's managed code stripping to keep this
        /// method in a build even if nothing calls it, so the operator and invoker references
        /// inside it survive too. Without the attribute the stripper may drop the whole stub.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_Tent_op_Equality()
        {
            // `default` for a reference type such as UnityEngine.Object is null, so a and b point
            // to no object. Only their static type matters here, because it decides which operator
            // overload the compiler binds.
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // A bare comparison is not a legal C# statement, so the result goes to the discard
            // `_`. With both operands null, UnityEngine.Object's == returns true, but the value is
            // not used.
            _ = a == b;
            // The type arguments mirror the operator's signature: two UnityEngine.Object
            // parameters and a bool result. The constructor gets default, which is null here,
            // instead of a reflected method.
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // The first argument is the target, null because the member being invoked is static. a
            // and b follow as the typed arguments, so the overload that takes two
            // UnityEngine.Object values is referenced.
            invoker__b.Invoke(default, a, b);
            // Passing only the target selects a different Invoke overload from the one on the line
            // above. Calling both keeps each call shape of this instantiation referenced.
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The layout matches the equality stub, with != in place of ==. Both operators have the
        /// same signature, so the invoker instantiation is also the same.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_Tent_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // For two null operands, UnityEngine.Object's != returns false, the opposite of the
            // equality case. This result is discarded too.
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// This stub covers the bool conversion, which takes one operand. It therefore declares one
        /// local and an invoker with two type arguments instead of three.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentBase_op_Implicit()
        {
            UnityEngine.Object a = default;
            // The cast calls UnityEngine.Object's implicit bool operator, the same check `if
            // (obj)` makes on a Unity object. It returns false for a null reference such as a, and
            // also for an object that has been destroyed.
            _ = (bool)a;
            // <UnityEngine.Object, bool> matches one parameter and a bool result. Every
            // op_Implicit stub below uses this same instantiation.
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // The target is null, followed by the single operand a. Unlike the binary stubs, this
            // reaches the one-argument typed overload.
            invoker__b.Invoke(default, a);
            // Target-only call, the same as in the binary stubs. This instantiation has fewer type
            // arguments, so it is a distinct generic form from theirs.
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The body matches the Tent equality stub line for line; only the method name differs.
        /// Renaming the method changes nothing that gets referenced.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentBase_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            // The same <UnityEngine.Object, UnityEngine.Object, bool> instantiation as the stubs
            // above. Repeating it in several methods adds no new generic form.
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentBase_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Two nulls compare unequal as false here as well. The outcome does not depend on
            // which type the method name mentions.
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// From here on, each named type gets the same three stubs: implicit bool, equality and
        /// inequality, in that order. Each body is identical to the matching TentBase stub.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentInspector_op_Implicit()
        {
            UnityEngine.Object a = default;
            // This cast resolves to UnityEngine.Object's conversion because a is declared as
            // UnityEngine.Object. A local declared as a derived type would still bind to this
            // inherited operator unless that type declared its own.
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality for the Inspector-named entry. Its body is the same null == null comparison,
        /// which yields true.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentInspector_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub; the body matches the one at the top of the file.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentInspector_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The implicit stub for the Compound-named entry. The cast of null still gives false.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentCompound_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Another equality stub whose invoker reuses the shared binary instantiation.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentCompound_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The inequality body is unchanged. Only the method name records which type the entry
        /// belongs to.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentCompound_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }

    /// <summary>
    /// The GateController triple starts here. The attribute sits at a shallower indent than the
    /// others, which has no effect on compilation.
    /// </summary>
    [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingHospital_GateController_op_Implicit()
        {
            UnityEngine.Object a = default;
            // Same bool conversion on a null reference, giving false.
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality for GateController, built the same way as every other binary stub.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingHospital_GateController_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality for GateController, with a discarded false result.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingHospital_GateController_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The InteractionAnimation triple begins with the conversion stub, in the same order as
        /// the earlier groups.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingHospital_InteractionAnimation_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// In every equality stub, both operands are null and the compiler binds to
        /// UnityEngine.Object's ==.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingHospital_InteractionAnimation_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub; Invoke again receives a null target and two null operands.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingHospital_InteractionAnimation_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The triple for the TroopUnitBuildingTent name opens with the bool conversion.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingTent_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality for that name; the body is the same as all the others.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingTent_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality for that name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingTent_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The implicit stub for a name that joins two segments with an underscore. The body does
        /// not read the name, so the segments do not matter.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityExitTent_TentLimitless_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for the same name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityExitTent_TentLimitless_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for the same name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityExitTent_TentLimitless_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The lowercase "limitless" spelling in this name is kept exactly as written, because the
        /// name is the only thing that tells these stubs apart.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentCompound_limitless_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub; it has the same discarded true result for two nulls.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentCompound_limitless_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for the same entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_TentCompound_limitless_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// A separate name using the "Limitless" spelling. Its body is the same UnityEngine.Object
        /// conversion stub.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_Tent_Limitless_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_Tent_Limitless_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for this name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingFunction_Tent_Limitless_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the next Limitless-named entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingTent_Limitless_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingTent_Limitless_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingTent_Limitless_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// This triple uses a name with two joined segments. The conversion body is the same as
        /// before.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_SelectTargetIndicator_AbilityThrowingAxe_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for the same name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_SelectTargetIndicator_AbilityThrowingAxe_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for the same name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_SelectTargetIndicator_AbilityThrowingAxe_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the next entry. Invoke takes the target first, then the operand.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityThrowingAxe_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityThrowingAxe_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityThrowingAxe_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// WorkerThread appears only in the name. The body runs no threading code; it is the same
        /// null-conversion stub as the others.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityThrowingAxe_WorkerThread_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for the same entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityThrowingAxe_WorkerThread_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for the same entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityThrowingAxe_WorkerThread_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the next named entry; (bool) of null is false.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityToughness_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub; null == null is true.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityToughness_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub; null != null is false.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityToughness_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the next entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityTrap_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityTrap_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_AbilityTrap_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the next entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityUnitAttribute_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityUnitAttribute_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopAbilityUnitAttribute_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the next entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitAppearanceUpgrade_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Equality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitAppearanceUpgrade_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// Inequality stub for that entry.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitAppearanceUpgrade_op_Inequality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            _ = a != b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the last entry in the file; it is built the same way as all the
        /// earlier ones.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitAppearanceUpgradeMgr_op_Implicit()
        {
            UnityEngine.Object a = default;
            _ = (bool)a;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a);
            invoker__b.Invoke(default);
        }
        /// <summary>
        /// The final equality stub. Like the others, it is preserved on its own and relies on no
        /// other method in the class.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitAppearanceUpgradeMgr_op_Equality()
        {
            UnityEngine.Object a = default;
            UnityEngine.Object b = default;
            // Both operands are null, so == returns true here, as in every equality stub above.
            _ = a == b;
            var invoker__b = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker__b.Invoke(default, a, b);
            // The target-only Invoke call completes the pattern. After it, the method returns
            // without touching any state.
            invoker__b.Invoke(default);
        }
    }
}
