/*
 * Keeps UnityEngine.Object's equality, inequality and implicit bool conversion, along with the
 * matching StaticFunctionInvoker generic shapes, from being removed by Unity's code stripping.
 * Every method follows one pattern: declare default, and so null, UnityEngine.Object locals, apply
 * one operator directly, build a StaticFunctionInvoker over that operator's signature with a
 * default method argument, and call Invoke twice, once with a target and the operands and once
 * with only a target. No method returns a value, reads or writes a field, or depends on another
 * being called first. PreserveAttribute sits on the class and on each method, so each stub is kept
 * individually. Method names mention many equipment types, but every body uses only
 * UnityEngine.Object, so the operators referenced are that class's own.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    [UnityEngine.Scripting.PreserveAttribute]
    public partial class AotStubs
    {
        /// <summary>
        /// References UnityEngine.Object's == operator and a two-operand, bool-returning
        /// StaticFunctionInvoker; despite the name, both operands are typed UnityEngine.Object, and
        /// the operator is declared on that class.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentAccessoryData_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            // Both locals are null, and Unity's overloaded == treats null equal to null, so
            // result_0 is true; the value is never read, and only the reference to the operator
            // matters.
            bool result_0 = leftSide == rightSide;
            // The invoker receives default for its method argument, so it is bound to no real
            // method; its generic arguments list the two parameter types first and the bool return
            // type last.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // This call passes a default target followed by both operands, which matches the
            // invoker's two-parameter signature.
            invoker_0.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            // This second call passes only the target, so the call form without operands is
            // referenced as well.
            invoker_0.Invoke(default);
        }
        
        /// <summary>
        /// Mirrors the equality stub above using !=; with both operands null, result_0 here is
        /// false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentAccessoryData_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_0 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_0.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_0.Invoke(default);
        }
        
        /// <summary>
        /// References UnityEngine.Object's implicit conversion to bool, which yields false for a
        /// null or destroyed object and true for a live one; exists is null here, so result_1 is
        /// false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentAccessoryData_Flag_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_1 = exists;
            // This invoker has one parameter and a bool result, matching the conversion's
            // signature rather than the two-operand shape used for == and !=.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_1 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // Only one operand follows the target, unlike the equality stubs' two.
            invoker_1.Invoke(default, (UnityEngine.Object)exists);
            invoker_1.Invoke(default);
        }
        
        /// <summary>
        /// Despite the Flag in the name, this compares two UnityEngine.Object references; with both
        /// null, result_2 is true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentAccessoryData_Flag_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_2 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_2 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_2.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_2.Invoke(default);
        }
        
        /// <summary>
        /// With two nulls, != gives result_3 false; Unity's operator also treats a destroyed object
        /// as equal to null, so a destroyed leftSide against a null rightSide would also give
        /// false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentAccessoryData_Flag_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_3 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_3 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_3.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_3.Invoke(default);
        }
        
        /// <summary>
        /// Repeats the one-parameter conversion under the EquipmentArmorData name; result_4 is
        /// false because exists is null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_4 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_4 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_4.Invoke(default, (UnityEngine.Object)exists);
            invoker_4.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the EquipmentArmorData name; the casts on the Invoke arguments convert
        /// UnityEngine.Object to itself and change nothing.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            // Null compared with null through Unity's operator sets result_5 to true.
            bool result_5 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_5 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_5.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_5.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the EquipmentArmorData name; result_6 is false because both operands
        /// are the same null reference.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_6 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_6 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_6.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_6.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the BodyArmor name; like most conversion stubs its local is called
        /// exists, and result_7 evaluates to false for null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_BodyArmor_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_7 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_7 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_7.Invoke(default, (UnityEngine.Object)exists);
            invoker_7.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the BodyArmor name; each stub builds its own invoker in a local and
        /// shares no field with any other stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_BodyArmor_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_8 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_8 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_8.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_8.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the BodyArmor name; result_9 is false here, but a live leftSide against
        /// a null rightSide would make != return true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_BodyArmor_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_9 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_9 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_9.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_9.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Helmet name; a live object would make result_10 true, while a null
        /// or destroyed one makes it false, as here.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_Helmet_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_10 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_10 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_10.Invoke(default, (UnityEngine.Object)exists);
            invoker_10.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Helmet name; result_11 is true for the two null defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_Helmet_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_11 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_11 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_11.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_11.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Helmet name; result_12 is false for the two null defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentArmorData_Helmet_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_12 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_12 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_12.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_12.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the EquipmentBaseData name; the only stub here whose local is called
        /// value instead of exists, with the same operation and invoker shape.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentBaseData_op_Implicit()
        {
            UnityEngine.Object value = default;
            // Because value is null, result_13 is false.
            bool result_13 = value;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_13 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_13.Invoke(default, (UnityEngine.Object)value);
            invoker_13.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the EquipmentBaseData name, with the same two-parameter invoker shape
        /// used by every equality stub in this class.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentBaseData_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_14 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_14 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_14.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_14.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the EquipmentBaseData name; != is the negation of ==, so result_15 is
        /// false exactly where the equality stub gives true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentBaseData_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_15 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_15 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_15.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_15.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the EquipmentMountData name; within each stub, the result and invoker
        /// locals carry the same numeric suffix, here 16.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentMountData_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_16 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_16 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_16.Invoke(default, (UnityEngine.Object)exists);
            invoker_16.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the EquipmentMountData name; a destroyed object compared with null
        /// through this operator yields true, although the reference itself is not null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentMountData_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_17 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_17 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_17.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_17.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the EquipmentMountData name; result_18 is false for the null defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentMountData_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_18 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_18 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_18.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_18.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Horse name; the result local is assigned but never read, since only
        /// the conversion call needs to appear in the method body.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentMountData_Horse_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_19 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_19 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_19.Invoke(default, (UnityEngine.Object)exists);
            invoker_19.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Horse name; two distinct live objects would give false, while the
        /// same object on both sides gives true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentMountData_Horse_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_20 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_20 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_20.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_20.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Horse name; result_21 is false because both sides are null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentMountData_Horse_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_21 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_21 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_21.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_21.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the EquipmentShieldData name; the invoker's first Invoke argument is
        /// the target, which is left default since no instance is involved.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentShieldData_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_22 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_22 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_22.Invoke(default, (UnityEngine.Object)exists);
            invoker_22.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the EquipmentShieldData name; both operands default to null, so result_23
        /// is true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentShieldData_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_23 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_23 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_23.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_23.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the EquipmentShieldData name; result_24 is false for the same null
        /// pair.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentShieldData_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_24 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_24 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_24.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_24.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the EquipmentSiegeWeaponData name; exists is null, so result_25 is
        /// false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_25 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_25 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_25.Invoke(default, (UnityEngine.Object)exists);
            invoker_25.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the EquipmentSiegeWeaponData name; the operator is applied once directly
        /// and once through the invoker's generic shape.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_26 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_26 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_26.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_26.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the EquipmentSiegeWeaponData name; result_27 is false for two nulls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_27 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_27 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_27.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_27.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Ballista name; result_28 is false because exists is null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ballista_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_28 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_28 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_28.Invoke(default, (UnityEngine.Object)exists);
            invoker_28.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Ballista name; result_29 is true for the two null defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ballista_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_29 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_29 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_29.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_29.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Ballista name; a live leftSide against a destroyed rightSide would
        /// give true, since only the destroyed one compares equal to null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ballista_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_30 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_30 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_30.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_30.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Catapult name; the single-operand Invoke matches the one-parameter
        /// invoker built on the line before it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Catapult_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_31 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_31 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_31.Invoke(default, (UnityEngine.Object)exists);
            invoker_31.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Catapult name; result_32 is true because both operands are null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Catapult_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_32 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_32 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_32.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_32.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Catapult name; result_33 is false for the null pair.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Catapult_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_33 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_33 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_33.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_33.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Ladder name; result_34 is false for the null exists.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ladder_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_34 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_34 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_34.Invoke(default, (UnityEngine.Object)exists);
            invoker_34.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Ladder name; the two Invoke calls differ only in whether the operands
        /// follow the default target.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ladder_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_35 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_35 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_35.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_35.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Ladder name; result_36 is false because both sides are null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ladder_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_36 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_36 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_36.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_36.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Ram name; a destroyed object also converts to false, so this test
        /// is stricter than a plain reference null check.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ram_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_37 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_37 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_37.Invoke(default, (UnityEngine.Object)exists);
            invoker_37.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Ram name; result_38 is true for the two null defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ram_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_38 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_38 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_38.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_38.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Ram name; result_39 is false for the same defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Ram_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_39 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_39 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_39.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_39.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the RoadBlock name; result_40 is false because exists is null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_RoadBlock_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_40 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_40 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_40.Invoke(default, (UnityEngine.Object)exists);
            invoker_40.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the RoadBlock name; the operand types, not the method name, decide which
        /// == is referenced, and both are UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_RoadBlock_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_41 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_41 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_41.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_41.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the RoadBlock name; result_42 is false for two nulls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_RoadBlock_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_42 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_42 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_42.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_42.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the SiegeTower name; exists is null, so result_43 is false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_SiegeTower_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_43 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_43 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_43.Invoke(default, (UnityEngine.Object)exists);
            invoker_43.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the SiegeTower name; result_44 is true since null equals null under
        /// Unity's operator.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_SiegeTower_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_44 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_44 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_44.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_44.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the SiegeTower name; result_45 is false for the null pair.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_SiegeTower_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_45 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_45 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_45.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_45.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Tent name; result_46 is false for the null exists.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Tent_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_46 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_46 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_46.Invoke(default, (UnityEngine.Object)exists);
            invoker_46.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Tent name; result_47 is true for the two null defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Tent_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_47 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_47 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_47.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_47.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Tent name; result_48 is false, the negation of the equality result
        /// for the same operands.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Tent_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_48 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_48 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_48.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_48.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the Trebuchet name; result_49 is false because exists is null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Trebuchet_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_49 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_49 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_49.Invoke(default, (UnityEngine.Object)exists);
            invoker_49.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the Trebuchet name; result_50 is true for the two null defaults.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Trebuchet_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_50 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_50 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_50.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_50.Invoke(default);
        }
        
        /// <summary>
        /// Inequality under the Trebuchet name; result_51 is false for the same pair.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_Trebuchet_op_Inequality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_51 = leftSide != rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_51 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_51.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_51.Invoke(default);
        }
        
        /// <summary>
        /// Conversion under the EquipmentWeaponData name; result_52 is false because exists is
        /// null, and the invoker again has the one-parameter bool shape.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentWeaponData_op_Implicit()
        {
            UnityEngine.Object exists = default;
            bool result_52 = exists;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker_52 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker_52.Invoke(default, (UnityEngine.Object)exists);
            invoker_52.Invoke(default);
        }
        
        /// <summary>
        /// Equality under the EquipmentWeaponData name; result_53 is true for the two null
        /// defaults, and the invoker has the same two-parameter shape as every other equality stub
        /// here.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void LORVIRA_Equipment_EquipmentWeaponData_op_Equality()
        {
            UnityEngine.Object leftSide = default;
            UnityEngine.Object rightSide = default;
            bool result_53 = leftSide == rightSide;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker_53 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker_53.Invoke(default, (UnityEngine.Object)leftSide, (UnityEngine.Object)rightSide);
            invoker_53.Invoke(default);
        }
    }
}
