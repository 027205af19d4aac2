/*
 * Keeps UnityEngine.Object's implicit bool conversion, its == and != operators, and the
 * StaticFunctionInvoker types that wrap them written out with concrete type arguments, each inside
 * a method marked with Unity's Preserve attribute. Every method follows one pattern. It declares
 * default, null, UnityEngine.Object operands and applies the operator, then builds a
 * StaticFunctionInvoker whose type arguments match that operator's parameters and return type. It
 * then calls Invoke once with the operands and once without them. The methods share no state and
 * need no call order. The type named in a method's name never changes the operand type, which is
 * UnityEngine.Object in every method.
 */
using System;
using System.Reflection;
using UnityEngine.Scripting;
using Unity.VisualScripting;
namespace Unity.VisualScripting.Generated.Aot {
  [UnityEngine.Scripting.PreserveAttribute]
  public partial class AotStubs {
    /// <summary>
    /// Preserve on each method, as on the enclosing class, tells Unity's managed code stripping to
    /// keep the member even though nothing in the document calls it. Without it a stripped build
    /// could drop these methods, and with them every operator and invoker reference they hold.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_TileConnectionSwitch_op_Equality() {
      // default(UnityEngine.Object) is null for this reference type, so both operands are null.
      // Which operator gets bound depends only on their static type, UnityEngine.Object, not on
      // their values.
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      // Because both operands are statically UnityEngine.Object, C# binds this to
      // UnityEngine.Object's overloaded == instead of plain reference equality. Traced with two
      // nulls, result is true.
      bool result = arg0 == arg1;
        // The type arguments are first parameter, second parameter and return type, matching
        // ==(UnityEngine.Object, UnityEngine.Object) returning bool. If the operand type or
        // operator ever changes, these three arguments must change with it or the two halves of
        // the stub stop matching. The MethodInfo argument passed is default, that is null.
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        // The leading System.Object argument is passed as null and is followed by both operands.
        // This call refers to the Invoke overload that takes the full two-operand list for this
        // closed invoker type.
        invoker.Invoke(default(System.Object), arg0, arg1);
        // A second call with only the leading object argument refers to the argument-less Invoke
        // overload too. The closed invoker type therefore appears in code with both call shapes,
        // not just one.
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Mirror of the equality stub, with != in place of ==. The operand declarations, the invoker
    /// type and both Invoke calls are the same, and traced with two null operands result is false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_TileConnectionSwitch_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      // With UnityEngine.Object operands, != also binds to UnityEngine.Object's own operator. That
      // operator is the negation of its ==, so the null and null pair gives false here.
      bool result = arg0 != arg1;
        // The invoker type is the same closed StaticFunctionInvoker<UnityEngine.Object,
        // UnityEngine.Object, bool> as for ==, since != has an identical signature. Only the
        // operator used on the line above differs.
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// First implicit-conversion stub. Assigning a UnityEngine.Object to a bool compiles only
    /// through UnityEngine.Object's implicit bool operator, which returns false for a null or
    /// destroyed object and true for a live one.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCAdjacencyRuleSet_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      // arg0 is null, so the implicit conversion traced here yields false. No explicit cast is
      // written, because the operator is implicit.
      bool result = arg0;
        // Only two type arguments are needed here, one UnityEngine.Object parameter and the bool
        // return, because the conversion operator takes a single operand.
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        // The leading null object is followed by the one operand, which refers to the
        // single-argument Invoke overload of this two-type-argument invoker.
        invoker.Invoke(default(System.Object), arg0);
        // As in the binary stubs, the bare call with only the leading object argument also refers
        // to the argument-less Invoke overload of StaticFunctionInvoker<UnityEngine.Object, bool>.
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub carrying the WFCAdjacencyRuleSet name. Its operands stay UnityEngine.Object,
    /// so it binds the very same == and the same invoker type as the first stub, and only the
    /// method name differs.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCAdjacencyRuleSet_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      // Both locals are null, so the same trace applies as before: == on two nulls gives true.
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the WFCAdjacencyRuleSet name. Each name here that has an implicit stub
    /// is followed by one == stub and one != stub.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCAdjacencyRuleSet_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the WFCTileDependency name. It repeats the one-operand shape: null
    /// operand, conversion to bool giving false, a two-type-argument invoker, and both Invoke
    /// forms.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileDependency_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      // The conversion target is bool and the source is statically UnityEngine.Object, so this
      // binds the same implicit operator as every other _op_Implicit stub in the class.
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the WFCTileDependency name. The operator reached is still
    /// UnityEngine.Object's ==, because the operands are declared as that base type.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileDependency_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the WFCTileDependency name, built exactly like the earlier != stubs,
    /// with two null operands and false as the traced result.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileDependency_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the WFCTiledMapGenerator name. arg0 is null, so result is false, and
    /// the invoker is closed over UnityEngine.Object and bool.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTiledMapGenerator_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        // StaticFunctionInvoker<UnityEngine.Object, bool> is the same closed type in each implicit
        // stub. Repeating it under another name adds a method but no new instantiation.
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the WFCTiledMapGenerator name. Only local variables are used, so calling
    /// it in any order relative to the other stubs makes no difference.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTiledMapGenerator_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the WFCTiledMapGenerator name, with the same null operands, != binding
    /// and three-type-argument invoker as the other != stubs.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTiledMapGenerator_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the CustomButtonTileSetCache name. It follows the one-operand
    /// pattern, and a null operand converts to false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_CustomButtonTileSetCache_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the CustomButtonTileSetCache name. The two null operands compare equal
    /// under UnityEngine.Object's ==, so result is true.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_CustomButtonTileSetCache_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        // Same three-argument invoker as every equality stub: two UnityEngine.Object parameters
        // and a bool result, again given a null MethodInfo.
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the CustomButtonTileSetCache name. The traced != on two nulls is false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_CustomButtonTileSetCache_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the WFCTileSetCacheData name. The operand type is UnityEngine.Object,
    /// not the named type, so the base class's conversion operator is the one referenced.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileSetCacheData_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the WFCTileSetCacheData name, following the two-operand pattern unchanged.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileSetCacheData_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        // The two-operand Invoke call passes the null leading object, then arg0 and arg1 in the
        // same order as the invoker's type arguments.
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the WFCTileSetCacheData name, which closes this name's group of three
    /// stubs.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileSetCacheData_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the CustomButtonTileSetCacheUpdate name. A null operand traces to
    /// false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_CustomButtonTileSetCacheUpdate_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the CustomButtonTileSetCacheUpdate name. Like every == stub here, its
    /// invoker arguments mirror the operator's two parameters and bool return.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_CustomButtonTileSetCacheUpdate_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the CustomButtonTileSetCacheUpdate name. The != result on the null pair
    /// is false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_CustomButtonTileSetCacheUpdate_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the WFCTileSetCacheUpdate name, built from the same single null
    /// operand and the same two-type-argument invoker.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileSetCacheUpdate_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the WFCTileSetCacheUpdate name, binding UnityEngine.Object's ==, which
    /// gives true for the null pair.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileSetCacheUpdate_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the WFCTileSetCacheUpdate name. It has no inputs or outputs and always
    /// returns void.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_WFCTileSetCacheUpdate_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the Generator_Debug2DMapViewer name. Each implicit stub begins a
    /// name's group of three, ahead of its == and != stubs.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Generator_Debug2DMapViewer_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      // Here too a null UnityEngine.Object converts to false through the implicit operator.
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the Generator_Debug2DMapViewer name, unchanged from the shared two-operand
    /// pattern.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Generator_Debug2DMapViewer_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the Generator_Debug2DMapViewer name, with null operands and false as the
    /// traced result.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Generator_Debug2DMapViewer_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the Generator_RouteBased name. The operand is null, the conversion
    /// gives false, and both Invoke shapes are referenced.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Generator_RouteBased_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the Generator_RouteBased name. Each == stub uses the same operator and
    /// invoker, so adding or removing one changes nothing the other stubs depend on.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Generator_RouteBased_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the Generator_RouteBased name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Generator_RouteBased_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the Network_ExitBattle name, following the one-operand pattern.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_ExitBattle_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the Network_ExitBattle name. Two nulls give true under
    /// UnityEngine.Object's ==.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_ExitBattle_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the Network_ExitBattle name. Two nulls give false under !=.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_ExitBattle_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the Network_GroupSpawnPos name, with a null operand that converts to
    /// false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_GroupSpawnPos_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the Network_GroupSpawnPos name, sharing its invoker type with every other
    /// == and != stub.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_GroupSpawnPos_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the Network_GroupSpawnPos name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_GroupSpawnPos_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the Network_InitialSpawnPos name, using the same conversion, invoker
    /// closure and pair of Invoke calls.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_InitialSpawnPos_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the Network_InitialSpawnPos name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_InitialSpawnPos_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the Network_InitialSpawnPos name. The null pair gives false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_InitialSpawnPos_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the customButton name. The lowercase name is kept as it stands, and
    /// the body matches the other implicit stubs.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_customButton_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the customButton name, on the standard two-operand pattern.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_customButton_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the customButton name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_customButton_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the NetworkLocation name. The null operand gives false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkLocation_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the NetworkLocation name. The operands are UnityEngine.Object, so
    /// UnityEngine.Object's == is the one bound.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkLocation_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the NetworkLocation name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkLocation_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the NetworkSceneAssistCurrent name, repeating the single-operand
    /// conversion and invoker.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkSceneAssistCurrent_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the NetworkSceneAssistCurrent name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkSceneAssistCurrent_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the NetworkSceneAssistCurrent name, with false traced for two nulls.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkSceneAssistCurrent_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the NetworkSceneVariableSet name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkSceneVariableSet_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the NetworkSceneVariableSet name, where the null pair compares equal and
    /// result is true.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkSceneVariableSet_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the NetworkSceneVariableSet name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_NetworkSceneVariableSet_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the Network_UI_InRoom_Latency name. The conversion of a null operand
    /// gives false.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_UI_InRoom_Latency_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the Network_UI_InRoom_Latency name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_UI_InRoom_Latency_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the Network_UI_InRoom_Latency name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_UI_InRoom_Latency_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the Network_UI_RoomList_Latency name, on the same one-operand
    /// pattern.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_UI_RoomList_Latency_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      bool result = arg0;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Equality stub for the Network_UI_RoomList_Latency name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_UI_RoomList_Latency_op_Equality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 == arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Inequality stub for the Network_UI_RoomList_Latency name, the last two-operand stub in the
    /// class.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_Network_UI_RoomList_Latency_op_Inequality() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      UnityEngine.Object arg1 = default(UnityEngine.Object);
      bool result = arg0 != arg1;
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        invoker.Invoke(default(System.Object), arg0, arg1);
        invoker.Invoke(default(System.Object));
    }
    /// <summary>
    /// Implicit-bool stub for the UI_Network_RoomList_Item name. Unlike the groups above, no == or
    /// != stub for this name follows in the class.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void Mivador_UI_Network_RoomList_Item_op_Implicit() {
      UnityEngine.Object arg0 = default(UnityEngine.Object);
      // The null operand converts to false through UnityEngine.Object's implicit bool operator,
      // just as in every other implicit stub.
      bool result = arg0;
        // Same closed StaticFunctionInvoker<UnityEngine.Object, bool> as the other implicit stubs:
        // one parameter type, then the bool return type.
        Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new Unity.VisualScripting.StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
        // The single-operand Invoke overload is called with the null leading object and arg0.
        invoker.Invoke(default(System.Object), arg0);
        // The argument-less Invoke overload is called with only the null leading object,
        // completing the same pair of calls every stub makes.
        invoker.Invoke(default(System.Object));
    }
  }
}
