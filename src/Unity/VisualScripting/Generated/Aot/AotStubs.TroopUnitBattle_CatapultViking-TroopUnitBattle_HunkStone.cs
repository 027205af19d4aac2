/*
 * Makes an ahead-of-time build (such as IL2CPP) compile UnityEngine.Object's implicit bool
 * conversion, its == and != operators, and the StaticFunctionInvoker generic types that wrap them.
 * Each method does this by referencing all of them in code. Each [Preserve] method here repeats
 * one of three fixed bodies. It declares null Object locals, applies one operator with the result
 * discarded, builds a StaticFunctionInvoker from a null argument, and calls Invoke with and
 * without operands. The methods take no parameters, return nothing and share no state, so nothing
 * one of them does is read by another. Stubs for the same operator differ only in their method
 * names, and no body refers to the type its name mentions.
 */
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// [Preserve] asks Unity's managed code stripping to keep this method even though no code
        /// in this file calls it. If the method were stripped, the operator use and the invoker
        /// constructions inside it would go with it.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_CatapultViking_op_Implicit()
        {
            // Object binds to UnityEngine.Object because the only imports are UnityEngine
            // namespaces. Adding a using for System would make the name ambiguous between
            // System.Object and UnityEngine.Object, and every stub here would stop compiling until
            // the type is qualified.
            Object value = null;
            // A cast on its own is not a valid C# statement, so its result is assigned to the
            // discard. UnityEngine.Object's implicit bool conversion yields false for a null
            // reference, so with value null this evaluates to false and nothing keeps it.
            _ = (bool)value;
            // The type arguments follow the conversion's signature, parameter types first and
            // result type last: one Object in, bool out. The constructor receives null where a
            // method to wrap would go.
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            // The first Invoke argument is the target, which is null since an operator belongs to
            // no instance; the single operand comes after it.
            invoker.Invoke(null, value);
            // This call supplies only the target, so the Invoke overload that takes no operands is
            // referenced as well as the one above, on the same invoker instance.
            invoker.Invoke(null);
        }

        /// <summary>
        /// op_Equality is the CLR special name of an overloaded == operator, just as op_Implicit
        /// names an implicit conversion and op_Inequality names !=.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_CatapultViking_op_Equality()
        {
            Object a = null;
            Object b = null;
            // Both operands are declared as Object, so overload resolution picks
            // UnityEngine.Object's == at compile time. With a and b both null it returns true, and
            // the discard drops that value.
            _ = a == b;
            // Three type arguments here: the two operand types in order, then bool as the result,
            // matching a two-parameter operator.
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            // Target null again, then both operands in declaration order, a before b.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_CatapultViking_op_Inequality()
        {
            Object a = null;
            Object b = null;
            // UnityEngine.Object's != gives the opposite of its ==, so for the two null operands
            // here it evaluates to false.
            _ = a != b;
            // This is the same closed generic invoker type as in the equality stub above, because
            // == and != share one signature, Object and Object to bool.
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The body matches the CatapultViking conversion stub exactly; only the method name sets
        /// it apart, so editing one body leaves the other unchanged.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_UnitVikingShell_op_Implicit()
        {
            Object value = null;
            // Because the local is typed Object, the conversion chosen is UnityEngine.Object's,
            // even if the type named in this method declares its own. C# picks user-defined
            // conversions and operators from the static types of the operands, not their runtime
            // types.
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_UnitVikingShell_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            // Each call builds a fresh invoker held only in a local. Nothing is cached in a field,
            // so no stub depends on another having run first.
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_UnitVikingShell_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Catapult_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Catapult_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Catapult_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// A stub for another name is made by copying one of the three bodies under a new method
        /// name. AotStubs is partial, so all its parts merge into one class, and a name that
        /// appears twice in any of them fails to compile.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitCatapult_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitCatapult_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitCatapult_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_CrossBowArrow_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_CrossBowArrow_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_CrossBowArrow_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The Enemy_ form of the name gets stubs identical to the form without that segment, since
        /// the operators and invoker types used are the same Object-based ones.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_Enemy_TroopUnitBattle_CrossBow_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_Enemy_TroopUnitBattle_CrossBow_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_Enemy_TroopUnitBattle_CrossBow_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// No UnityEngine.Object is ever created in these stubs: both locals stay null through the
        /// whole method, so the operators only ever see null references.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_CrossBow_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_CrossBow_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_CrossBow_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitCrossBow_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitCrossBow_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitCrossBow_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_FlagMan_op_Implicit()
        {
            // The locals need an explicit type. A var declaration cannot take a bare null
            // initializer, and the declared type is what selects the Object operators.
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_FlagMan_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_FlagMan_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnit_FlagMan_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnit_FlagMan_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnit_FlagMan_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Flail_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Flail_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Flail_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitFlail_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitFlail_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitFlail_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HeavyArmor_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HeavyArmor_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HeavyArmor_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// As in the other groups, the conversion stub comes before the equality and inequality
        /// stubs. The order has no effect, since no stub calls another.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitHeavyArmor_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitHeavyArmor_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitHeavyArmor_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HorseArcher_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HorseArcher_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HorseArcher_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Three Hunk-based names follow, each with the same conversion, equality and inequality
        /// bodies; the name segments change nothing in the code that runs.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_Enemy_TroopUnitBattle_Hunk_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_Enemy_TroopUnitBattle_Hunk_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_Enemy_TroopUnitBattle_Hunk_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Hunk_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Hunk_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Hunk_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The value passed as the Invoke operand is the same null local the conversion was applied
        /// to, so the direct use and the invoker call receive identical input.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitHunk_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitHunk_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitHunk_op_Inequality()
        {
            Object a = null;
            Object b = null;
            _ = a != b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HunkStone_op_Implicit()
        {
            Object value = null;
            _ = (bool)value;
            StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
            invoker.Invoke(null, value);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This equality stub has the same shape as every earlier one: two null Object operands, ==
        /// evaluated to true and discarded, then a three-argument invoker called with and without
        /// operands.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HunkStone_op_Equality()
        {
            Object a = null;
            Object b = null;
            _ = a == b;
            StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
            // Operands a and b go in the same order as in the == expression above. Because == here
            // yields true for two nulls either way round, swapping them would not change the
            // result.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }
    }
}
