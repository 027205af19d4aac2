/*
 * Holds static methods whose bodies only name UnityEngine.Object's implicit bool conversion and
 * its == and != operators, together with the StaticFunctionInvoker types that Unity Visual
 * Scripting uses to call such operators by reflection. Each method is marked with
 * PreserveAttribute, so Unity's code stripping keeps it and, with it, every operator and generic
 * type it mentions. On platforms that compile ahead of time, those closed generic types then have
 * code ready instead of needing it at run time. The method names vary by component, but the bodies
 * all use UnityEngine.Object, where the operators are declared and from which the components
 * inherit them. The methods share no state and need no call order.
 */
namespace Unity.VisualScripting.Generated.Aot {
  public partial class AotStubs {
    /// <summary>
    /// PreserveAttribute keeps this method through managed code stripping, and because the method
    /// stays, the conversion operator and invoker type it references stay too; nothing has to call
    /// the method for that to hold.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_AimDragHandler_op_Implicit() {
      // Declared as UnityEngine.Object rather than as the type in the method name, because the
      // bool conversion lives on UnityEngine.Object and derived components inherit it; default
      // makes p1 null.
      UnityEngine.Object p1 = default(UnityEngine.Object);
      // The cast runs UnityEngine.Object's implicit bool operator, true only for an object that
      // exists and has not been destroyed; with p1 null, b0 is false. The result is stored only so
      // the operator appears as a real call.
      var b0 = (bool)p1;
      // Naming StaticFunctionInvoker with one UnityEngine.Object parameter and a Boolean result
      // gives the ahead-of-time compiler this exact closed generic type, the shape used to call a
      // one-argument static function returning bool; the MethodInfo is left at default because the
      // type itself is what must exist.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      // The null target fits a static call, and passing p1 references the Invoke overload that
      // takes one argument after the target.
      invoker.Invoke(null, p1);
      // Passing only the target references the Invoke overload with no further arguments, so a
      // second call path on the same instantiation is kept as well.
      invoker.Invoke(null);
    }

    /// <summary>
    /// Same preservation reasoning for equality; a two-operand operator needs its own invoker
    /// instantiation with two UnityEngine.Object type arguments.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_AimDragHandler_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      // Both operands are UnityEngine.Object since == is declared there; comparing two derived
      // components with == resolves to this operator.
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // UnityEngine.Object's == treats a destroyed object as equal to null, not just a null
      // reference; here both operands are null, so b0 is true.
      var b0 = p1 == p2;
      // This closed type, two UnityEngine.Object parameters and a Boolean result, differs from the
      // one-parameter invoker above, so it has to be named separately to be kept.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      // Two arguments after the null target reference the two-argument Invoke overload.
      invoker.Invoke(null, p1, p2);
      // The target-only call keeps the argument-free Invoke path on this instantiation too.
      invoker.Invoke(null);
    }

    /// <summary>
    /// The != operator is a separate method on UnityEngine.Object from ==, so it gets its own
    /// preserved stub even though its invoker type matches the equality stub's.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_AimDragHandler_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // != returns the opposite of UnityEngine.Object's ==; with both operands null, b0 is false.
      var b0 = p1 != p2;
      // Same closed invoker as in the equality stub; repeating it lets each stub keep its types
      // without relying on another stub.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// From here the implicit, equality and inequality pattern repeats under another component
    /// name, with bodies identical to the ones above because they target UnityEngine.Object.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_FlagmanPath_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      // With p1 null the conversion gives false; on a live component it would give true until the
      // object is destroyed.
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_FlagmanPath_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Null compared with null through Unity's equality gives true, matching the trace in the
      // first equality stub.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_FlagmanPath_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Null against null through != gives false.
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The nested name in this method comes from the component it covers; the body still uses only
    /// UnityEngine.Object.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_MapLoader_TroopPlacement_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      // Same bool conversion; p1 is null, so b0 is false.
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_MapLoader_TroopPlacement_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Unity's == here also counts a destroyed but still referenced object as equal to null.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_MapLoader_TroopPlacement_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Inequality is kept separately from equality, since stripping treats the two operators as
      // different methods.
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Another group of three stubs, again referencing the inherited UnityEngine.Object operators
    /// and the matching invoker types.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_PlatformSwitch_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_PlatformSwitch_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Two null operands compare equal, so b0 is true.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_PlatformSwitch_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // b0 is false for the same two null operands.
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The three stubs for this component follow the same order: conversion, then equality, then
    /// inequality.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopPlacementView_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopPlacementView_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // The invoker built on the next line is the same two-parameter closed type as in every
      // equality and inequality stub.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopPlacementView_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The underscores in the method name follow the component's name; only the operator suffix
    /// tells which member the body references.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopUnitBattle_General_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopUnitBattle_General_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Equality on UnityEngine.Object, with both operands null, gives true.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopUnitBattle_General_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Inequality with both operands null gives false.
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Same preserved pattern for another component; nothing in the body depends on that component.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TouchCameraController_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TouchCameraController_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Null equals null under Unity's equality, so b0 is true.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TouchCameraController_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// This group repeats the conversion, equality and inequality stubs; a component type's name
    /// alone does not change which operators are referenced.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopStressTest_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopStressTest_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // b0 is true, as both operands are null.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopStressTest_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Conversion stub for another component; the cast on its third line is what keeps the bool
    /// operator referenced.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopUnitConfig_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopUnitConfig_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Two null UnityEngine.Object operands compare equal.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopUnitConfig_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // The != result is false for two nulls.
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Same three-stub pattern; each method stands alone and may be removed or added without
    /// touching the others.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_ToggleCanvasOnMessage_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_ToggleCanvasOnMessage_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // With default operands the equality trace is null == null, giving true.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_ToggleCanvasOnMessage_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// This group covers another UI component name and still references only UnityEngine.Object
    /// members.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopSelection_MobileUI_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopSelection_MobileUI_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Equality on two nulls gives true.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_TroopSelection_MobileUI_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The name nests further here, yet the body is unchanged: the inherited operators are all that
    /// is referenced.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_Multiplayer_MobileNetworkMgr_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_Multiplayer_MobileNetworkMgr_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Two null operands compare equal, so b0 is true.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_Multiplayer_MobileNetworkMgr_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Conversion, equality and inequality stubs again follow for another component.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_DragAndDrop_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_DragAndDrop_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Unity's == returns true for these two null operands.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_DragAndDrop_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Another three-stub group; the invoker types match the earlier groups, so these stubs keep no
    /// new generic type.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_NetworkDebugUI_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_NetworkDebugUI_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // b0 is true for the two default operands.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_NetworkDebugUI_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Same pattern for another UI component name.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_CameraRangeUI_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_CameraRangeUI_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Two nulls compare equal through UnityEngine.Object's ==.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_CameraRangeUI_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The conversion stub keeps the bool operator and the one-parameter invoker, as in the first
    /// method.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_RangeSlider_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_RangeSlider_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Equality on two nulls gives true here as well.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_RangeSlider_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Three more stubs follow for another component, with the same bodies as above.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_MilitarySpendingUI_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_MilitarySpendingUI_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // b0 is true, since both operands are null.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_MilitarySpendingUI_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // b0 is false, the negation of the equality result for the same operands.
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Another conversion, equality and inequality group, referencing the same members as all the
    /// others.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_TroopDispatchUI_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      var b0 = (bool)p1;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_TroopDispatchUI_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Two null operands compare equal.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_TroopDispatchUI_op_Inequality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // != on two nulls gives false.
      var b0 = p1 != p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1, p2);
      invoker.Invoke(null);
    }

    /// <summary>
    /// The conversion and equality stubs that close the class follow the same pattern as the
    /// earlier groups.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_TroopResCostUI_op_Implicit() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      // The bool operator gives false for the null p1.
      var b0 = (bool)p1;
      // The one-parameter invoker type named here is the one named in every conversion stub.
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      invoker.Invoke(null, p1);
      invoker.Invoke(null);
    }

    /// <summary>
    /// Equality stub for the same component as the conversion stub above it.
    /// </summary>
    [UnityEngine.Scripting.PreserveAttribute]
    public static void LORVIRA_Mobile_UI_TroopResCostUI_op_Equality() {
      UnityEngine.Object p1 = default(UnityEngine.Object);
      UnityEngine.Object p2 = default(UnityEngine.Object);
      // Unity's == on two null operands gives true.
      var b0 = p1 == p2;
      var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(default(System.Reflection.MethodInfo));
      // The two-argument call references the two-argument Invoke overload on the shared invoker
      // type.
      invoker.Invoke(null, p1, p2);
      // The call with only the target references the argument-free path, completing the same pair
      // of calls as in every stub.
      invoker.Invoke(null);
    }
  }
}
