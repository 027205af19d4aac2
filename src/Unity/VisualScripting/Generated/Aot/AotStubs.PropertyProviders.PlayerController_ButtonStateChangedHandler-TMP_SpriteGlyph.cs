/*
 * Holds static stub methods, each marked [Preserve], that apply UnityEngine.Object's ==, != and
 * implicit bool operators to null operands. Each stub then builds a StaticFunctionInvoker closed
 * over UnityEngine.Object and bool and calls Invoke on it. Placing these operator calls and closed
 * generic types in compiled code gives an ahead-of-time compiler such as IL2CPP concrete code for
 * them, and [Preserve] keeps Unity's managed code stripping from removing the methods. The stubs
 * share no state, take no input, return nothing and need no call order. The method names carry
 * Rewired and TMPro type names, but every body works only on UnityEngine.Object and bool.
 */
namespace Unity.VisualScripting.Generated.Aot 
{
    using System;
    using UnityEngine.Scripting;
    using UnityEngine;
    using Unity.VisualScripting;

    [Preserve]
    public partial class AotStubs 
    {
        /// <summary>
        /// Equality stub: compares two null UnityEngine.Object references with ==, then sends the
        /// same operand types through a three-argument StaticFunctionInvoker. The name mentions
        /// ButtonStateChangedHandler, but only UnityEngine.Object and bool appear in the body.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_ButtonStateChangedHandler_op_Equality() 
        {
            // default of a reference type is null, so handler1 and handler2 both start as null and
            // no real object is created or loaded.
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            // UnityEngine.Object overloads ==, so this line compiles to a call of that operator
            // rather than a plain reference check. With both sides null it yields true. Nothing
            // reads the local, so the line matters only for the operator call it places in
            // compiled code; deleting it removes that call.
            var test127830552 = (handler1 == handler2);
;
            // Closes StaticFunctionInvoker over (UnityEngine.Object, UnityEngine.Object, bool),
            // which matches the operator's two operands and its bool result; the constructor
            // receives null.
            var invoker127830552 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Passes null as the target, followed by both operands, so Invoke is referenced with
            // typed arguments that match the invoker's generic parameters.
            invoker127830552.Invoke(null, handler1, handler2);
            // A second call that passes the target alone, so the stub also references Invoke with
            // a shorter argument list than the line above.
            invoker127830552.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, built like the equality stub above but with !=. The invoker keeps the
        /// type arguments (Object, Object, bool) because != also takes two operands and returns
        /// bool.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_ButtonStateChangedHandler_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            // Unity's != overload returns the negation of its ==, so null != null gives false
            // here; like the equality result, the local is never read.
            var test344800927 = (handler1 != handler2);
;
            // Same closed invoker type as in the equality stub. It is constructed again here so
            // that the method does not depend on any other stub.
            var invoker344800927 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker344800927.Invoke(null, handler1, handler2);
            invoker344800927.Invoke(null);
        }

        /// <summary>
        /// Implicit-conversion stub: casts one null UnityEngine.Object to bool, then uses a
        /// two-argument StaticFunctionInvoker for the single operand and the bool result.
        /// EnabledStateChangedHandler appears only in the method name.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_EnabledStateChangedHandler_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // The (bool) cast goes through UnityEngine.Object's implicit bool operator, which
            // reports whether the object exists. Trace: handler1 is null, so test306361031 becomes
            // false.
            var test306361031 = (bool)(handler1);
;
            // Type arguments (UnityEngine.Object, bool): one operand and one result, unlike the
            // three-argument invoker in the == and != stubs.
            var invoker306361031 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Target null plus the single operand, matching the two generic arguments.
            invoker306361031.Invoke(null, handler1);
            // Target only, giving this invoker a second argument list just as in the binary stubs.
            invoker306361031.Invoke(null);
        }

        /// <summary>
        /// Equality stub for EnabledStateChangedHandler. Apart from local names it matches the
        /// ButtonStateChangedHandler one line for line, so a change to the equality pattern has to
        /// be repeated in each copy.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_EnabledStateChangedHandler_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            // Under Unity's overload, null == null again evaluates to true.
            var test923640587 = (handler1 == handler2);
;
            var invoker923640587 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker923640587.Invoke(null, handler1, handler2);
            invoker923640587.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for EnabledStateChangedHandler, with the same shape as the other !=
        /// stubs.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerController_EnabledStateChangedHandler_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            // Evaluates to false because both operands are null.
            var test1022449152 = (handler1 != handler2);
;
            var invoker1022449152 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1022449152.Invoke(null, handler1, handler2);
            invoker1022449152.Invoke(null);
        }

        /// <summary>
        /// Implicit bool stub named after PlayerMouse ScreenPositionChangedHandler; it uses the
        /// single-operand invoker like the other conversion stubs.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerMouse_ScreenPositionChangedHandler_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // The null operand converts to false through the implicit bool operator.
            var test1779135574 = (bool)(handler1);
;
            var invoker1779135574 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker1779135574.Invoke(null, handler1);
            invoker1779135574.Invoke(null);
        }

        /// <summary>
        /// Equality stub for ScreenPositionChangedHandler; the two default operands compare equal,
        /// giving true.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerMouse_ScreenPositionChangedHandler_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test248402804 = (handler1 == handler2);
;
            var invoker248402804 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker248402804.Invoke(null, handler1, handler2);
            invoker248402804.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for ScreenPositionChangedHandler; the result is false for the two nulls.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_Rewired_Components_PlayerMouse_ScreenPositionChangedHandler_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test591631631 = (handler1 != handler2);
;
            var invoker591631631 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker591631631.Invoke(null, handler1, handler2);
            invoker591631631.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMPro HorizontalAlignmentOptions. Despite the name, the cast
        /// operand is a UnityEngine.Object, not an alignment value.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_HorizontalAlignmentOptions_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // Yields false, since handler1 holds no object.
            var test500240428 = (bool)(handler1);
;
            var invoker500240428 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker500240428.Invoke(null, handler1);
            invoker500240428.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after HorizontalAlignmentOptions; it compares two UnityEngine.Object
        /// nulls and gets true.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_HorizontalAlignmentOptions_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test360339135 = (handler1 == handler2);
;
            var invoker360339135 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker360339135.Invoke(null, handler1, handler2);
            invoker360339135.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after HorizontalAlignmentOptions, using the same three-argument
        /// invoker as its == neighbour.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_HorizontalAlignmentOptions_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test646129082 = (handler1 != handler2);
;
            var invoker646129082 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker646129082.Invoke(null, handler1, handler2);
            invoker646129082.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMPro TextAlignmentOptions, again working only on a null
        /// UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TextAlignmentOptions_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            var test237618491 = (bool)(handler1);
;
            // Two-argument invoker, because the conversion has one operand.
            var invoker237618491 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker237618491.Invoke(null, handler1);
            invoker237618491.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after TextAlignmentOptions; null == null gives true.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TextAlignmentOptions_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test1742827770 = (handler1 == handler2);
;
            var invoker1742827770 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1742827770.Invoke(null, handler1, handler2);
            invoker1742827770.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after TextAlignmentOptions; null != null gives false.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TextAlignmentOptions_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test467616941 = (handler1 != handler2);
;
            var invoker467616941 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker467616941.Invoke(null, handler1, handler2);
            invoker467616941.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_Character, using the same conversion pattern as the stubs
        /// above.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Character_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // The null handler converts to false.
            var test1330418499 = (bool)(handler1);
;
            var invoker1330418499 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker1330418499.Invoke(null, handler1);
            invoker1330418499.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after TMP_Character.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Character_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test1572573175 = (handler1 == handler2);
;
            var invoker1572573175 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1572573175.Invoke(null, handler1, handler2);
            invoker1572573175.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after TMP_Character.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Character_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test1651657106 = (handler1 != handler2);
;
            var invoker1651657106 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1651657106.Invoke(null, handler1, handler2);
            invoker1651657106.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_Dropdown DropdownEvent; the body never names a dropdown
        /// type.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Dropdown_DropdownEvent_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // The result is false for the null operand, and nothing reads it.
            var test29002748 = (bool)(handler1);
;
            var invoker29002748 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker29002748.Invoke(null, handler1);
            invoker29002748.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after DropdownEvent, with two null operands and a true result.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Dropdown_DropdownEvent_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test390177880 = (handler1 == handler2);
;
            var invoker390177880 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker390177880.Invoke(null, handler1, handler2);
            invoker390177880.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after DropdownEvent, with a false result.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Dropdown_DropdownEvent_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test1397085619 = (handler1 != handler2);
;
            var invoker1397085619 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1397085619.Invoke(null, handler1, handler2);
            invoker1397085619.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_Dropdown OptionDataList.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Dropdown_OptionDataList_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // A null UnityEngine.Object cast to bool, which gives false.
            var test2142058593 = (bool)(handler1);
;
            var invoker2142058593 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker2142058593.Invoke(null, handler1);
            invoker2142058593.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after OptionDataList.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Dropdown_OptionDataList_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test1210313609 = (handler1 == handler2);
;
            var invoker1210313609 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1210313609.Invoke(null, handler1, handler2);
            invoker1210313609.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after OptionDataList.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Dropdown_OptionDataList_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test383593832 = (handler1 != handler2);
;
            var invoker383593832 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker383593832.Invoke(null, handler1, handler2);
            invoker383593832.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_FontWeightPair; the operand is still a UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_FontWeightPair_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            var test808711401 = (bool)(handler1);
;
            // Closed over (UnityEngine.Object, bool), the same instantiation that every conversion
            // stub in this class builds.
            var invoker808711401 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker808711401.Invoke(null, handler1);
            invoker808711401.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after TMP_FontWeightPair.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_FontWeightPair_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test478250032 = (handler1 == handler2);
;
            var invoker478250032 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker478250032.Invoke(null, handler1, handler2);
            invoker478250032.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after TMP_FontWeightPair.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_FontWeightPair_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test113522495 = (handler1 != handler2);
;
            var invoker113522495 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker113522495.Invoke(null, handler1, handler2);
            invoker113522495.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_GlyphPairAdjustmentRecord.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_GlyphPairAdjustmentRecord_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // The null operand converts to false.
            var test310488966 = (bool)(handler1);
;
            var invoker310488966 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker310488966.Invoke(null, handler1);
            invoker310488966.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after TMP_GlyphPairAdjustmentRecord; the result is true.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_GlyphPairAdjustmentRecord_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test204151391 = (handler1 == handler2);
;
            var invoker204151391 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker204151391.Invoke(null, handler1, handler2);
            invoker204151391.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after TMP_GlyphPairAdjustmentRecord; the result is false.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_GlyphPairAdjustmentRecord_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test1861061924 = (handler1 != handler2);
;
            var invoker1861061924 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1861061924.Invoke(null, handler1, handler2);
            invoker1861061924.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_InputField OnChangeEvent. From here on, default is written
        /// without a space before the parenthesis, which the compiler treats the same way.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_OnChangeEvent_op_Implicit() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);

            // Gives false, because handler1 is null.
            var test610298132 = (bool)(handler1);
;
            var invoker610298132 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker610298132.Invoke(null, handler1);
            invoker610298132.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after OnChangeEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_OnChangeEvent_op_Equality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test1244059666 = (handler1 == handler2);
;
            var invoker1244059666 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1244059666.Invoke(null, handler1, handler2);
            invoker1244059666.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after OnChangeEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_OnChangeEvent_op_Inequality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test565953963 = (handler1 != handler2);
;
            var invoker565953963 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker565953963.Invoke(null, handler1, handler2);
            invoker565953963.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_InputField SelectionEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_SelectionEvent_op_Implicit() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);

            var test680251195 = (bool)(handler1);
;
            // Single-operand invoker; the first Invoke passes the operand and the second passes
            // only the target.
            var invoker680251195 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker680251195.Invoke(null, handler1);
            invoker680251195.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after SelectionEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_SelectionEvent_op_Equality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test1551515499 = (handler1 == handler2);
;
            var invoker1551515499 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1551515499.Invoke(null, handler1, handler2);
            invoker1551515499.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after SelectionEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_SelectionEvent_op_Inequality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test1843408072 = (handler1 != handler2);
;
            var invoker1843408072 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1843408072.Invoke(null, handler1, handler2);
            invoker1843408072.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_InputField SubmitEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_SubmitEvent_op_Implicit() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);

            // The null operand converts to false.
            var test1313645964 = (bool)(handler1);
;
            var invoker1313645964 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker1313645964.Invoke(null, handler1);
            invoker1313645964.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after SubmitEvent, comparing two nulls to true.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_SubmitEvent_op_Equality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test667692274 = (handler1 == handler2);
;
            var invoker667692274 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker667692274.Invoke(null, handler1, handler2);
            invoker667692274.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after SubmitEvent, giving false.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_SubmitEvent_op_Inequality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test110241481 = (handler1 != handler2);
;
            var invoker110241481 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker110241481.Invoke(null, handler1, handler2);
            invoker110241481.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_InputField TextSelectionEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_TextSelectionEvent_op_Implicit() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);

            var test1418125644 = (bool)(handler1);
;
            var invoker1418125644 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker1418125644.Invoke(null, handler1);
            invoker1418125644.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after TextSelectionEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_TextSelectionEvent_op_Equality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test1325665479 = (handler1 == handler2);
;
            var invoker1325665479 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1325665479.Invoke(null, handler1, handler2);
            invoker1325665479.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after TextSelectionEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_TextSelectionEvent_op_Inequality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test137179284 = (handler1 != handler2);
;
            var invoker137179284 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker137179284.Invoke(null, handler1, handler2);
            invoker137179284.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_InputField TouchScreenKeyboardEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_TouchScreenKeyboardEvent_op_Implicit() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);

            // Like every conversion stub here, the null operand yields false.
            var test52212769 = (bool)(handler1);
;
            var invoker52212769 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker52212769.Invoke(null, handler1);
            invoker52212769.Invoke(null);
        }
        /// <summary>
        /// Equality stub named after TouchScreenKeyboardEvent; it has the same body shape as the
        /// other == stubs.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_TouchScreenKeyboardEvent_op_Equality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test819330562 = (handler1 == handler2);
;
            var invoker819330562 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker819330562.Invoke(null, handler1, handler2);
            invoker819330562.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after TouchScreenKeyboardEvent.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_InputField_TouchScreenKeyboardEvent_op_Inequality() 
        {
            UnityEngine.Object handler1 = default(UnityEngine.Object);
            UnityEngine.Object handler2 = default(UnityEngine.Object);

            var test1104709927 = (handler1 != handler2);
;
            var invoker1104709927 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker1104709927.Invoke(null, handler1, handler2);
            invoker1104709927.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_SpriteCharacter; default is written with a space again,
        /// with no effect on the code.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_SpriteCharacter_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // A null UnityEngine.Object converts to false.
            var test1246155140 = (bool)(handler1);
;
            var invoker1246155140 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker1246155140.Invoke(null, handler1);
            invoker1246155140.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after TMP_SpriteCharacter.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_SpriteCharacter_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test675334169 = (handler1 == handler2);
;
            var invoker675334169 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker675334169.Invoke(null, handler1, handler2);
            invoker675334169.Invoke(null);
        }

        /// <summary>
        /// Inequality stub named after TMP_SpriteCharacter.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_SpriteCharacter_op_Inequality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            var test2034898473 = (handler1 != handler2);
;
            var invoker2034898473 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker2034898473.Invoke(null, handler1, handler2);
            invoker2034898473.Invoke(null);
        }

        /// <summary>
        /// Implicit stub named after TMP_SpriteGlyph, using the same one-operand conversion
        /// pattern.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_SpriteGlyph_op_Implicit() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);

            // handler1 is null, so the cast yields false.
            var test459134986 = (bool)(handler1);
;
            // Closed over (UnityEngine.Object, bool) like the other conversion invokers.
            var invoker459134986 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker459134986.Invoke(null, handler1);
            invoker459134986.Invoke(null);
        }

        /// <summary>
        /// Equality stub named after TMP_SpriteGlyph, the last method in this part of the class.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_SpriteGlyph_op_Equality() 
        {
            UnityEngine.Object handler1 = default (UnityEngine.Object);
            UnityEngine.Object handler2 = default (UnityEngine.Object);

            // Unity's == on two nulls gives true; the local is never read.
            var test906906533 = (handler1 == handler2);
;
            var invoker906906533 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Typed call with a null target and both operands.
            invoker906906533.Invoke(null, handler1, handler2);
            // Target-only call, the second argument list for this invoker.
            invoker906906533.Invoke(null);
        }
    }
}
