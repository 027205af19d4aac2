/*
 * Keeps uses of UnityEngine.Object's equality, inequality and implicit bool operators, along with
 * closed StaticFunctionInvoker types that match them, present in the build so ahead-of-time
 * compilation has code for them. Each [Preserve]-marked method evaluates one operator expression
 * on null UnityEngine.Object locals and discards the result. It then builds an invoker whose type
 * arguments repeat that operator's operand and result types, and calls two of the invoker's Invoke
 * overloads. The methods share no state, call one another nowhere and need no call order. Their
 * value lies in what their bodies reference, not in anything they compute.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {

        /// <summary>
        /// [Preserve] tells Unity's managed code stripping to keep this method, and with it
        /// everything its body references. Without the attribute, a static method that nothing
        /// calls could be removed before ahead-of-time compilation ever saw the operator and
        /// invoker types named inside it.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_HunkStone_op_Inequality()
        {
            // The locals must be typed UnityEngine.Object rather than System.Object. With
            // System.Object, == and != would be plain reference comparisons and the bool cast
            // would not compile, so Unity's operators would no longer be referenced.
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            // This binds to UnityEngine.Object's != operator; with both operands null it evaluates
            // to false. The discard keeps the expression in the method without storing a result.
            var _ = obja != objb;
            
            
            // The type arguments follow the operator's shape: two UnityEngine.Object operands,
            // then a System.Boolean result. That closes the generic invoker over the same
            // signature the != operator has.
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            // Target plus two typed arguments selects the Invoke overload matching the two-operand
            // shape. C# operators are static, so there is no instance to pass as the target.
            invoker_0_0_0.Invoke(null, obja, objb);
            // With only a target supplied, no overload that takes two typed arguments can match,
            // so this line references a second Invoke overload. Keeping both calls keeps both
            // overloads of this closed invoker type referenced.
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// This method covers the implicit UnityEngine.Object-to-bool conversion rather than a
        /// comparison. Its invoker is therefore closed over one operand type and a Boolean result,
        /// not two operands.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitHunkStone_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            // The cast runs UnityEngine.Object's implicit bool operator; for a null reference it
            // gives false, the same answer an existence check on a missing object gives.
            var _ = (bool)obja;
            
            
            // Two type arguments mirror the conversion's signature: one UnityEngine.Object in, one
            // System.Boolean out.
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            // A single typed argument after the target selects the one-argument typed overload of
            // the two-type invoker.
            invoker_0_0_0.Invoke(null, obja);
            // The target-only form again reaches an overload other than the typed one, so both
            // stay referenced for this closed type.
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// This method covers ==, the third operator the file handles, using the same three-type
        /// invoker shape as inequality.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitHunkStone_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            // Unity's == treats two null references as equal, so this discarded expression
            // evaluates to true.
            var _ = obja == objb;
            
            
            // The closed type here is identical to the one in the inequality methods, because ==
            // and != share operand and result types.
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// The body is identical to the first method's. Only UnityEngine.Object appears in it, so
        /// the operator referenced is the one declared on that type.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitHunkStone_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            // With both operands null, the result is false, the inverse of the equality method
            // just above.
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Bool conversion on a null UnityEngine.Object. As in every conversion method in this
        /// file, the invoker is closed over one operand type and a Boolean result.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_LegionModeAttackModule_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality on two null UnityEngine.Object references; Unity's == reports them equal, so
        /// the unused value is true.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_LegionModeAttackModule_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// This is the inequality counterpart of the previous method. Changing its operator or type
        /// arguments would change which operator and invoker type remain referenced.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_LegionModeAttackModule_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// In this conversion method, the two Invoke calls reference the typed one-argument
        /// overload and the target-only overload of the two-type invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_KnightSpearMan_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// This equality body matches every other equality method here line for line; only the
        /// method name differs.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_KnightSpearMan_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality: two null locals, the != expression, then the three-type invoker used through
        /// both of its Invoke forms.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_KnightSpearMan_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Converting a null reference to bool evaluates to false. It is the invoker's Invoke calls
        /// that bring the conversion's closed invoker type into the build.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitKnightSpearMan_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Renaming this method would not change what it keeps; only the types used in its body
        /// decide that.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitKnightSpearMan_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Removing a method like this affects nothing else in the file, since no method here calls
        /// another.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitKnightSpearMan_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// To add coverage for another operator, follow the same steps: write the operator
        /// expression, build an invoker closed over its operand and result types, then call both
        /// Invoke forms.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Knight_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// AotStubs is partial, so these methods join whatever other members the class declares. A
        /// method name repeated among them is a compile error.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Knight_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality of two nulls gives false here. Nothing reads the value, so the outcome has no
        /// effect.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Knight_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// The implicit conversion has one operand, so a second local would add nothing. The method
        /// keeps just obja.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitKnight_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality: null == null evaluates to true through UnityEngine.Object's operator, which is
        /// then discarded.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitKnight_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Same inequality shape; the invoker's three type arguments must stay in operand, operand,
        /// result order to match the != signature.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitKnight_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Conversion method: the cast and the two-type invoker pair up exactly as in the other
        /// implicit methods.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitRadarWhenMoveAttack_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality method with the shared three-type invoker. Both Invoke forms are referenced, as
        /// in every method of the file.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitRadarWhenMoveAttack_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality on null operands; the result of false is dropped into the discard.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitRadarWhenMoveAttack_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Bool conversion of a null UnityEngine.Object gives false; the invoker's type arguments
        /// are UnityEngine.Object and System.Boolean.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Ram_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Its operands carry no objects, so the expression evaluates the same way
        /// on every run: true.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Ram_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub following the first method's layout without change.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Ram_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// The implicit conversion again, kept by [Preserve] so code stripping does not drop the
        /// reference.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitRam_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// == on two nulls, then the three-type invoker with typed and target-only Invoke calls.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitRam_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// != on two nulls evaluates to false; the invoker mirrors the two-operand Boolean
        /// signature.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitRam_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// This conversion method's body is identical to the other implicit methods. The single
        /// obja local is the only operand.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality: the discarded comparison of two null references is true.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality: the same two null locals and three-type invoker as every inequality method
        /// here.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Implicit bool conversion on a null reference gives false; both Invoke forms follow.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_PlayerV2_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality stub whose invoker type matches the one used for inequality, since the operand
        /// and result types are the same.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_PlayerV2_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality on nulls; changing either local's declared type would stop this from binding
        /// to UnityEngine.Object's operator.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_PlayerV2_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Bool conversion with the one-operand invoker; the typed Invoke call passes obja alone
        /// after the target.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_PlayerV2_Family_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality: null == null through Unity's operator, which is true, with the result
        /// discarded.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_PlayerV2_Family_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality: the expression evaluates to false and is discarded, and then the invoker
        /// calls follow.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_Shield_PlayerV2_Family_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub; its layout is the same as each other _op_Implicit method in the file.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitDropShieldAfterDeath_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality stub with two null locals and the three-type invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitDropShieldAfterDeath_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, laid out like the file's first method.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitDropShieldAfterDeath_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Implicit bool on null gives false; the two-type invoker keeps the conversion's signature
        /// referenced.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitShield_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality on two null UnityEngine.Object values: true, and unused.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitShield_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality on two nulls: false, and unused.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitShield_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Bool conversion stub; only UnityEngine.Object appears in the body, so that is the type
        /// whose conversion operator is referenced.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSiegeTower_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality stub; its invoker type arguments read UnityEngine.Object, UnityEngine.Object,
        /// System.Boolean.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSiegeTower_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub sharing that same closed invoker type.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSiegeTower_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Conversion stub built the same way as the others.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_SiegeTower_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality: the comparison of nulls yields true, then both Invoke forms are called.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_SiegeTower_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality: the comparison of nulls yields false, then both Invoke forms are called.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_SiegeTower_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Implicit conversion with the two-type invoker and a single typed argument.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitSiegeTower_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality stub with operand, operand, result type arguments.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitSiegeTower_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality stub with the same three type arguments as equality.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitSiegeTower_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Bool conversion on null yields false; the invoker follows the one-operand shape.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_SpearMan_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Equality on nulls through Unity's == operator.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_SpearMan_op_Equality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja == objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// Inequality on nulls through Unity's != operator.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattle_SpearMan_op_Inequality()
        {
            UnityEngine.Object obja = null;
            UnityEngine.Object objb = null;
            
            var _ = obja != objb;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja, objb);
            invoker_0_0_0.Invoke(null);
        }

        /// <summary>
        /// The file's last method covers the implicit conversion only. Like the others, it
        /// references the cast, the two-type invoker and both of its Invoke overloads.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitSpearMan_op_Implicit()
        {
            UnityEngine.Object obja = null;
            
            var _ = (bool)obja;
            
            
            var invoker_0_0_0 = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
            invoker_0_0_0.Invoke(null, obja);
            invoker_0_0_0.Invoke(null);
        }


    }
}
