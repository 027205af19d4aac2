/*
 * Keeps a set of operator calls and static-invoker generic types referenced, so that Unity's code
 * stripping, steered by the Preserve attribute on each method, does not remove them and they stay
 * available to Visual Scripting at run time. Each public static method in this part of the partial
 * AotStubs class works on null UnityEngine.Object locals. It applies one operator (implicit bool,
 * ==, or !=) and builds a StaticFunctionInvoker whose type arguments match that operator's
 * signature. It then calls Invoke with and without arguments. No method reads or writes shared
 * state, none returns a value, and they can be called in any order.
 */
#pragma warning disable
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Both operands are typed UnityEngine.Object, so the != used here is UnityEngine.Object's
        /// own operator, whatever type the method name mentions. The invoker's type arguments
        /// (Object, Object, bool) mirror that signature: two operands in, a bool out. It is built
        /// with a null argument. Invoke is then called twice, first with a null target plus the two
        /// operands and then with only a null target, so both overloads are referenced. Every
        /// result is stored in a local that is never read.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityMove_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The cast (bool)value uses UnityEngine.Object's implicit bool conversion. It yields false
        /// for a null reference and also for an object that Unity has destroyed. The invoker has
        /// one operand type and a bool result, matching a unary operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_SimplePathIndicator_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        /// <summary>
        /// UnityEngine.Object overloads ==, so a destroyed object compares equal to null here.
        /// Plain reference equality would say otherwise, which is why the operator is written out
        /// on the typed locals and not compared as object.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_SimplePathIndicator_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The != stub has exactly the same type arguments as the == stub above it. Both therefore
        /// use the same StaticFunctionInvoker instantiation, and only the operator expression
        /// differs.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_SimplePathIndicator_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The method name identifies the type the stub belongs to, but the code only touches
        /// UnityEngine.Object. Renaming the method changes no behaviour, whereas changing the
        /// local's type would change which conversion is referenced.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityOperatorGetOffSiegeMachine_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The two operands are initialised together in one declaration, both null. The comparison
        /// therefore evaluates to true if the method is ever run.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityOperatorGetOffSiegeMachine_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// With both operands null, this != evaluates to false. The value is discarded, since the
        /// point of the line is to reference the operator, not to use its result.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityOperatorGetOffSiegeMachine_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The Preserve attribute on each method is what marks it for retention. If it is removed,
        /// the method and the operator and generic uses inside it may be stripped from a build.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossess_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossess_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossess_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// Each stub is self-contained. It declares its own locals and creates its own invoker
        /// instance, so nothing created in one method is visible to another.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessKnightAOEAttack_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessKnightAOEAttack_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessKnightAOEAttack_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The invoker's first Invoke call passes null as its leading argument, followed by the
        /// operands. For a static operator there is no instance to pass in that leading position.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessThrowingAxe_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessThrowingAxe_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessThrowingAxe_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// Both Invoke calls reuse the same invoker instance. The second call passes only the
        /// leading null, so the overload without operand arguments is referenced as well.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessTwoHandedHammerSmash_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessTwoHandedHammerSmash_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityPossessTwoHandedHammerSmash_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// Each triple of stubs follows the same fixed pattern: implicit bool, then ==, then !=.
        /// Adding a new stub means copying that shape and keeping the type arguments in the same
        /// order, operands first and bool last.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilityRace_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilityRace_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilityRace_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The name contains an extra underscore-separated segment, but the body is identical in
        /// shape to the other implicit-bool stubs. The name has no effect on what the code
        /// references.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilityRace_WorkerThread_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilityRace_WorkerThread_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilityRace_WorkerThread_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The unary stubs declare a single local named value. The binary stubs declare left and
        /// right, matching the operand count given to StaticFunctionInvoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityResistKnockBack_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityResistKnockBack_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityResistKnockBack_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// A null UnityEngine.Object converted to bool gives false. That is the value result would
        /// hold if this method were run.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopUnitRoadBlock_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopUnitRoadBlock_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopUnitRoadBlock_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// In the unary form the invoker's generic arguments have only two entries, the single
        /// operand type and then bool. The trailing argument is always the return type.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilitySchiltron_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilitySchiltron_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilitySchiltron_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The implicit conversion is written as an explicit cast, (bool)value. The operator behind
        /// it is still the implicit bool conversion that UnityEngine.Object defines.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityShieldBlock_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityShieldBlock_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityShieldBlock_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// The method names follow a fixed pattern: prefix, type name and operator suffix joined by
        /// underscores. Type names that already contain underscores, as here, are kept as they
        /// stand.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_Ability_ShieldStrikeBack_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_Ability_ShieldStrikeBack_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_Ability_ShieldStrikeBack_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// Only static members appear here. None of these methods needs an instance of AotStubs,
        /// and calling one has no lasting effect beyond the invoker objects it creates and drops.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_SiegeTowerMainPartAfterDeath_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_SiegeTowerMainPartAfterDeath_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_SiegeTowerMainPartAfterDeath_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// Equality and inequality are kept as separate stubs even though they share the same
        /// signature. Each references a different operator method on UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilitySiegeTower_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilitySiegeTower_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopAbilitySiegeTower_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// Like every stub in this class, the == here takes UnityEngine.Object on both sides. Two
        /// derived objects of different types are still compared through that base operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopUnitSiegeTowerForAbility_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopUnitSiegeTowerForAbility_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopUnitSiegeTowerForAbility_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityExitTent_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityExitTent_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_AbilityExitTent_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// Because value is null, the cast would yield false. No null check is needed, since
        /// UnityEngine.Object's conversion handles a null reference itself.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopTentV2_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopTentV2_op_Equality()	{ UnityEngine.Object left = null, right = null; var result =left==right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopTentV2_op_Inequality()	{ UnityEngine.Object left = null, right = null; var result =left!=right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null); invoker.Invoke(null , left, right);var output = invoker.Invoke(null ); }
        /// <summary>
        /// This is the last stub in this part of the class. It follows the same implicit-bool
        /// shape, with a single Object operand and a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve] public static void Mivador_Unit_TroopUnitBuildingFunction_Tent_op_Implicit()	{ UnityEngine.Object value = null; var result =(bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null); invoker.Invoke(null , value);var output = invoker.Invoke(null ); }
    }
}
#pragma warning restore
