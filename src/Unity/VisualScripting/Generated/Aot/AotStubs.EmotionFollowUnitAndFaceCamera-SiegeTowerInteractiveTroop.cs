/*
 * Keeps UnityEngine.Object's implicit bool conversion, equality operator and inequality operator
 * reachable for managed code stripping and ahead-of-time platforms, together with matching
 * StaticFunctionInvoker constructions and two of their Invoke overloads. Each stub is a
 * parameterless static method marked with PreserveAttribute. It builds default-valued locals,
 * applies one operator to them and discards the result, then constructs an invoker over the same
 * signature and calls two Invoke overloads. The stubs share no state and need no call order; their
 * point is the members their bodies name. Every method name carries a type prefix, yet every body
 * works only with UnityEngine.Object.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// PreserveAttribute stops stripping from removing this method; without it the method, and
        /// the operator and invoker references inside it, could be dropped. This stub covers the
        /// two-operand signature (Object, Object) -&gt; bool for inequality.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void EmotionFollowUnitAndFaceCamera_op_Inequality()
        {
            // Both operands are null, since default for a reference type is null; the stub needs
            // values of the right static type, not live objects.
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Unity declares != on UnityEngine.Object, so this binds to that operator rather than
            // to plain reference comparison. With two nulls it yields false.
            _ = a1 != a2;
            // The parameter types come first and bool comes last, mirroring the operator above.
            // The constructor receives default because only the constructed generic type and its
            // members need to be named.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Names the Invoke overload that takes a leading argument plus both typed operands, so
            // that overload of this exact instantiation is kept.
            invoker.Invoke(default, a1, a2);
            // Names a second Invoke overload that takes one argument, so both overloads of this
            // instantiation are referenced.
            invoker.Invoke(default);
        }
        /// <summary>
        /// Covers the one-operand signature (Object) -&gt; bool used by Unity's implicit conversion
        /// from UnityEngine.Object to bool.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void WorldCanvasCurrent_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            // The cast invokes Unity's implicit operator, which gives false for null or for a
            // destroyed object and true for a live one. Here a1 is null, so the value is false.
            _ = (bool)a1;
            // This invoker has one parameter type before the bool result, one fewer than the
            // comparison stubs, so it is a separate constructed type and needs its own reference.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // Passes the leading default and the single operand, matching the one parameter type
            // listed on the invoker.
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Equality uses the same two-operand signature as the inequality stubs, so it shares their
        /// invoker instantiation while naming a different operator.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void WorldCanvasCurrent_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Unity's == treats a destroyed object as equal to null. With both operands null, as
            // here, the comparison gives true.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Repeats the inequality pattern for this prefix. The operator is declared on
        /// UnityEngine.Object, so this stub names the same operator member as the other inequality
        /// stubs.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void WorldCanvasCurrent_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// For each prefix the stubs appear in a fixed order: implicit, then equality, then
        /// inequality. Keeping that order makes the three signatures easy to check side by side.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void CustomURP_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            // The explicit (bool) cast is the only place this stub names the conversion operator;
            // removing it would leave only the invoker references.
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The typed locals, not the method's prefix, decide which operator binds, so this is
        /// UnityEngine.Object's own ==.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void CustomURP_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Inequality gets its own stub because C# declares != as a separate operator method from
        /// ==; naming one does not name the other.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void CustomURP_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Renaming the prefix would not change what is kept, because the prefix appears only in
        /// the method name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SymmetricalObject_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            // A destroyed object would also convert to false, since Unity's conversion checks for
            // a live native object, not only for a null reference.
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SymmetricalObject_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Worked cases: a1 null and a2 live gives false; both referring to the same live
            // object gives true; here both are null, so true.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// When writing a new stub, keep all three parts: the operator expression, the invoker
        /// construction and both Invoke calls. Each part names a different member.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SymmetricalObject_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Every implicit stub builds StaticFunctionInvoker&lt;UnityEngine.Object, bool&gt;, one
        /// instantiation repeated across prefixes, so naming it again costs nothing extra.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void InGameCustomMarket_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            // The constructor gets default as its only argument here as well, so no real target is
            // supplied to the invoker.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void InGameCustomMarket_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // The underscore discard drops the result. A named local would add a variable without
            // keeping any more members.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Inequality for this prefix; with two null operands it returns false, the negation of the
        /// equality stub's true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void InGameCustomMarket_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// a1 is typed as UnityEngine.Object rather than as a subclass, so no subclass members are
        /// named by this stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void CatchFireEventTrigger_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Both locals are declared as UnityEngine.Object, so Unity's (Object, Object) operator
        /// binds. Locals declared as object would bind to built-in reference equality instead.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void CatchFireEventTrigger_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void CatchFireEventTrigger_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // This line alone names op_Inequality; the invoker lines name only the invoker's own
            // members.
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The conversion is defined on UnityEngine.Object, so an instance of any subclass would
        /// take the same operator at run time.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LightIntensity_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// When editing, check the typed Invoke call against the invoker's type arguments. The
        /// typed overload takes one operand per listed parameter type.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LightIntensity_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Each operand is declared with its type and default. Declaring them with var would not
        /// compile, because default alone gives no type to infer.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LightIntensity_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TimerController_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            // Casting null gives false rather than throwing, because Unity's conversion checks for
            // a null reference itself.
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// This stub's invoker instantiation is the same one built in every comparison stub, so the
        /// operator line is the only real difference between this method and the next one.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TimerController_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TimerController_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The operator line could move within the body without effect. The Invoke calls, however,
        /// must follow the invoker's declaration.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TroopAbilityAutoFireToggle_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// a1 and a2 are separate locals, so both operands of the operator stay typed even though
        /// both hold null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TroopAbilityAutoFireToggle_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TroopAbilityAutoFireToggle_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // The discard is required because a bare comparison is not a valid C# statement; the
            // line would not compile without the assignment to _.
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void HorizontalAirResistance_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            // A bare cast is also not a valid statement, so the discard is what lets the
            // conversion stand on its own line.
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Unlike object.ReferenceEquals, this operator can return true for a non-null reference
        /// whose native object has been destroyed.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void HorizontalAirResistance_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The two Invoke calls mirror those in the equality stub, so both comparison stubs name
        /// the same invoker members.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void HorizontalAirResistance_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// Its typed Invoke call passes two arguments, the leading default and a1, where the
        /// comparison stubs pass three.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void PathShowerWithCorners_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void PathShowerWithCorners_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// To cover a different operand type, the locals and the invoker's type arguments would
        /// have to change together so the typed Invoke call still matches.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void PathShowerWithCorners_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// a1 is never assigned a real object, so the result of the cast here is always false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Ability_ForceAttackRange_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The constructor and both Invoke overloads are named the same way as in the other
        /// comparison stubs.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Ability_ForceAttackRange_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Ability_ForceAttackRange_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Uses the same operands as the equality stub above with the opposite operator, giving
            // false for the two nulls.
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The invoker is a local, so nothing created in this stub outlives the call.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void AbilityBuildConstructLeveled_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void AbilityBuildConstructLeveled_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Unity's user-defined operator is chosen over built-in reference equality because
            // both operands are statically UnityEngine.Object.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void AbilityBuildConstructLeveled_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The bool conversion stub for this prefix has the same shape as every other conversion
        /// stub; only the method name differs.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapBase_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapBase_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapBase_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // For two null operands the result is false; a live object compared with null would
            // give true.
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The pattern holds here too: the body names the conversion operator, one invoker
        /// instantiation and two of its Invoke overloads.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapEffectRange_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapEffectRange_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Comparing null with null gives true; comparing null with a destroyed object would
            // also give true under Unity's rules.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapEffectRange_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// No field or static state is touched, so calling this stub any number of times leaves
        /// nothing behind.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapFuze_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapFuze_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void TrapFuze_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Only the operator member differs from the equality stub just above; the invoker
            // lines are the same.
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The bool conversion stub for this prefix; the Invoke call with a single default argument
        /// reaches the overload that takes one argument.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void UnitFallWhenGroundBroken_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void UnitFallWhenGroundBroken_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Both operands are locals of the same declared type, so reordering them would not
            // change which operator binds.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void UnitFallWhenGroundBroken_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The attribute sits on each stub separately; a new stub added without it would not be
        /// protected from stripping.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void InteractiveAbilitySiegeTowerLoad_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void InteractiveAbilitySiegeTowerLoad_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Equality for this prefix; with both operands null the value is true, and it is
            // discarded.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void InteractiveAbilitySiegeTowerLoad_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Inequality for this prefix; the invoker's type arguments, two UnityEngine.Object
            // parameters and a bool result, match the operator's signature.
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The bool conversion stub for this prefix repeats the one-parameter invoker used in every
        /// conversion stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SiegeTowerAbilityRetractBridge_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SiegeTowerAbilityRetractBridge_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // The result of the comparison is never read; only the operator's presence in the body
            // matters.
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SiegeTowerAbilityRetractBridge_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// A live object in a1 would make the cast true; the null default here makes it false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SiegeTowerBridgeController_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SiegeTowerBridgeController_op_Equality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            _ = a1 == a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SiegeTowerBridgeController_op_Inequality()
        {
            UnityEngine.Object a1 = default;
            UnityEngine.Object a2 = default;
            // Two nulls give false under Unity's inequality, the opposite of the equality stub's
            // true.
            _ = a1 != a2;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(default, a1, a2);
            invoker.Invoke(default);
        }
        /// <summary>
        /// The conversion stub for the final prefix names only UnityEngine.Object's bool conversion
        /// and the one-parameter invoker, like every other conversion stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void SiegeTowerInteractiveTroop_op_Implicit()
        {
            UnityEngine.Object a1 = default;
            _ = (bool)a1;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // As in every stub, the leading Invoke argument is default, and the operand a1 is also
            // null.
            invoker.Invoke(default, a1);
            invoker.Invoke(default);
        }
    }
}
