/*
 * Keeps UnityEngine.Object's bool conversion, equality and inequality operators, and the Visual
 * Scripting StaticFunctionInvoker types closed over them, from being stripped out of ahead-of-time
 * builds. Each listed component gets parameterless static stubs. A bool conversion stub names the
 * conversion and builds a one-operand invoker, while an equality or inequality stub names its
 * operator and builds a two-operand invoker. No stub reads or writes a field, takes input, or
 * depends on another stub, so no call order is needed. They do their job by being compiled and
 * marked [Preserve], and every value they compute is thrown away. Twenty components are listed:
 * nineteen have all three stubs, and the last has only the bool conversion.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    /// <summary>
    /// Unity's managed code stripping removes methods that nothing in the build calls. The
    /// [Preserve] attribute on the class and on each method keeps these stubs. What the stubs
    /// reference is kept too, so the operators and invoker types they touch survive ahead-of-time
    /// builds where graphs reach them only through reflection.
    /// </summary>
    [Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// The prefix of each stub name is the component it was listed for, and the suffix is the
        /// operator's metadata name: op_Implicit, op_Equality or op_Inequality. The body depends
        /// only on the suffix.
        /// </summary>
        [Preserve]
        public static void GameSuccessFailure_op_Implicit()
        {
            // The explicit cast goes through UnityEngine.Object's implicit bool operator, and that
            // reference keeps op_Implicit from being stripped. That operator is false for a null
            // reference and for a destroyed object. Here default(UnityEngine.Object) is null, so
            // the result is false, and it is discarded.
            bool __unused__ = (bool)default(UnityEngine.Object);
            // The constructor receives null because the invoker only needs to exist as a closed
            // generic type at build time. Under ahead-of-time compilation, a generic type over
            // specific type arguments has no code unless some compiled code names that
            // instantiation. Constructing StaticFunctionInvoker<UnityEngine.Object, bool> here is
            // that mention.
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // This passes the typed argument so the strongly typed Invoke overload is compiled for
            // UnityEngine.Object and bool. The default value is null, and the returned bool is
            // ignored.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            // Passing only the target resolves to a different Invoke overload than the
            // two-argument call above, since the argument counts differ. Keeping both lines pulls
            // both signatures into the build. Dropping either one leaves that overload without
            // compiled code for this instantiation.
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Keeps UnityEngine.Object's == operator and the two-operand invoker closed over it. The
        /// body names no member of the listed component, so it compiles the same whether or not
        /// that component exists in the project.
        /// </summary>
        [Preserve]
        public static void GameSuccessFailure_op_Equality()
        {
            // The locals are typed UnityEngine.Object rather than the component named in the
            // method. The operators are declared on UnityEngine.Object, and every component
            // inherits them instead of declaring its own.
            UnityEngine.Object v0 = default(UnityEngine.Object);
            // default of a class type is null, so both locals hold null, and no UnityEngine.Object
            // instance is created or looked up.
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // The == binds to UnityEngine.Object's overloaded operator only because both operands
            // are statically typed UnityEngine.Object. If either local were retyped to object, C#
            // would pick reference equality, and op_Equality would no longer be referenced or
            // kept.
            bool __unused__ = v0 == v1;
            // The two-parameter invoker is a different closed generic type from the one in the
            // bool conversion stubs, so it needs its own construction here. Its type arguments
            // must match the operator signature exactly: two UnityEngine.Object operands and a
            // bool result.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both operands are null, so the equality operator would report them equal. Only the
            // call's presence matters for the build; the return value is never read.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            // With only the target given, this call binds to the other Invoke overload, as in the
            // bool conversion stubs. Both overloads of the two-parameter invoker are kept this
            // way.
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Keeps UnityEngine.Object's != operator. Its body differs from the equality stub only in
        /// the operator token, and it builds the same two-operand invoker type.
        /// </summary>
        [Preserve]
        public static void GameSuccessFailure_op_Inequality()
        {
            // Both locals are typed UnityEngine.Object for the same binding reason given for ==.
            // Since != is resolved on its own, that typing has to hold here too.
            UnityEngine.Object v0 = default(UnityEngine.Object);
            // The second null local supplies the right-hand operand. The operator takes two
            // UnityEngine.Object parameters, and the invoker's first two type arguments mirror
            // them.
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // != compiles to its own op_Inequality method, separate from op_Equality, so it needs
            // its own reference to be kept. Keeping == does not keep != as well.
            bool __unused__ = v0 != v1;
            // This constructs the same closed type as the equality stub above. One construction
            // anywhere makes the instantiation exist, but repeating it in each stub lets any
            // single stub be deleted without taking the invoker code with it.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both arguments are null, so inequality would be false. The value is discarded; the
            // call exists so the typed overload gets compiled.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            // The two Invoke calls do not depend on each other, so swapping their order would
            // still name both overloads.
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// This body is the same, line for line, as GameSuccessFailure_op_Implicit. The operator
        /// and invoker type stay in the build as long as any one stub of this kind remains.
        /// Deleting a single stub changes nothing by itself; deleting every stub of a kind lets
        /// that code be stripped.
        /// </summary>
        [Preserve]
        public static void ResultAndStatistic_Manager_op_Implicit()
        {
            // The cast finds op_Implicit through the operand's static type alone, so this line is
            // the same whichever component the stub is listed for.
            bool __unused__ = (bool)default(UnityEngine.Object);
            // Type arguments run operand first and result last: UnityEngine.Object goes in and
            // bool comes out, which is the conversion operator's own signature.
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // default(UnityEngine.Object) gives the argument a static type, and that type is what
            // picks the typed overload. The value passed is null either way.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            // A static function has no instance, so the target is null in this call and in every
            // other Invoke call of these stubs.
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// This is the same as every other op_Equality stub. The component name only records which
        /// type the entry belongs to, since the compiled reference is to UnityEngine.Object's
        /// operator.
        /// </summary>
        [Preserve]
        public static void ResultAndStatistic_Manager_op_Equality()
        {
            // Traced with these inputs, v0 == v1 compares null with null and gives true. If v0
            // held a live object while v1 stayed null, it would give false.
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // The result goes into a local because a bare v0 == v1 on its own is not a valid C#
            // statement. The local's name means nothing to the compiler.
            bool __unused__ = v0 == v1;
            // The type arguments read as two operands and then one result. That order must match
            // the operator, which takes two UnityEngine.Object values and returns bool.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // There are three arguments: the null target, then the two typed operands in the
            // operator's parameter order.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Method names within a class must be unique, so the component prefix is all that
        /// separates this stub from the other inequality stubs, whose bodies are identical.
        /// </summary>
        [Preserve]
        public static void ResultAndStatistic_Manager_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // Traced with these inputs, null != null gives false. With a live object on one side
            // and null on the other, it gives true.
            bool __unused__ = v0 != v1;
            // Each local lives only inside its method, so the same variable names recur in every
            // stub without clashing.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Each bool conversion stub builds its own one-operand invoker and shares no field or
        /// instance with any other stub. They can run, or never run, in any order.
        /// </summary>
        [Preserve]
        public static void MercenaryInventoryAutoAdd_op_Implicit()
        {
            // UnityEngine.Object is written out in full because the file also imports System,
            // where Object names System.Object. A bare Object here would be an ambiguous reference
            // and would not compile.
            bool __unused__ = (bool)default(UnityEngine.Object);
            // The invoker is assigned before either Invoke call, because both calls go through
            // this one local and C# requires it to be definitely assigned first.
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// A comparison between two instances of this component binds to the same operator
        /// inherited from UnityEngine.Object, so this stub covers it.
        /// </summary>
        [Preserve]
        public static void MercenaryInventoryAutoAdd_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // If v0 were retyped to the component type and v1 left as UnityEngine.Object, == would
            // still bind to UnityEngine.Object's operator through the implicit upcast, so the kept
            // method would not change.
            bool __unused__ = v0 == v1;
            // An invoker closed over the component's own type instead of UnityEngine.Object would
            // be a separate generic instantiation and would not cover the operator declared on
            // UnityEngine.Object.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Like every stub, this one takes no parameters and returns void, so no caller can pass
        /// data in or read a result out.
        /// </summary>
        [Preserve]
        public static void MercenaryInventoryAutoAdd_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The operands are passed in the same v0-then-v1 order the operator uses, though with
            // both null the order cannot change the result.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// This names the same operator and one-operand invoker as every stub ending in
        /// op_Implicit. The only difference is the method name.
        /// </summary>
        [Preserve]
        public static void MercenaryLevelData_op_Implicit()
        {
            // Traced: a null operand gives false, and a live object gives true.
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // This call has two arguments, target and operand, matching the one-parameter
            // operator. The two-operand stubs pass three.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The methods are public static, so nothing has to create an AotStubs instance to reach
        /// them.
        /// </summary>
        [Preserve]
        public static void MercenaryLevelData_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// If the invoker's type arguments were changed in one stub only, that stub would name a
        /// different closed type while the rest kept the old one.
        /// </summary>
        [Preserve]
        public static void MercenaryLevelData_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The body is the same as every bool conversion stub. Only the name prefix has to stay
        /// unique among the class's methods.
        /// </summary>
        [Preserve]
        public static void MercenaryLevelMgr_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Like the other equality stubs, this one allocates only the invoker, and both operands
        /// stay null throughout.
        /// </summary>
        [Preserve]
        public static void MercenaryLevelMgr_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// != and == are separate methods in metadata. Deleting this stub while keeping the
        /// equality stubs still leaves != in the build, as long as another inequality stub remains.
        /// </summary>
        [Preserve]
        public static void MercenaryLevelMgr_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The Temp_ prefix is part of the listed component's name and is kept as it stands. The
        /// body depends on nothing in that name.
        /// </summary>
        [Preserve]
        public static void Temp_GFusionAutoHideUI_op_Implicit()
        {
            // The conversion has only one operand, which is why these stubs declare no locals and
            // cast the default value directly.
            bool __unused__ = (bool)default(UnityEngine.Object);
            // (bool)null alone would not compile, because a bare null has no type to look a
            // conversion up on. The invoker line likewise needs its operand type spelled out as a
            // type argument.
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void Temp_GFusionAutoHideUI_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // Compiled against UnityEngine.Object, this comparison is the same for any component.
            // Only the enclosing method name records which entry it is.
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void Temp_GFusionAutoHideUI_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // null != null is false under UnityEngine.Object's operator, the same as plain
            // reference inequality gives for two null references.
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The invoker here is the same closed type as in each other op_Implicit stub, so the
        /// number of such stubs does not change which generic instantiations exist.
        /// </summary>
        [Preserve]
        public static void UI_MercenaryTavernItem_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Declaration order of methods in a class does not affect compilation, so this stub can be
        /// moved anywhere in the class without effect.
        /// </summary>
        [Preserve]
        public static void UI_MercenaryTavernItem_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// A new entry for another component would follow this same three-stub pattern, with a name
        /// prefix not already used in the class.
        /// </summary>
        [Preserve]
        public static void UI_MercenaryTavernItem_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void UI_ListHealingItem_op_Implicit()
        {
            // The cast uses explicit syntax on an implicit operator. C# allows that and calls the
            // same op_Implicit method.
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void UI_ListHealingItem_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // v0 is read before v1, then the operator runs. Both reads are of null locals, so
            // there is no side effect whose order could matter.
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void UI_ListHealingItem_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// This stub takes no arguments and reads no state, so it behaves the same on every call.
        /// </summary>
        [Preserve]
        public static void MivadorCastle_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The equality and inequality stubs build the same invoker type because both operators
        /// share one signature: two UnityEngine.Object values to bool.
        /// </summary>
        [Preserve]
        public static void MivadorCastle_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void MivadorCastle_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // Traced further: a live object compared with itself by != gives false, because both
            // sides refer to the same object.
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The body names nothing of the listed component, only UnityEngine.Object and the invoker.
        /// </summary>
        [Preserve]
        public static void UpdateMaterialPercent_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The bool from this typed call is not stored, unlike the operator result above,
            // because a method call is already a valid statement on its own.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void UpdateMaterialPercent_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void UpdateMaterialPercent_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Removing [Preserve] from this method alone would let it be stripped, since nothing shown
        /// calls it. Other bool conversion stubs would still name the operator.
        /// </summary>
        [Preserve]
        public static void MivadorButton_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            // The null constructor argument only has to compile. The build keeps the invoker's
            // code because this constructor call names the closed type.
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void MivadorButton_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void MivadorButton_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// This entry has the standard three stubs, in the same conversion, equality, inequality
        /// order as the others, though that order carries no meaning.
        /// </summary>
        [Preserve]
        public static void MivadorDialog_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void MivadorDialog_op_Equality()
        {
            // Both locals are null, so this comparison cannot fail or throw on a missing object.
            // The operator only has to be named.
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void MivadorDialog_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The bool conversion a graph uses on this component is UnityEngine.Object's own, so this
        /// stub keeps nothing specific to the component.
        /// </summary>
        [Preserve]
        public static void MivadorMouseEventAnimator_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void MivadorMouseEventAnimator_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // Worked case for this operator: two nulls give true, and a live object against null
            // gives false.
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void MivadorMouseEventAnimator_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// These three stubs cover the depth buffer component. Like the others, they reference only
        /// UnityEngine.Object's operators, so their bodies do not change with the component's own
        /// members.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_EnableDepthBuffer_op_Implicit()
        {
            // The conversion line is the same as in every op_Implicit stub. Nothing in it refers
            // to the listed type.
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_EnableDepthBuffer_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // Worked case: a live object compared with itself gives true, and compared with null
            // gives false.
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_EnableDepthBuffer_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// An inspector type is listed here the same way as a runtime component. The stub body is
        /// identical to the rest because only the shared UnityEngine.Object operators are
        /// referenced.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_EnableDepthBufferInspector_op_Implicit()
        {
            // The invoker's type arguments stay UnityEngine.Object and bool here too, because the
            // operator kept is the base type's and not one declared on the inspector type.
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_EnableDepthBufferInspector_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_EnableDepthBufferInspector_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// This entry keeps the same operators as the others. Its stubs are independent of the
        /// depth buffer and inspector stubs above them.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_StylizedWater_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_StylizedWater_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            // If v1 were replaced by the null literal, the comparison would still compile against
            // UnityEngine.Object's operator, but the two typed locals keep the pattern shared by
            // every stub.
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_StylizedWater_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Each of these stubs would compile on its own in an otherwise empty class, because it
        /// uses only UnityEngine.Object, bool and the invoker.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterBlur_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterBlur_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The second and third arguments are typed default values, so they select the
            // two-operand overload by static type, as in the conversion stubs.
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterBlur_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// This inspector entry has the same three stubs as the runtime entries, and its bodies
        /// name nothing from the inspector type.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterBlurInspector_op_Implicit()
        {
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterBlurInspector_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterBlurInspector_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            // This constructs the same two-operand invoker as every equality and inequality stub,
            // so removing only this line would not drop that instantiation from the build.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The resources type gets the same three stubs. Any UnityEngine.Object subtype used in a
        /// graph relies on these same inherited operators.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterResources_op_Implicit()
        {
            // The conversion kept here gives false for a null reference, so it matches the
            // behaviour of every other op_Implicit stub for unset values.
            bool __unused__ = (bool)default(UnityEngine.Object);
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The equality stub for this entry follows the same binding rule as the others: both
        /// locals typed UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterResources_op_Equality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 == v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// The inequality stub for this entry is the last one in the class. The bool conversion
        /// stub that follows has no inequality partner.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterResources_op_Inequality()
        {
            UnityEngine.Object v0 = default(UnityEngine.Object);
            UnityEngine.Object v1 = default(UnityEngine.Object);
            bool __unused__ = v0 != v1;
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object), default(UnityEngine.Object));
            __unusedInvoker1__.Invoke(null);
        }
        /// <summary>
        /// Only the bool conversion is listed for this component. Its equality and inequality still
        /// work in graphs, because those operators belong to UnityEngine.Object and the stubs above
        /// already keep them.
        /// </summary>
        [Preserve]
        public static void StylizedWaterShader_StylizedWaterShadowCaster_op_Implicit()
        {
            // This is one of the places this conversion is named. Every earlier op_Implicit stub
            // names it as well.
            bool __unused__ = (bool)default(UnityEngine.Object);
            // This is built exactly as in GameSuccessFailure_op_Implicit: one operand type, one
            // result type and a null constructor argument.
            StaticFunctionInvoker<UnityEngine.Object, bool> __unusedInvoker1__ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            __unusedInvoker1__.Invoke(null, default(UnityEngine.Object));
            // This is the class's last call. Like the others, it passes only the null target, and
            // any result is ignored.
            __unusedInvoker1__.Invoke(null);
        }
    }
}
