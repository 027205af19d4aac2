/*
 * References UnityEngine.Object's equality, inequality and bool-conversion operators, each both as
 * a direct operator call and through a Visual Scripting StaticFunctionInvoker instantiation, so
 * that an ahead-of-time compiled build contains code for them. Each method declares null
 * UnityEngine.Object locals, applies one operator, then builds an invoker with a default method
 * and calls two of its Invoke overloads with a null target. The methods share no state, and none
 * depends on another being called first. Every body uses UnityEngine.Object as its operand type
 * whatever type its name mentions, so stubs with the same operator suffix reference the same
 * instantiations.
 */
using System;
using Unity.VisualScripting;
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// PreserveAttribute tells Unity's managed code stripping to keep this method. That keeps
        /// the operator and invoker references in its body in the build, even though nothing in
        /// this class calls it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_GameCameraLockItem_op_Equality()
        {
            // Both operands start as null, so the stub needs no live scene object, and
            // UnityEngine.Object's overloaded comparison accepts null on either side.
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // With both locals null, a == b traces to true. Because both static types are
            // UnityEngine.Object, the compiler binds the class's overloaded equality operator
            // rather than a plain reference comparison.
            bool result = a == b;
        
            // The type arguments list the two parameter types first and the bool return type last,
            // matching the operator's signature. default supplies a null method to the
            // constructor.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // The first argument is the target, null because the operator is static, followed by
            // the two operator arguments in the order of the generic parameters.
            invoker.Invoke(null, a, b);
            // The target-only overload is referenced as well, so both of these Invoke entry points
            // on this generic instantiation appear in compiled code.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Mirrors the equality stub above with != in place of ==. Both operators take two
        /// UnityEngine.Object values and return bool, so the invoker instantiation is the same.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_GameCameraLockItem_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // Both locals are null, so a != b traces to false, the opposite of the true seen in
            // the equality stub.
            bool result = a != b;
        
            // Nothing in these type arguments tells != apart from ==, because both operators share
            // one signature.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Although the name mentions another type, the operand is UnityEngine.Object, so this
        /// references the base class's conversion to bool.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_GamePauseItem_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            // The cast binds UnityEngine.Object's implicit bool operator, which is true only for
            // an object that exists. With a null, the result traces to false.
            bool result = ((bool)a);
        
            // A single-parameter invoker, with UnityEngine.Object in and bool out, matching the
            // conversion's one operand.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // Null target for the static conversion, then a as its only argument.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Same body as the GameCameraLockItem equality stub, so both reference one identical
        /// StaticFunctionInvoker instantiation.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_GamePauseItem_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // If a were assigned a live object while b stayed null, this would trace to false
            // instead of true.
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality counterpart for this name; its comparison, invoker and both calls match the
        /// GameCameraLockItem inequality stub exactly.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_GamePauseItem_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Of the three stubs per name, the conversion stub is the one whose invoker takes a single
        /// operand rather than two.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_ResolustionSwitch_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            // Traces to false for the null local; a live, undestroyed object in a would make it
            // true.
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The operand type is the base UnityEngine.Object here as well, not a type derived from
        /// it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_ResolustionSwitch_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            // Arguments follow the order of the generic parameters: a fills the first
            // UnityEngine.Object slot and b the second.
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UI_ResolustionSwitch_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // != is true when the sides differ, that is, one null and one live object, or two
            // distinct live objects. Here both are null, so it traces to false.
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Another group of three begins here, in the order conversion, equality, inequality, each
        /// built the same way as the groups above.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_EnableGameObjectAfterSeconds_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            // (bool)a spells out the same conversion that a test such as if (a) would apply
            // implicitly to a UnityEngine.Object.
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_EnableGameObjectAfterSeconds_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // The equality operator is an ordinary static method call, so the compiler emits a
            // call here even though both operands are null.
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_EnableGameObjectAfterSeconds_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// No state crosses from one stub to the next. Each declares fresh locals and a fresh
        /// invoker, so removing or reordering stubs leaves the others unchanged.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_ButtonImageTransition_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            // The invoker is a local that is not stored anywhere, so it exists only for the two
            // Invoke calls that follow.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_ButtonImageTransition_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // Trace: null == null gives true, the same result every equality stub in this class
            // produces.
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_ButtonImageTransition_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// As in every conversion stub, the invoker's first type argument is the operand type and
        /// its last is the bool result.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomUnitListLoader_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stubs differ only in name; this body matches the others line for line.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomUnitListLoader_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomUnitListLoader_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Adding a group for another type follows this three-method pattern. The body needs no
        /// change beyond the method name, because the operands stay UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomUnitSetItem_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomUnitSetItem_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // Replacing UnityEngine.Object with a derived type here would still bind the base
            // operator when the derived type declares none.
            bool result = a == b;
        
            // Changing these type arguments to a derived type would reference a different generic
            // instantiation from the one the other stubs share.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomUnitSetItem_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Method names are labels only; nothing in this class refers to a stub by its name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UnitManagementPreferences_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            // Traces to false, the value every conversion stub in this class computes for its null
            // operand.
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UnitManagementPreferences_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // Trace: both null, so true.
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_UnitManagementPreferences_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The bodies in this group repeat the earlier groups; only the type named in the method
        /// name changes.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_HitEffectConfig_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_HitEffectConfig_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // The result local is a bool and takes the operator's return directly, with no further
            // conversion.
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_HitEffectConfig_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            // Trace: both null, so false.
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The underscore joining WFCAdditionProcessor and Gate is part of the method name, and the
        /// body is the standard conversion stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdditionProcessor_Gate_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            // The arguments passed are the target and one operand, matching the invoker's single
            // UnityEngine.Object parameter.
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdditionProcessor_Gate_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdditionProcessor_Gate_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Methods are static and take no parameters, so each can be referenced without an AotStubs
        /// instance.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_BarrackUnitList_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_BarrackUnitList_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_BarrackUnitList_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Another group of three follows, with its conversion, equality and inequality bodies
        /// matching the earlier ones.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdaptiveTile_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdaptiveTile_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdaptiveTile_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This group also uses UnityEngine.Object operands and the same one- and two-parameter
        /// invoker shapes.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomButtonAdditionalDataSettings_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomButtonAdditionalDataSettings_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomButtonAdditionalDataSettings_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The conversion stub here builds the same StaticFunctionInvoker&lt;UnityEngine.Object,
        /// bool&gt; instantiation as the conversion stubs above.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdditionDataSettings_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdditionDataSettings_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdditionDataSettings_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// As in the other conversion stubs, both Invoke calls use a null target, because the
        /// operator is static.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdjacencyDataSetting_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdjacencyDataSetting_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCAdjacencyDataSetting_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Same three-part pattern: a direct operator use, a constructed invoker, then the
        /// argument-taking and target-only Invoke calls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCConfigPrefabList_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCConfigPrefabList_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCConfigPrefabList_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The conversion here is the same base-class operator, whatever the type in the name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCGrassTileMarker_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCGrassTileMarker_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCGrassTileMarker_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Each stub keeps its own null locals, so no stub's results depend on another's.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCMarginTileDataSetting_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCMarginTileDataSetting_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCMarginTileDataSetting_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// This group, like the others, pairs the direct operator call with its invoker form in one
        /// method body.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomInspectorShareDataSetting_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            bool result = ((bool)a);
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomInspectorShareDataSetting_op_Equality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a == b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CustomInspectorShareDataSetting_op_Inequality()
        {
            UnityEngine.Object a = null;
            UnityEngine.Object b = null;
        
            bool result = a != b;
        
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a, b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// The final stub in this class covers only the bool conversion, with no equality or
        /// inequality companions following it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_WFCShareDataSetting_op_Implicit()
        {
            UnityEngine.Object a = null;
        
            // With a null, the cast traces to false through UnityEngine.Object's existence check.
            bool result = ((bool)a);
        
            // A single-parameter instantiation, the same one every conversion stub above
            // constructs.
            var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);
            invoker.Invoke(null, a);
            // The target-only overload is reached again, completing the pair of Invoke references
            // for this conversion.
            invoker.Invoke(null);
        }
    }
}
