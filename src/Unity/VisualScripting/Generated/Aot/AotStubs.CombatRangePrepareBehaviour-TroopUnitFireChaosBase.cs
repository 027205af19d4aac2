/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators, and the
 * StaticFunctionInvoker instantiations shaped like them, referenced in the build so that visual
 * scripting graphs working on the named scene types can reach them after ahead-of-time
 * compilation. Each scene type gets its own parameterless static stubs: two for
 * CombatRangePrepareBehaviour and three for every other type. Stubs for the same operator have
 * identical bodies. Each stub declares null UnityEngine.Object locals, applies one operator to
 * them, builds an invoker closed over that operator's signature and makes two Invoke calls on it.
 * No stub calls another, none reads or writes shared state, and no call order is needed among
 * them.
 */
using System.Dynamic;
using System;
using Unity.VisualScripting;
using UnityEngine.Events;
using UnityEngine;
#pragma warning disable CS0168
namespace Unity.VisualScripting.Generated.Aot
{
    /// <summary>
    /// Keeps this stub class through managed code stripping. Nothing in this file calls these
    /// methods. They exist so the build references UnityEngine.Object's ==, != and bool conversion,
    /// plus the StaticFunctionInvoker generic shapes over them. That makes the ahead-of-time
    /// compiler emit native code that visual scripting graphs can later reach through reflection.
    /// The CS0168 suppression around the namespace covers locals that are written only so an
    /// operator call appears in source.
    /// </summary>
    [UnityEngine.Scripting.Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Each stub carries its own Preserve attribute so the method, and every call inside it, is
        /// kept through stripping in its own right rather than only through the class attribute.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatRangePrepareBehaviour_op_Equality()
        {
            // The operands are typed as UnityEngine.Object, not as the scene type in the method
            // name. The operator bound and kept here is UnityEngine.Object's, and the name prefix
            // is the only part of a stub that differs between scene types.
            UnityEngine.Object ___o0 = null;
            // ___o1 has the same static type as ___o0, so overload resolution finds only
            // UnityEngine.Object's == as a candidate. If either side were typed object instead, C#
            // would fall back to plain reference comparison, and the Unity operator would not be
            // referenced at all.
            UnityEngine.Object ___o1 = null;
            // Writing the operator in source, rather than reaching it by reflection, is what makes
            // the compiler emit a direct call to UnityEngine.Object's == overload. That overload
            // treats a destroyed object as equal to null, so a graph comparing a destroyed unit
            // with null gets true where a plain reference comparison would not. With both operands
            // null, as here, the result is true, and it is not read afterwards.
            var boolValue = ___o0 == ___o1;
            {
                // Closing StaticFunctionInvoker over <Object, Object, bool> makes this exact
                // generic instantiation exist in the build. On an ahead-of-time platform a generic
                // shape with a value-type argument such as bool has no code unless something like
                // this references it. The compiler only needs the type here, not the constructor
                // argument.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                // The call with a target and two operands covers the two-argument path of this
                // instantiation.
                ___invoker.Invoke(null, ___o0, ___o1);
                // This call passes only a target, a different argument count from the line above,
                // so it covers a second call path through the same instantiation. Both lines are
                // kept so neither path is left without compiled code.
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Inequality needs its own stub because != is a separate operator method on
        /// UnityEngine.Object, and keeping == does not keep it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void CombatRangePrepareBehaviour_op_Inequality()
        {
            // Both operands are set to null here and never assigned again. The stub's only effect
            // on the build is which operator and generic type its lines name, not any value passed
            // through them.
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // Like ==, this overload counts a destroyed object as null, so it is the check a graph
            // uses to ask whether a reference is still alive. With both operands null the result
            // is false.
            var boolValue = ___o0 != ___o1;
            {
                // This is the same closed type as in the equality stub, because != takes the same
                // two UnityEngine.Object operands and returns bool. Repeating it keeps this stub
                // complete on its own if the equality stub is removed.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Truth-test stub. A graph uses UnityEngine.Object's implicit conversion to bool as an
        /// "exists" check on a scene object, and this stub keeps that conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectBehaviour_op_Implicit()
        {
            // One local is enough because the bool conversion is unary, so there is no second
            // object for it to compare against.
            UnityEngine.Object ___o0 = null;
            // The explicit cast is what references the conversion operator itself rather than ==.
            // It yields false for null and for a destroyed object, and true otherwise. With the
            // null operand here it gives false.
            var boolValue = (System.Boolean)___o0;
            {
                // The conversion takes one operand, so this invoker is closed over <Object, bool>.
                // That is a different generic instantiation from the two-operand ones and needs
                // its own reference.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                // Only one operand follows the null target, matching the single input type of the
                // conversion this invoker is closed over.
                ___invoker.Invoke(null, ___o0);
                // As with the comparison stubs, the target-only call uses a different argument
                // count from the line above, so a second path through this one-operand
                // instantiation is compiled too.
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Equality stub for SelectBehaviour. Its body matches
        /// CombatRangePrepareBehaviour_op_Equality line for line, so the name is all that tells
        /// them apart. C# requires that name to be unique across every part of the partial class,
        /// or the build fails with a duplicate member error.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectBehaviour_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // A trace with real values: with ___o0 a live component and ___o1 null this gives
            // false. After that component's object is destroyed, the same line gives true even
            // though ___o0 still holds the managed reference.
            var boolValue = ___o0 == ___o1;
            {
                // System.Boolean and bool are the same type in C#, so this instantiation is
                // identical to one written with bool, and the spelling makes no difference to what
                // is kept.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Inequality stub for SelectBehaviour. Together with the two stubs above it gives this
        /// type the truth test, == and !=, whereas CombatRangePrepareBehaviour has only == and !=
        /// and no truth-test stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void SelectBehaviour_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // C# compiles != to a static method named op_Inequality, and the _op_Inequality suffix
            // of each stub name echoes that metadata name. The same holds for op_Equality and
            // op_Implicit.
            var boolValue = ___o0 != ___o1;
            {
                // The extra braces only limit where ___invoker is visible. Every stub is a
                // separate method, so removing the braces would cause no name clash and would not
                // change what is referenced.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// From here on, each scene type gets the same three stubs: truth test, equality and
        /// inequality. The bodies are identical, so a change to the pattern has to be repeated in
        /// every one of them to keep them consistent.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PlatformSpecificController_op_Implicit()
        {
            // ___o0 is never assigned after this line, so the cast below always sees null and
            // boolValue is false in this stub.
            UnityEngine.Object ___o0 = null;
            // Using ___o0 as an if condition would name the same op_Implicit member. The explicit
            // cast keeps the stub to one expression with no branch.
            var boolValue = (System.Boolean)___o0;
            {
                // This one-input instantiation is distinct from the two-input one used by the
                // comparison stubs, so truth-test stubs cannot borrow a comparison stub's invoker
                // type.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Equality stub for PlatformSpecificController. Nothing in the class calls a stub or
        /// depends on their order, so a new stub may be placed anywhere inside the class body.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PlatformSpecificController_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // Because both locals are typed UnityEngine.Object, this line does not depend on
            // PlatformSpecificController existing. If that type were renamed the stub would still
            // build, with only its method name out of date.
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Like every stub here, this one takes no parameters, returns nothing and reads or writes
        /// no fields, so it has no inputs a caller could vary.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PlatformSpecificController_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                // Changing the type arguments, for example making the last one int, would name an
                // instantiation that no longer matches !=, and this stub would stop referencing
                // the bool-returning one.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Every stub binds the same three UnityEngine.Object operators and the same two invoker
        /// shapes. Deleting one type's stubs still leaves those operators and instantiations kept
        /// as long as any other stub remains.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void customButtonSourceTag_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            // The invoker below is constructed with null, so this cast is the only line in the
            // stub that names the op_Implicit member itself. Without it the invoker type would
            // still be referenced by this stub, but the operator it mirrors would not be.
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Equality stub for customButtonSourceTag, whose lower-case first letter is carried into
        /// the stub name exactly as the type is spelled.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void customButtonSourceTag_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // var makes boolValue a bool because UnityEngine.Object's == returns bool. Every stub
            // reuses the names boolValue and ___invoker, which is allowed since each local exists
            // only inside its own method.
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void customButtonSourceTag_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // A trace: with ___o0 a live component and ___o1 the same reference this gives false,
            // and with ___o1 null it gives true. Once that component's object is destroyed,
            // comparing it with null gives false.
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// AutoAddSourceTag's stubs refer neither to one another nor to any other stub. One of the
        /// three, such as the truth test if graphs stop testing this type, can be removed on its
        /// own without breaking the other two.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void AutoAddSourceTag_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            // Applied to null, UnityEngine.Object's bool conversion returns false rather than
            // throwing, so the cast itself has no fault path for the null operand held here.
            var boolValue = (System.Boolean)___o0;
            {
                // The type arguments match the conversion's one UnityEngine.Object input followed
                // by its bool result, whereas the comparison stubs list two inputs before bool.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void AutoAddSourceTag_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // C# picks operators from the operands' static types. Even if AutoAddSourceTag
            // declared its own ==, this line would still name UnityEngine.Object's operator rather
            // than that one.
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void AutoAddSourceTag_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // Traced against the stub above: two references to one live object give true there and
            // false here, and a live object against null gives false there and true here. For any
            // pair, exactly one of the two is true.
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// LocalNavMeshBuilder's truth-test stub follows the same four steps as every other:
        /// declare a null operand, apply the conversion, build the invoker over its signature, then
        /// call Invoke with one operand and with none.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LocalNavMeshBuilder_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// Only the method name mentions LocalNavMeshBuilder, so adding or removing members on that
        /// type never requires a change to this stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LocalNavMeshBuilder_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void LocalNavMeshBuilder_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// LocalNavMeshMgr gets its own three stubs, separate from LocalNavMeshBuilder's just
        /// above. Each set stands alone and can be kept or removed without touching the other.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LocalNavMeshMgr_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                // Like every invoker in this class, this one ends in System.Boolean, so an
                // operator with any other result type is not covered by any instantiation named
                // here.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void LocalNavMeshMgr_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void LocalNavMeshMgr_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void MapGridInfoData_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            // For every value, this cast and ___o0 != null agree under UnityEngine.Object's rules:
            // a live object gives true for both, and null or a destroyed object gives false for
            // both. They are still separate members, so each keeps its own stub.
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void MapGridInfoData_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // A worked contrast: after the object behind ___o0 is destroyed, ___o0 == null gives
            // true through this operator. object.ReferenceEquals(___o0, null) still gives false,
            // since the managed reference itself is not null.
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void MapGridInfoData_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshLinkAutoRefresh_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            // The operator line and the invoker lines do not depend on each other, so swapping
            // their order inside the stub would not change which members the build keeps.
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshLinkAutoRefresh_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // Only the operators named in these stubs apply Unity's destroyed-object rule. C#'s
            // ??, ?. and is null test the raw reference, so a destroyed object passes them as
            // non-null, while this == treats it as null.
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshLinkAutoRefresh_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // Swapping ___o0 and ___o1 would change nothing. The comparison is symmetric, so a
            // live object against null gives true with the live object on either side.
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshLinkData_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                // Across the whole class only two instantiations appear, this one-input form and
                // the two-input comparison form, however many types are listed.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshLinkData_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // UnityEngine.Object's == compares identity, not field values. Two separate objects
            // with identical settings still compare unequal, and two references to the same object
            // compare equal while it is alive.
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshLinkData_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // Two distinct live components give true here even when they sit on the same
            // GameObject, since each component is its own UnityEngine.Object.
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// NavMeshSourceTag, like customButtonSourceTag and AutoAddSourceTag above, is a separate
        /// entry. The three share nothing but the operators and invoker types their stubs name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void NavMeshSourceTag_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshSourceTag_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void NavMeshSourceTag_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// PossessNavMeshLinkAssist's stubs start here. Since the type appears only in method
        /// names, the stubs would still compile if the type were gone, and they would keep only
        /// operators and instantiations that the other stubs keep as well.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void PossessNavMeshLinkAssist_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void PossessNavMeshLinkAssist_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void PossessNavMeshLinkAssist_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void FireModel_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            // If ___o0 held a live object, this cast would give true until that object is
            // destroyed and false afterwards, with no change to ___o0 itself. The result follows
            // the object's state, not the variable.
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void FireModel_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void FireModel_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void FireObstacle_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void FireObstacle_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void FireObstacle_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// GrassFireEffectController and TreeFireEffectController further down keep separate stub
        /// sets with matching bodies, because each set must be its own uniquely named group of
        /// members.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void GrassFireEffectController_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void GrassFireEffectController_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void GrassFireEffectController_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void KillAfterNSeconds_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            // A reference passed to Destroy still converts to true until the destruction actually
            // happens, which Unity defers until after the current update loop. DestroyImmediate
            // makes this cast give false at once.
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void KillAfterNSeconds_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void KillAfterNSeconds_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void OnFire_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void OnFire_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            // For the same live object on both sides this gives true, and for two different live
            // objects it gives false, whatever their derived types, since both operands are seen
            // here only as UnityEngine.Object.
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void OnFire_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void OnGrassFire_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void OnGrassFire_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void OnGrassFire_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void TreeFireEffectController_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                // TreeFireEffectController's invoker is the same one-input instantiation as
                // GrassFireEffectController's, so removing either set alone keeps that
                // instantiation referenced through the other.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void TreeFireEffectController_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void TreeFireEffectController_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        /// <summary>
        /// This is the last scene type in the class. A new type that graphs compare or truth-test
        /// would follow the same three-stub pattern with its own name prefix. The operators and
        /// invoker shapes it references would be the UnityEngine.Object ones already used above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void TroopUnitFireChaosBase_op_Implicit()
        {
            UnityEngine.Object ___o0 = null;
            var boolValue = (System.Boolean)___o0;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void TroopUnitFireChaosBase_op_Equality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 == ___o1;
            {
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }

        [UnityEngine.Scripting.Preserve]
        public static void TroopUnitFireChaosBase_op_Inequality()
        {
            UnityEngine.Object ___o0 = null;
            UnityEngine.Object ___o1 = null;
            var boolValue = ___o0 != ___o1;
            {
                // This is the class's last reference to the two-input instantiation. The CS0168
                // suppression opened before the namespace is restored right after the namespace
                // closes, so it reaches no code past this class.
                var ___invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
                ___invoker.Invoke(null, ___o0, ___o1);
                ___invoker.Invoke(null);
            }

        }
    }
}
#pragma warning restore CS0168
