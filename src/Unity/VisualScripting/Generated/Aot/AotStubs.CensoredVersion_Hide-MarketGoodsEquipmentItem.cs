/*
 * Gives an ahead-of-time compiler concrete, never-executed uses of UnityEngine.Object's bool
 * conversion, == and != operators, and of the closed StaticFunctionInvoker types that would wrap
 * them when a graph calls these operators through reflection. Each listed component gets three
 * public static methods named Mivador_<component>_op_<operator>, and every body follows the same
 * steps: declare null UnityEngine.Object locals, apply the operator directly, construct an invoker
 * from a null MethodInfo, then call it through two Invoke overloads. The methods share no state,
 * take no inputs and need no call order. The Preserve attribute keeps each body through stripping
 * so that the references inside it reach native code generation.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using System.Reflection;
    using Unity.VisualScripting;

    /// <summary>
    /// This class exists for Ahead-of-Time platforms (such as IL2CPP) to generate additional member invokers and
    /// constructor invokers that can't be inferred statically because using a closed generic type is only done
    /// via reflection. <see cref="AotStubs"/> will never be called; it's just a trick for IL2CPP to see what code
    /// should be generated for Ahead-of-Time platforms.
    /// </summary>
    public partial class AotStubs
    {
        /// <summary>
        /// Stub for the implicit UnityEngine.Object to bool conversion. The body references the
        /// operator and also the invoker type a graph would use to reach it by reflection, so
        /// native code exists for both the direct and the reflective path.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CensoredVersion_Hide_op_Implicit()
        {
            // Declared as UnityEngine.Object rather than as a component type, so the conversion
            // below binds to the operator that UnityEngine.Object declares. Casting default to a
            // reference type yields null.
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            // The explicit cast calls UnityEngine.Object's implicit bool operator, which yields
            // true only for a live, non-destroyed object. Without the typed local, (bool)default
            // would just be the constant false and would reference no operator at all.
            bool result0 = (bool)arg0;
            // Type arguments follow the operator's signature, with the parameter first and the
            // bool result last. The cast gives the null literal the MethodInfo type, so the
            // constructor taking a method is the one that binds.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            // The leading null stands where a target instance would go, because the wrapped
            // operator is static; arg0 is the operator's single argument.
            func.Invoke(null, arg0);
            // A call with only the leading argument binds to a different Invoke overload, so code
            // for that entry point of this closed type is referenced too.
            func.Invoke(null);
        }

        /// <summary>
        /// Stub for UnityEngine.Object's overloaded equality operator, which takes two objects and
        /// returns bool.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CensoredVersion_Hide_op_Equality()
        {
            // Both operands are declared as UnityEngine.Object, so == resolves to Unity's overload
            // instead of plain reference comparison.
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // Unity's == treats a destroyed object as equal to null, whereas reference comparison
            // would not. That is why the overload itself has to be referenced and not object
            // equality.
            bool result0 = arg0 == arg1;
            // This closed type has two parameter types plus the bool result, so it is a different
            // instantiation from the one-parameter invoker above and has to be named separately.
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Null for the static target, then the left and right operands in the order the
            // operator declares them.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stub for the inequality operator. Its signature, (Object, Object) to bool, matches
        /// equality, so it closes StaticFunctionInvoker over exactly the same three type arguments.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_CensoredVersion_Hide_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // With Object operands, != binds to UnityEngine.Object's inequality overload, which
            // returns the opposite of its == for the same pair. For these two nulls it would give
            // false.
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Same two-operand call shape as the equality stub; the operator is fixed only by the
            // MethodInfo, which is null here.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_Decoration follow: truth test, equality and inequality with the same
        /// bodies as above. They are typed as UnityEngine.Object, so they force the same two
        /// invoker instantiations.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Decoration_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            // The conversion is written as an explicit cast even though it is declared implicit;
            // either form compiles to a call to the same op_Implicit method.
            bool result0 = (bool)arg0;
            // Only constructing the invoker matters here. The local is used just for the two calls
            // that follow and is never stored anywhere else.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub for this component. If the operator's parameter or return types ever
        /// differed, the invoker's type arguments below would have to change with them to stay
        /// matched.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Decoration_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // Unity's == applied to two nulls would report true. Nothing reads result0 afterwards;
            // the line exists for its call site, not its value.
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. Keep its invoker type arguments identical to the equality stub's, since
        /// both operators share one signature.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Decoration_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // Because both operands have the same type, swapping them would change nothing that
            // gets referenced or generated.
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_TroopUnitEmotionHelperV2, identical in shape. Removing this triple
        /// alone does not drop the generated invoker types while any other triple remains.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TroopUnitEmotionHelperV2_op_Implicit()
        {
            // The null local is never dereferenced, because the method body never runs; only its
            // static type matters.
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            // Closing the generic type over UnityEngine.Object and bool is what makes that exact
            // instantiation exist in native code. A differently closed invoker would not cover it.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Its distinct name lets it sit beside the identical bodies above without a
        /// member clash.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TroopUnitEmotionHelperV2_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // Apart from using the locals, no statement depends on an earlier one; the operator
            // line and the invoker lines each reference a separate member.
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub with the same operand types as equality. Its invoker line names the same
        /// closed type as the equality stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TroopUnitEmotionHelperV2_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Two-operand Invoke for the binary operator: the null static target, then the left
            // and right operands.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_OnAwakeToggleTerrainDetail: the same three operator references and
        /// invokers on UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_OnAwakeToggleTerrainDetail_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            // Calls UnityEngine.Object's bool operator. For a destroyed object it would return
            // false even though the reference is not null.
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            // Passes the one argument through the invoker exactly as a graph would when it calls
            // the conversion by reflection.
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Nothing in its body mentions OnAwakeToggleTerrainDetail, so the component
        /// name affects only the method name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_OnAwakeToggleTerrainDetail_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            // Three type arguments: two UnityEngine.Object parameters and the bool result, in the
            // operator's parameter order.
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. Adding another component means copying all three methods under a new
        /// name; the bodies need no edits.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_OnAwakeToggleTerrainDetail_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // The constructor gets a null MethodInfo, so the instance identifies no method. Its
            // closed type is what matters.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_TerrainDetailInteractionMgr. The method names carry the component,
        /// but every parameter is UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainDetailInteractionMgr_op_Implicit()
        {
            // A null of the static type UnityEngine.Object; the same value every other local in
            // this class holds.
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            // The invoker call that passes one operand; the argument type must be
            // UnityEngine.Object to match the closed generic type.
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Like each method here it is public and static, with no parameters and no
        /// return value.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainDetailInteractionMgr_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            // Referencing this closed type here keeps its instantiation available even though the
            // stub never runs.
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. Its body references the op_Inequality overload, a separate method from
        /// op_Equality even though the two results are opposites.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainDetailInteractionMgr_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Referencing this overload is what the stub is for, not calling it. The MethodInfo
            // given to the constructor is null, so the instance points at no real operator.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_TerrainDetailInteractionMono: truth test, equality and inequality,
        /// with the bodies unchanged.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainDetailInteractionMono_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            // The result local receives whatever the bool operator returns; no later statement
            // reads it.
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            // Both Invoke shapes are referenced, so dropping either call would remove this
            // method's reference to that overload.
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Its statements match the other equality stubs one for one.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainDetailInteractionMono_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            // The bool result type must match the operator's return type. A different result type
            // would close the invoker over a type no graph call asks for.
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. It is identical to the other inequality stubs except for its name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainDetailInteractionMono_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // != here uses Unity's overload because both sides are statically UnityEngine.Object,
            // not because of their run-time values.
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_TerrainGrassLand. Each method needs Preserve on its own, because the
        /// attribute applies only to the method it is placed on.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainGrassLand_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            // Closing over UnityEngine.Object and bool here repeats an instantiation already named
            // in the earlier triples, but it costs nothing, since generic code is generated once
            // per closed type.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Both operands are typed as UnityEngine.Object, the declaring type of the
        /// operator being referenced.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainGrassLand_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Null static target followed by the two operands. The argument count must match the
            // invoker's two parameter types.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, built from the same steps as the equality stub but with != in place of
        /// ==.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainGrassLand_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_TerrainWater: the same operator and invoker references as every other
        /// triple.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainWater_op_Implicit()
        {
            // The default value is cast to UnityEngine.Object so that the local's type, not its
            // null value, decides which operator binds.
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. arg1 below is a second null of the same type, supplying the right-hand
        /// operand for == and for the two-operand Invoke.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainWater_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Both Invoke overloads are referenced on the two-parameter invoker as well, mirroring
            // the single-parameter stub.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, with the same operand types and invoker type as equality.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainWater_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_TerrainWaterProfile, keeping the truth test and both comparison
        /// operators with their invokers.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainWaterProfile_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            // Builds the single-parameter invoker; its generic arguments are the operand type
            // followed by the bool result.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Its result would be true for two nulls under Unity's ==, though nothing
        /// evaluates it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainWaterProfile_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // The == between two Object-typed locals is the direct-call reference that sits
            // alongside the reflective invoker below.
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, following the same steps as equality with != as the operator.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_TerrainWaterProfile_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_DetailInteractionDestroyInWater. The null arguments and null
        /// MethodInfo rely on this code never being executed.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_DetailInteractionDestroyInWater_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            // One-operand call: null in the target position, then the object whose truth would be
            // tested.
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub for this component. It keeps both the direct operator reference and the
        /// reflective invoker reference.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_DetailInteractionDestroyInWater_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Calls the invoker with both operands after a null target, matching the closed type's
            // two parameters.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub, which references op_Inequality rather than negating the result of ==.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_DetailInteractionDestroyInWater_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_LadderIndicateController: three preserved methods with identical
        /// bodies.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_LadderIndicateController_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            // Same one-operand invoker call as for every component; the component named in the
            // method does not appear in it.
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub, declared with no parameters, so nothing outside can pass in a value that
        /// changes what it references.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_LadderIndicateController_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Null target, then two UnityEngine.Object operands, in the same order as the ==
            // expression above.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Inequality stub; its body follows the equality stub's statements, with != in place of
        /// ==.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_LadderIndicateController_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_InGameAbilityUpgradeCurrent, referencing the operators declared on
        /// UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameAbilityUpgradeCurrent_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            // Runs the conversion through the invoker with one operand, as a reflective graph call
            // would.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. The result local only receives the value of ==, which would be true here
        /// because both operands are null.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameAbilityUpgradeCurrent_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameAbilityUpgradeCurrent_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // != on two nulls would give false under Unity's overload; the statement exists only
            // so the operator is referenced.
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_InGameCoinMarketCurrent: the truth test, then equality, then
        /// inequality, as for each component.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameCoinMarketCurrent_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            // The cast binds to op_Implicit because arg0 is statically UnityEngine.Object; with an
            // untyped default, (bool) would yield the constant false.
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub, using the same operand type and invoker type as the other equality stubs.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameCoinMarketCurrent_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameCoinMarketCurrent_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // The inequality expression references op_Inequality itself; writing !(arg0 == arg1)
            // would reference op_Equality instead.
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_InGameCoinMarketInstance. The same two closed invoker types are
        /// constructed here as everywhere else.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameCoinMarketInstance_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            // Closed over UnityEngine.Object and bool, the same instantiation as the other
            // one-operand stubs.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Its invoker takes two Object parameters and a bool result, like every
        /// equality and inequality stub in this class.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameCoinMarketInstance_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_InGameCoinMarketInstance_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            // Two-parameter invoker for !=, closed over the same type arguments as the equality
            // stub.
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_MarketGoodsAbilityUpgradeableItem: the same pattern, each result
        /// assigned so the operator expression compiles.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsAbilityUpgradeableItem_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            // Unity's bool conversion is false for null and for destroyed objects, and true only
            // for a live one.
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub. Renaming it would not change the generated code, because nothing in the
        /// body depends on the name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsAbilityUpgradeableItem_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsAbilityUpgradeableItem_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            // Constructing the invoker is what makes this closed type known to the compiler; the
            // MethodInfo given to it is null.
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_MarketGoodsConsumableItem: truth test, equality and inequality on
        /// UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsConsumableItem_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            // A single-operand invoker, since the bool conversion takes exactly one
            // UnityEngine.Object.
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        /// <summary>
        /// Equality stub, whose operands are two typed nulls, as in every equality stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsConsumableItem_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsConsumableItem_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Two-operand call for the inequality invoker, null target first.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_MarketGoodsCustomItem, with both Invoke overloads referenced in each
        /// method.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsCustomItem_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            // Passes arg0 in the operand position; the null before it fills the target slot, which
            // a static operator does not use.
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsCustomItem_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // The two-operand Invoke receives both typed nulls, in the order declared by the
            // invoker's type arguments.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsCustomItem_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_MarketGoodsCustomUpgradeable: preserved, never called, and identical
        /// to the other triples.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsCustomUpgradeable_op_Implicit()
        {
            // Typed null operand for the conversion; only its static type affects which operator
            // binds.
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsCustomUpgradeable_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // Unity's equality overload is the one bound here, chosen by the static type of both
            // operands.
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsCustomUpgradeable_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 != arg1;
            // Same closed invoker type as the equality stub next to it, since the signature is
            // shared.
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        /// <summary>
        /// Stubs for Mivador_MarketGoodsEquipmentItem, the last component in this class part,
        /// following the same three-method pattern.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsEquipmentItem_op_Implicit()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            // The last truth-test stub in this class, binding to UnityEngine.Object's bool
            // operator like all the others.
            bool result0 = (bool)arg0;
            var func = new StaticFunctionInvoker<UnityEngine.Object, bool>((MethodInfo)null);
            func.Invoke(null, arg0);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsEquipmentItem_op_Equality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            bool result0 = arg0 == arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Null target, then both operands, for the final equality invoker in this class.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }

        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_MarketGoodsEquipmentItem_op_Inequality()
        {
            UnityEngine.Object arg0 = (UnityEngine.Object)default;
            UnityEngine.Object arg1 = (UnityEngine.Object)default;
            // The last inequality expression in this class, bound to UnityEngine.Object's
            // overload.
            bool result0 = arg0 != arg1;
            var func = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>((MethodInfo)null);
            // Two-operand Invoke on the shared (Object, Object) to bool invoker type; the call
            // after it uses the target-only overload.
            func.Invoke(null, arg0, arg1);
            func.Invoke(null);
        }
    }
}
