/*
 * Names UnityEngine.Object's equality, inequality and bool-conversion operators, and the
 * StaticFunctionInvoker instantiations that Unity Visual Scripting uses to call static members
 * like them. There is a set of stubs for each of nineteen game component types. Every method
 * follows one pattern: declare UnityEngine.Object locals set to null, apply the operator once and
 * discard the result, then build an invoker whose generic arguments match the operator's signature
 * and call Invoke in two forms. The locals are typed UnityEngine.Object, so each stub references
 * the operator declared on that base class, whatever type its name carries. The Preserve
 * attributes ask Unity's code stripping to keep these members and the types they name in
 * ahead-of-time builds. The methods share no state and need no call order.
 */
using System;
using Unity;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    [UnityEngine.Scripting.Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Marked Preserve, like the class, so stripping keeps this method and what its body names.
        /// The op_Equality suffix is the metadata name C# gives to the == operator, and reflection
        /// finds the operator under that name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionNoObstacleBetweenSelfAndTarget_op_Equality()
        {
            // Both locals start as null. Only their static type matters here, because it decides
            // which operator overload and which invoker type arguments get referenced.
            UnityEngine.Object a = null, b = null;

            // Calls UnityEngine.Object's overloaded == rather than plain reference equality. With
            // both sides null the expression evaluates to true, and the discard drops that value.
            _ = a == b;

            // The type arguments follow the operator's shape: two UnityEngine.Object parameters
            // and a bool result. That makes this closed StaticFunctionInvoker type the one a
            // reflective call to op_Equality needs. The constructor argument here is null.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // The leading argument is the target, left null because the operator is static. The
            // two operands follow in the order the operator declares them.
            invoker.Invoke(null, a, b);
            // A second Invoke call with a different argument list, so that this call form is
            // referenced for the same instantiation as well.
            invoker.Invoke(default);
        }

        /// <summary>
        /// Mirror of the equality stub for !=, whose metadata name is op_Inequality. Its invoker
        /// instantiation is identical to the equality one, so both operators rely on the same
        /// closed StaticFunctionInvoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionNoObstacleBetweenSelfAndTarget_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            // With both operands null, != evaluates to false. The value is discarded like the
            // others.
            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Covers the implicit conversion from UnityEngine.Object to bool, op_Implicit. From here
        /// to the end, each type gets three stubs in the order conversion, equality, inequality.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionSelfAlive_op_Implicit()
        {
            UnityEngine.Object a = null;

            // The cast syntax still runs the implicit bool operator declared on
            // UnityEngine.Object. A null reference converts to false.
            _ = (bool) a;

            // One parameter type instead of two, because op_Implicit takes a single operand:
            // UnityEngine.Object in, bool out.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            // Target null, then the one operand; there is no second operand to pass.
            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Equality stub for ConditionSelfAlive. Its body matches the earlier equality stub
        /// exactly, since the operator resolved is UnityEngine.Object's and only the method name
        /// with its type label differs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionSelfAlive_op_Equality()
        {
            // Written as UnityEngine.Object in full because both System and UnityEngine are
            // imported, and a bare Object would be ambiguous between System.Object and
            // UnityEngine.Object.
            UnityEngine.Object a = null, b = null;

            // A bare comparison is not a valid C# statement on its own. The discard assignment is
            // what lets the expression stand alone.
            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Inequality for ConditionSelfAlive. Unity's != on UnityEngine.Object gives the negation
        /// of its ==, so null against null yields false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionSelfAlive_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Bool conversion for ConditionTargetUnitAlive. UnityEngine.Object converts to true only
        /// when the reference is non-null and the object has not been destroyed, so a live
        /// component gives true and a destroyed one gives false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionTargetUnitAlive_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            // Keep the generic arguments in step with the operator. A conversion from
            // UnityEngine.Object to bool needs exactly this pair; a different pair would reference
            // a different instantiation.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Equality stub for ConditionTargetUnitAlive. Like every stub here, it names no member of
        /// that type itself, so renaming the type touches only this method's name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionTargetUnitAlive_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            // Unity's == also treats a destroyed object as equal to null. The overloaded operator
            // referenced here therefore differs from ReferenceEquals, which would report false in
            // that case.
            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionTargetUnitAlive_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for ConditionTargetUnitMatched. It declares a single local because
        /// op_Implicit has one operand.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionTargetUnitMatched_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            // The call with only default sits next to the full call in every stub, so each
            // instantiation has both Invoke forms referenced.
            invoker.Invoke(default);
        }

        /// <summary>
        /// Equality stub for ConditionTargetUnitMatched. The closed StaticFunctionInvoker type
        /// built here is the same one built by every equality and inequality stub in the class, so
        /// removing one type's stubs still leaves that instantiation named elsewhere.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionTargetUnitMatched_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionTargetUnitMatched_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            // Null against null with != gives false, the opposite of the equality stub just above.
            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for ConditionUnitGroupComparison. It is the last of the
        /// Condition-prefixed types; the next triads carry Phy labels, but their bodies are
        /// unchanged.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionUnitGroupComparison_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            // One-operand invoker instantiation again. Every conversion stub builds this same
            // closed type, just as every comparison stub shares the two-operand one.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionUnitGroupComparison_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Condition_ConditionUnitGroupComparison_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Public, static and parameterless, so the stub can be reached without an instance or
        /// arguments. It returns nothing, and its only effect is what it references.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_AutoDestroyPhy_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            // Each stub creates its own invoker local instead of sharing a field. Stubs therefore
            // hold no state between them, and any one can be removed without changing the rest.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_AutoDestroyPhy_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_AutoDestroyPhy_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for OnCollisionDrop, in the same one-local, one-operand form as the
        /// other conversion stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_OnCollisionDrop_op_Implicit()
        {
            UnityEngine.Object a = null;

            // Worked case: with a null, the conversion yields false. A live UnityEngine.Object in
            // its place would yield true.
            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_OnCollisionDrop_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_OnCollisionDrop_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Triad for OnCollisionReplacement. The stub order within each type is conversion, then
        /// equality, then inequality.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_OnCollisionReplacement_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_OnCollisionReplacement_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            // Both sides null, so == evaluates to true. Only the reference to the operator
            // matters, not this value.
            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_OnCollisionReplacement_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Triad for SimGravity, the last of the Phy-labelled types. The method bodies stay
        /// identical apart from their names.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_SimGravity_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_SimGravity_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            // The comparison binds to UnityEngine.Object's operator because both locals are
            // declared with that type. Typing them as object would bind to reference equality
            // instead and reference no operator.
            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Phy_SimGravity_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for PhysicalObjectFade, the first of the two HunkStone-labelled types.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_HunkStone_PhysicalObjectFade_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            // Generic argument order is parameter first, result last, so the bool comes after
            // UnityEngine.Object.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_HunkStone_PhysicalObjectFade_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_HunkStone_PhysicalObjectFade_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Triad for WeaponHunkStone. Its bodies repeat the pattern, and only the names change.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_HunkStone_WeaponHunkStone_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_HunkStone_WeaponHunkStone_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            // Equality on two null operands is true. Together with the inequality stub below, this
            // covers both comparison operators for the label.
            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_HunkStone_WeaponHunkStone_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Start of the Weapon-labelled triads, covering WeaponCatapult, WeaponThrowingAxe,
        /// WeaponTrebuchet and WeaponDropPickup in that order.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponCatapult_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponCatapult_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            // Two UnityEngine.Object parameters and a bool result, the same instantiation as every
            // other comparison stub.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponCatapult_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for WeaponThrowingAxe, with one local and one operand passed after the
        /// null target.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponThrowingAxe_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponThrowingAxe_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponThrowingAxe_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for WeaponTrebuchet. A destroyed instance would convert to false even
        /// though the reference itself is not null.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponTrebuchet_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponTrebuchet_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponTrebuchet_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Triad for WeaponDropPickup, the last Weapon-labelled type before the AnimationEvent
        /// group.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponDropPickup_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponDropPickup_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Weapon_WeaponDropPickup_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            // Inequality on two nulls gives false. The discard drops it, as in every stub.
            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Start of the AnimationEvent-labelled triads, covering ArcherAnimationEvent,
        /// CatapultAnimationEvent, CrossBowAnimationEvent and HorseAnimationEvent.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_ArcherAnimationEvent_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_ArcherAnimationEvent_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            // Same two-operand invoker type as every comparison stub above. It is built here under
            // this label's method name.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_ArcherAnimationEvent_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for CatapultAnimationEvent. Its body matches every other conversion
        /// stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_CatapultAnimationEvent_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_CatapultAnimationEvent_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_CatapultAnimationEvent_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Triad for CrossBowAnimationEvent, in the usual conversion, equality, inequality order.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_CrossBowAnimationEvent_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_CrossBowAnimationEvent_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_CrossBowAnimationEvent_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        /// <summary>
        /// Conversion stub for HorseAnimationEvent, the last type covered. A new type would be
        /// added as another triad in exactly this form.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_HorseAnimationEvent_op_Implicit()
        {
            UnityEngine.Object a = null;

            _ = (bool) a;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_HorseAnimationEvent_op_Equality()
        {
            UnityEngine.Object a = null, b = null;

            // Both sides null, so == evaluates to true for this final equality stub.
            _ = a == b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }

        [UnityEngine.Scripting.Preserve]
        public static void Mivador_AnimationEvent_HorseAnimationEvent_op_Inequality()
        {
            UnityEngine.Object a = null, b = null;

            // Null against null gives false for !=. This is the last operator the class
            // references.
            _ = a != b;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);

            // Like every comparison stub, this passes a null target followed by both operands,
            // then makes the default-only call below.
            invoker.Invoke(null, a, b);
            invoker.Invoke(default);
        }
    }
}
