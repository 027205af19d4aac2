/*
 * Keeps calls to the UnityEngine.Object equality, inequality and truth-test operators, and to the
 * StaticFunctionInvoker types that call them, inside compiled code, in methods named after
 * Mivador.Unit types. Each method has one of three bodies: op_Implicit methods convert one
 * UnityEngine.Object to bool, while op_Equality and op_Inequality methods compare two objects with
 * == or !=. Each method then builds a StaticFunctionInvoker with matching generic arguments and
 * calls Invoke on it twice. The methods share no state, take no input and need no call order, and
 * every local starts as default, which for UnityEngine.Object is null. The Preserve attribute on
 * the class and on each method marks them to be kept when Unity strips unused code.
 */
using Mivador.Unit;
using Unity.VisualScripting;
using UnityEngine;

namespace Unity.VisualScripting.Generated.Aot
{
    [UnityEngine.Scripting.Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Method names join the type path with underscores and end in op_Equality, op_Inequality
        /// or op_Implicit, the metadata names C# gives to ==, != and an implicit conversion. The
        /// bodies never use the named type itself, only UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitHeal_op_Equality()
        {
            // default of a reference type is null, so no instance is created here. The stub needs
            // only the operand types for compilation, not live objects.
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            // Both operands are declared as UnityEngine.Object, so C# binds == to
            // UnityEngine.Object's own operator at compile time. The result goes to the discard _,
            // yet the operator call stays in the method body. With two nulls it evaluates to true.
            var _ = obj0 == obj1;
            // Creating the invoker with the closed type arguments <Object, Object, bool> puts that
            // exact generic instantiation into compiled code. An ahead-of-time build needs this
            // because it cannot generate new instantiations at run time. The two parameter types
            // come first and the return type, bool, comes last.
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // This call passes null as the target and then both typed operands, so the typed
            // Invoke path of this instantiation is referenced.
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            // The second call passes the target alone, so it calls Invoke without typed operands.
            // As a result, both call shapes on this invoker stay in the body.
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// The inequality stub repeats the equality body with != in place of ==. Both name the same
        /// &lt;Object, Object, bool&gt; invoker type, so that instantiation stays referenced as
        /// long as any comparison stub in this class remains.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitHeal_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            // != on two nulls gives false, which is the negation of the == result traced in the
            // equality stub above.
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// HeroTraitLeader opens the first group of three: truth test, equality, inequality. The
        /// truth test needs only one operand, because a conversion to bool takes a single object.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeader_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            // The explicit (bool) cast binds to UnityEngine.Object's implicit bool conversion,
            // which reports whether the object exists. For the null default it gives false.
            var _ = (bool)obj0;
            // With one operand the type arguments shrink to <Object, bool>, the parameter type
            // then the return type. This is a different closed type from the comparison invoker,
            // so the truth-test stubs are what keep it referenced.
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The typed call passes null as the target and the single operand, which matches the
            // one-parameter instantiation.
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// This equality body is the same as HeroTraitHeal's, and only the method name tells the
        /// groups apart. Any stub can therefore be checked line for line against another stub with
        /// the same suffix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeader_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            // Unity's == treats a destroyed object as equal to null. So besides two nulls giving
            // true, a destroyed object compared with null also gives true, while a live object
            // compared with null gives false.
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Closes the HeroTraitLeader group. Its inequality body matches every other op_Inequality
        /// stub line for line.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeader_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            // A live object against null yields true here, and the same live object on both sides
            // yields false.
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitLeaderButLoseHPAtk group. The bodies share no helper, so any change
        /// to how a shape is stubbed, such as the invoker's type arguments, must be repeated in
        /// every method of that shape.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeaderButLoseHPAtk_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            // A live object converts to true and a destroyed one to false. This is the same rule
            // that applies when a UnityEngine.Object is used directly as an if condition, since
            // that also goes through this conversion.
            var _ = (bool)obj0;
            // The first type argument matches the declared type of obj0. If one of them changes
            // without the other, the instantiation kept here no longer matches the conversion
            // referenced on the line above.
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// The two default locals are separate variables even though both hold null, which gives
        /// the operator its left and right operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeaderButLoseHPAtk_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitLeaderButLoseHPAtk. It names the same &lt;Object, Object,
        /// bool&gt; invoker as the equality stub before it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeaderButLoseHPAtk_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitLeaderPoorHealth group. Its three stubs come in the order truth
        /// test, equality, inequality, like every other three-stub group in this class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeaderPoorHealth_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            // The cast result is discarded just like the comparison results, so nothing in these
            // methods branches on an operator's outcome.
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Every stub returns void and has no parameters, so a caller gets nothing back from any of
        /// them.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeaderPoorHealth_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            // The invoker is built fresh inside each method and held only in a local, since the
            // class has no fields to cache it in.
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Closes the HeroTraitLeaderPoorHealth group with the != stub, which has the same two null
        /// operands as its equality partner.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitLeaderPoorHealth_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitMoveFaster group. The local name StaticFunctionInvokerReturnBool
        /// repeats in every method without clashing, because each local is scoped to its own
        /// method.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitMoveFaster_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            // Casting the null default is allowed: the conversion handles null and returns false
            // rather than throwing.
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for HeroTraitMoveFaster. It creates no objects apart from the invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitMoveFaster_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitMoveFaster, with the same two-operand invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitMoveFaster_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitNotAffectedByFatigue group with its truth-test stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitNotAffectedByFatigue_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitNotAffectedByFatigue_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            // Both locals have the static type UnityEngine.Object, so overload resolution can only
            // choose UnityEngine.Object's == here. An operator declared on a derived type would
            // not be picked for these operands.
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitNotAffectedByFatigue. It follows the same reasoning as the
        /// equality stub above, with != in place of ==.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitNotAffectedByFatigue_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitReckless group. It has the same three shapes as the groups before
        /// it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitReckless_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            // The target-only Invoke always comes after the typed one. Since both calls are only
            // referenced for compilation, swapping their order changes nothing in what is kept.
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for HeroTraitReckless.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitReckless_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitReckless.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitReckless_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitSiegeMachineMaster group. Its truth test is the one-operand shape
        /// with the &lt;Object, bool&gt; invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitSiegeMachineMaster_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for HeroTraitSiegeMachineMaster. It uses the same two-operand body as
        /// every op_Equality method.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitSiegeMachineMaster_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitSiegeMachineMaster.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitSiegeMachineMaster_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitSolo group with its truth-test stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitSolo_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for HeroTraitSolo. Comparing the same live object with itself would give
        /// true, and two different live objects would give false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitSolo_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitSolo.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitSolo_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitUnitHPIncrease group.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitUnitHPIncrease_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for HeroTraitUnitHPIncrease.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitUnitHPIncrease_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitUnitHPIncrease.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitUnitHPIncrease_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitUnyielding group.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitUnyielding_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for HeroTraitUnyielding.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitUnyielding_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitUnyielding.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitUnyielding_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the HeroTraitWillNotBeKilled group. This is the last group whose name begins with
        /// HeroTrait.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitWillNotBeKilled_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for HeroTraitWillNotBeKilled.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitWillNotBeKilled_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for HeroTraitWillNotBeKilled.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_HeroTraitWillNotBeKilled_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// OperatorPositionConfig group. Its name sits under Mivador.Unit like the traits, and it
        /// is kept for the same comparison and truth-test operators.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_OperatorPositionConfig_op_Implicit()
        {
            // The truth-test body matches the trait groups. Its generic arguments are
            // UnityEngine.Object and bool, not OperatorPositionConfig.
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_OperatorPositionConfig_op_Equality()
        {
            // As in every comparison stub, both operands start as null. The == below therefore
            // evaluates to true and the != in the next method to false.
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_OperatorPositionConfig_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the Troop group. Like the other groups, it keeps only UnityEngine.Object's
        /// operators, not anything declared on Troop.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Troop_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for Troop.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Troop_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for Troop.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Troop_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the AbilityAmmo group. AbilityAmmo, AbilityAmmo_Cancel and
        /// AbilityAmmo_SelectTarget are separate groups, each identified by the whole name before
        /// the op_ suffix.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for AbilityAmmo.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for AbilityAmmo.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the AbilityAmmo_Cancel group.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_Cancel_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for AbilityAmmo_Cancel.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_Cancel_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for AbilityAmmo_Cancel.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_Cancel_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the AbilityAmmo_SelectTarget group.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_SelectTarget_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for AbilityAmmo_SelectTarget.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_SelectTarget_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for AbilityAmmo_SelectTarget.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_AbilityAmmo_SelectTarget_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the Ability_ArcherFireArrow group. It is kept apart from the
        /// Ability_ArcherFireArrow_VisualEffectHelper group that follows, because their name
        /// prefixes differ.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Ability_ArcherFireArrow_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for Ability_ArcherFireArrow.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Ability_ArcherFireArrow_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for Ability_ArcherFireArrow.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Ability_ArcherFireArrow_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Starts the Ability_ArcherFireArrow_VisualEffectHelper group, with the same truth-test
        /// body as the first group.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Ability_ArcherFireArrow_VisualEffectHelper_op_Implicit()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            var _ = (bool)obj0;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Equality stub for Ability_ArcherFireArrow_VisualEffectHelper.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Ability_ArcherFireArrow_VisualEffectHelper_op_Equality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 == obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for Ability_ArcherFireArrow_VisualEffectHelper. It is the final method
        /// in the class, and its body matches every earlier op_Inequality stub.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Ability_ArcherFireArrow_VisualEffectHelper_op_Inequality()
        {
            UnityEngine.Object obj0 = default(UnityEngine.Object);
            UnityEngine.Object obj1 = default(UnityEngine.Object);
            var _ = obj0 != obj1;
            var StaticFunctionInvokerReturnBool = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            StaticFunctionInvokerReturnBool.Invoke(null, obj0, obj1);
            StaticFunctionInvokerReturnBool.Invoke(null);
        }
    }
}
