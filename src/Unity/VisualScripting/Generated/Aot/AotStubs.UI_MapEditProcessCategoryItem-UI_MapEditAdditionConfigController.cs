/*
 * Keeps UnityEngine.Object's implicit bool conversion, its == operator and its != operator
 * reachable in an ahead-of-time build, along with the StaticFunctionInvoker instantiations that
 * wrap them. Each method is marked [Preserve], so Unity's code stripping keeps it. Each body first
 * uses the operator directly on null locals, then constructs a matching invoker and calls two of
 * its Invoke overloads, so those closed generic forms are present in the build. The methods hold
 * no shared state, return nothing and need no call order. Every body works on UnityEngine.Object,
 * whatever type its method name mentions.
 */
namespace Unity.VisualScripting.Generated.Aot{using UnityEngine.Scripting;public partial class AotStubs{[Preserve]public static void Mivador_UI_UI_MapEditProcessCategoryItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// With left and right both null, left==right evaluates to true for UnityEngine.Object. The discard
/// keeps the expression in the method body without storing its result.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessCategoryItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Inequality over the same two null operands gives false. Its invoker type list matches the
/// equality stub's, because both operators take two Objects and return bool.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessCategoryItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The segment between Mivador_UI_ and _op_ changes from trio to trio, but the body keeps the
/// UnityEngine.Object form. This trio therefore references the same operators as the previous one
/// under a new name.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// In StaticFunctionInvoker's type arguments the last one is the return type and the ones before it
/// are parameter types. So &lt;Object, Object, bool&gt; describes (Object, Object) -&gt; bool.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Invoke's first argument is the instance target, and null fits here because a static operator has
/// no instance.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The conversion invoker uses &lt;Object, bool&gt;, meaning one parameter and a bool result, which
/// matches (bool)target.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessList_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// Invoke(null) passes only the target and binds to a different overload than the call that also
/// passes operands. Both entry points are therefore referenced for this type combination.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessList_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The constructor gets null for its method argument. Nothing in these stubs reads the invoker or
/// any result after the two calls.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditProcessList_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Within each trio the order is implicit conversion, then equality, then inequality. An entry for
/// another UI type can copy a trio and change only the three method names.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTileProperty_PercentItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// Method names must stay unique within the partial AotStubs class, since two parameterless methods
/// with the same name would not compile.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTileProperty_PercentItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// [Preserve] applies per method, so each stub needs its own attribute to survive stripping.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTileProperty_PercentItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Casting a null Object to bool gives false. A destroyed but non-null Object also converts to
/// false, unlike a plain C# reference null test.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTileProperty_StringItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// Both locals are statically typed as UnityEngine.Object, so == resolves to Unity's overloaded
/// operator rather than reference equality.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTileProperty_StringItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Because != is a separately overloaded operator, it gets its own stub instead of being covered by
/// the equality stub.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTileProperty_StringItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The local is typed UnityEngine.Object, not the troop spawner group item type named in the
/// method, so the base-class conversion is what gets referenced.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerGroupItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// Both Invoke calls pass null as the target. The first also supplies the two null operands and the
/// second supplies none.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerGroupItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// This method takes no parameters and returns nothing, so a caller cannot observe a result. Its
/// value lies in the operators and invoker members it references.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerGroupItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The stubs are static, so none needs an AotStubs instance, and this part of the class declares no
/// fields.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerGroupView_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerGroupView_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerGroupView_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Each stub stands alone with no shared fields, so the stubs can run in any order.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// Equality here follows the same trace as before: two null operands yield true, and the invoker is
/// closed over &lt;Object, Object, bool&gt;.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Adding a fourth operator to a trio would need an invoker type list matching that operator's own
/// parameters and return type.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerItemView_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerItemView_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerItemView_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// For (bool)target with target null the result is false. Invoke(null, target) then passes that
/// same null as the single operand after the null target.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerTroopItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerTroopItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerTroopItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// Conversion stubs declare one local and the equality and inequality stubs declare two, matching
/// each operator's operand count.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerView_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerView_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_MapEditTroopSpawnerView_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The TestMapEditAutoLoad trio follows the same pattern as the UI_ entries, even though its name
/// segment lacks the UI_ prefix.
/// </summary>
[Preserve]public static void Mivador_UI_TestMapEditAutoLoad_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_TestMapEditAutoLoad_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_TestMapEditAutoLoad_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The conversion stub constructs StaticFunctionInvoker&lt;Object, bool&gt;, the same closed type
/// every other conversion stub here constructs.
/// </summary>
[Preserve]public static void Mivador_UI_UI_PreDefinedTroopItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_PreDefinedTroopItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_PreDefinedTroopItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// With both operands null, equality yields true and inequality yields false. For any given pair of
/// operands the two results are complements.
/// </summary>
[Preserve]public static void Mivador_UI_UI_PreDefinedTroopPlacement_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_PreDefinedTroopPlacement_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_PreDefinedTroopPlacement_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The discard assignment keeps the conversion call in the body while assigning nothing to a named
/// variable.
/// </summary>
[Preserve]public static void Mivador_UI_UI_ConfigTabToggle_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_ConfigTabToggle_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_ConfigTabToggle_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// None of these expressions depends on the type named in the method. If a UI class is renamed, the
/// body stays the same and only the method name would change to stay in step.
/// </summary>
[Preserve]public static void Mivador_UI_UI_FloatWheelController_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_FloatWheelController_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_FloatWheelController_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The float wheel item trio repeats the same operand types and invoker type lists as the
/// controller trio above it.
/// </summary>
[Preserve]public static void Mivador_UI_UI_FloatWheelItem_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_FloatWheelItem_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_FloatWheelItem_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// In the view's conversion stub, a null target makes (bool)target false, and both Invoke calls
/// again pass null as the target.
/// </summary>
[Preserve]public static void Mivador_UI_UI_FloatWheelView_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_FloatWheelView_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
[Preserve]public static void Mivador_UI_UI_FloatWheelView_op_Inequality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left!=right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
/// <summary>
/// The conversion stub for the addition config controller is built the same way: one null Object
/// operand, a bool result, and two Invoke calls with a null target.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditAdditionConfigController_op_Implicit(){UnityEngine.Object target=null;_=(bool)target;var invoker=new StaticFunctionInvoker<UnityEngine.Object,bool>(null);invoker.Invoke(null,target);invoker.Invoke(null);}
/// <summary>
/// This is the equality stub for the same controller. With both operands null, left==right is true,
/// and the invoker is closed over &lt;Object, Object, bool&gt;.
/// </summary>
[Preserve]public static void Mivador_UI_UI_MapEditAdditionConfigController_op_Equality(){UnityEngine.Object left=null;UnityEngine.Object right=null;_=left==right;var invoker=new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(null);invoker.Invoke(null,left,right);invoker.Invoke(null);}
}}
