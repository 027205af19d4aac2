/*
 * Keeps Unity's UnityEngine.Object equality, inequality and bool-conversion operators referenced
 * from methods marked [Preserve], so that code stripping and ahead-of-time compilation in a Unity
 * build keep them. It also keeps the closed StaticFunctionInvoker generic types whose type
 * arguments match those operator signatures. Every method follows one pattern: it declares default
 * UnityEngine.Object operands, applies the operator directly, builds a matching invoker, and calls
 * Invoke once with typed arguments and once with the target alone. The methods share no state and
 * need no call order, since each touches only its own locals and returns nothing.
 */
using Unity.VisualScripting;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Although the name mentions ReadOnlyList, the operands are typed UnityEngine.Object, so
        /// the operator referenced is Unity's own == overload. [Preserve] keeps this method through
        /// code stripping, and with it the operator and the invoker type it references.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityItem_ReadOnlyList_op_Equality()
        {
            // The global:: prefix makes UnityEngine resolve from the root namespace, so a
            // namespace of the same name nested under Unity.VisualScripting cannot capture it. The
            // default for this reference type is null; the values only let the calls compile.
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Worked value: both operands are null, so Unity's == yields true here. The inequality
            // method below yields false for the same pair.
            var _result = (_a == _b);
            // The three type arguments mirror the operator's signature: two UnityEngine.Object
            // parameters and a bool result. Constructing this closed type gives an ahead-of-time
            // build a concrete instantiation of the generic with exactly these arguments. The
            // constructor receives null.
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            // The first argument is the invocation target, null here for a static operator. The
            // two typed operands select the Invoke overload whose parameters match the invoker's
            // type arguments.
            _invoker.Invoke(null, _a, _b);
            // Passing only the target cannot bind to the two-operand overload used above, so this
            // call references a second Invoke overload of the same closed type.
            _invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality counterpart of the method above. It reuses the same three-argument invoker
        /// type, so that instantiation stays referenced while either of the two methods remains.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityItem_ReadOnlyList_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // For two null operands this gives false, the negation of the true that == returns for
            // the same pair, because Unity defines != as the opposite of its ==.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// Adds the third operator of the set, Unity's conversion from UnityEngine.Object to bool.
        /// Its invoker therefore has one parameter type instead of two.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityItem_ReadOnlyView_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            // The explicit cast invokes the same user-defined conversion that an if (_value) test
            // would. Unity's conversion is true only for an object that still exists, so with
            // _value null, _result is false.
            var _result = (bool)_value;
            // Two type arguments describe the unary signature: one UnityEngine.Object parameter
            // and a bool result. This is a different closed generic from the three-argument
            // invoker in the equality methods.
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            // Supplies the single typed operand, matching the one-parameter Invoke overload of
            // this invoker.
            _invoker.Invoke(null, _value);
            // A target-only call on the two-argument invoker, referencing its other Invoke
            // overload just as the binary invokers do.
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityItem_ReadOnlyView_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityItem_ReadOnlyView_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// Operand types, not the method name, decide which operator C# binds. This triple
        /// references the same three UnityEngine.Object operators as the ones above.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityView_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            // If _value held a destroyed object instead of null, Unity's conversion would still
            // return false, because a destroyed object is treated as null.
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityView_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Unlike plain reference equality, Unity's == compares a destroyed object with null as
            // equal. A live object compared with null gives false.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_AbilityView_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Swapping this operator for ReferenceEquals or a cast to object would reference a
            // different member, so the Unity != overload would no longer be kept by this method.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// Each triple pairs one bool conversion with one equality and one inequality. Keeping that
        /// shape when adding a type name keeps all three operator signatures referenced together.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponController_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            // A unary operator needs two type arguments, parameter then result, while a binary one
            // needs three. Mixing these up would reference a different instantiation than the
            // operator's real signature.
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponController_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            var _result = (_a == _b);
            // Another equality stub on UnityEngine.Object operands. _result is inferred as bool
            // from the operator's return type.
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponController_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            var _result = (_a != _b);
            // Each call of this method allocates a new invoker object. Nothing stores it, so it
            // does not outlive the method.
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// SiegeWeaponItem follows the same conversion, equality and inequality order as the
        /// triples before it. Each method's pattern and types depend only on the operator it names.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponItem_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponItem_op_Equality()
        {
            // With both operands null, Unity's == again evaluates to true. Because the value is
            // never read, it has no effect beyond the call itself.
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponItem_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality of the SiegeWeaponItem triple, identical in types to every other !=
            // method here.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// Bool conversion for the SiegeWeaponView name. Default null operand, so the conversion
        /// yields false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponView_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponView_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // The binary invoker's three type arguments must appear in the order first operand,
            // second operand, result, matching the operator's parameter list.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_Panel_SiegeWeaponView_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // The != operator here negates Unity's ==, so two nulls give false.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// The AttributeCompare group begins with its model name. Its three methods reference the
        /// same operators as every earlier triple.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareModel_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareModel_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Equality on two null UnityEngine.Object operands evaluates to true.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareModel_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality on the same null pair evaluates to false.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// AttributeCompareUnit conversion. Calling it directly only evaluates the conversion and
        /// the invoker calls, and returns nothing.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareUnit_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareUnit_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Same binary invoker instantiation as every equality method in the class. Deleting
            // one copy still leaves the type referenced by the others.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareUnit_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality of the AttributeCompareUnit triple, with operands typed
            // UnityEngine.Object and not the type in the name.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// AttributeCompareView conversion. The null operand gives a false result, just as in every
        /// other conversion method.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareView_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareView_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // To reference an operator declared on another type, the operands and the invoker's
            // type arguments would both have to use that type.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_AttributeCompareView_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // The two null operands make this != false.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// EquipmentInfo triple. [Preserve] acts on each method separately, so every method carries
        /// its own attribute.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_EquipmentInfo_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInfo_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Unity's == gives true for two nulls and also for a null compared with a destroyed
            // object.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInfo_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality for EquipmentInfo, mirroring the equality method above.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// EquipmentInventoryItem conversion. Only the method name differs from the other
        /// conversion methods; the operand type, invoker type and calls are the same.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryItem_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryItem_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Binary equality on default operands yields true.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryItem_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // The target-only Invoke call below references the same second overload as in the
            // other binary invokers.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// EquipmentInventoryModel conversion, yielding false for its null operand.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryModel_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryModel_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Equality in the EquipmentInventoryModel triple, on UnityEngine.Object operands.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryModel_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality for two nulls evaluates to false.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// EquipmentInventoryView conversion, following the unary pattern with a two-argument
        /// invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryView_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryView_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Two null operands compare equal under Unity's ==.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentInventoryView_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality counterpart, sharing its invoker instantiation with every other binary
            // method.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// EquipmentSlot triple, in the same conversion, equality, inequality order.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlot_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlot_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Evaluates Unity's == on default operands, giving true.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlot_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality on the same operands, giving false.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// EquipmentSlotMgrModel conversion. The null operand gives false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlotMgrModel_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlotMgrModel_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Binary equality, with the three-argument invoker typed to match.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlotMgrModel_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Negated comparison, false for two nulls.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// EquipmentSlotMgrView conversion, the same unary stub under another name.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlotMgrView_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlotMgrView_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Equality for the EquipmentSlotMgrView name, on UnityEngine.Object operands.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_EquipmentSlotMgrView_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality of that triple. Two nulls give false.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// SkillMgrModel triple. The public static signature lets the method be referenced without
        /// any AotStubs instance.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_SkillMgrModel_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_SkillMgrModel_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Unity's == on two nulls yields true here.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_SkillMgrModel_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // The != stub yields false for the same pair.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// SkillMgrView conversion. _value is null, so _result is false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_SkillMgrView_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_SkillMgrView_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Equality in the SkillMgrView triple, matching every other binary method.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_SkillMgrView_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // Inequality in that triple, false for two nulls.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        /// <summary>
        /// The last triple, under the TroopVisualizeModel name. Its conversion returns false for
        /// the null operand.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_TroopVisualizeModel_op_Implicit()
        {
            global::UnityEngine.Object _value = default;
            var _result = (bool)_value;
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _value);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_TroopVisualizeModel_op_Equality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // The final equality stub. Two null operands give true, and the invoker repeats the
            // shared binary instantiation.
            var _result = (_a == _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_UI_UI_TroopVisualizeModel_op_Inequality()
        {
            global::UnityEngine.Object _a = default;
            global::UnityEngine.Object _b = default;
            // The final inequality stub. Two null operands give false, the negation of the
            // equality result above.
            var _result = (_a != _b);
            var _invoker = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object, bool>(null);
            _invoker.Invoke(null, _a, _b);
            _invoker.Invoke(null);
        }
    }
}
