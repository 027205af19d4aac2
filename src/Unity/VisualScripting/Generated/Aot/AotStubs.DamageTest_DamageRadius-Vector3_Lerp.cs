/*
 * Keeps a fixed set of engine, collection and game members referenced in compiled code, so that
 * Unity Visual Scripting can reach them through its accessor and invoker types. Each [Preserve]
 * method names one member directly in C#, then names it again through the matching accessor or
 * invoker, so the concrete generic instantiation appears in code as well. The Preserve attribute
 * stops managed code stripping from removing these methods. The methods take no input, return
 * nothing, share no state and need no call order. Instance stubs dereference a null reference on
 * their first line and would throw NullReferenceException if run.
 */
using System;
using System.Collections.Generic;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Scripting;
using Mivador;
using Mivador.Campaign;
using Mivador.Unit;
using Mivador.UI;
namespace Unity.VisualScripting.Generated.Aot {
    [Preserve]
    public partial class AotStubs {
        /// <summary>
        /// DamageRadius is handled as a float field. The direct read and the assignment of 0f
        /// reference it for both get and set, and the field accessor covers the same get and set
        /// through reflection.
        /// </summary>
        [Preserve]
        public static void DamageTest_DamageRadius() {
            // Casting null to the class type still compiles to a real field load, so this line
            // references the field. If the method were run it would throw here, and nothing below
            // would be reached.
            _ = ((global::DamageTest)null).DamageRadius;
            ((global::DamageTest)null).DamageRadius = 0f;
            // The accessor is built from a null FieldInfo. What this line keeps is the closed type
            // InstanceFieldAccessor<DamageTest, float> and its constructor, not any particular
            // field.
            var instanceFieldAccessor = new InstanceFieldAccessor<global::DamageTest, System.Single>(default(System.Reflection.FieldInfo));
            // GetValue and SetValue are each called once, so both typed members of this
            // instantiation are referenced. The target is null and the value is 0f, the default
            // for float.
            instanceFieldAccessor.GetValue(default(global::DamageTest));
            instanceFieldAccessor.SetValue(default(global::DamageTest), default(System.Single));
        }

        /// <summary>
        /// DoDamage takes no arguments and returns nothing, so the action invoker needs only the
        /// target type as its generic argument.
        /// </summary>
        [Preserve]
        public static void DamageTest_DoDamage() {
            ((global::DamageTest)null).DoDamage();
            var instanceActionInvoker = new InstanceActionInvoker<global::DamageTest>(default(System.Reflection.MethodInfo));
            // Invoke is written twice: once with a typed default target and once with a bare null.
            // This way both call shapes on the invoker are referenced.
            instanceActionInvoker.Invoke(default(global::DamageTest));
            instanceActionInvoker.Invoke(null);
        }

        /// <summary>
        /// GridIndex2PositionV3 maps a Vector3Int to a Vector3. This matches
        /// StaticFunctionInvoker&lt;Vector3Int, Vector3&gt;, whose last type argument is the return
        /// type.
        /// </summary>
        [Preserve]
        public static void GameUtility_GridIndex2PositionV3() {
            var vector3Int = default(UnityEngine.Vector3Int);
            global::GameUtility.GridIndex2PositionV3(vector3Int);
            var staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3>(default(System.Reflection.MethodInfo));
            // Static invokers take null in the target slot. The first call passes the one argument
            // after it, and the second call passes none.
            staticFunctionInvoker.Invoke(null, vector3Int);
            staticFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// Unlike most stubs here, this accessor receives a FieldInfo looked up by name with public
        /// and static binding flags. GetField returns null when no field matches, and the accessor
        /// then holds null as in the other stubs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Mathf_Infinity() {
            new StaticFieldAccessor<System.Single>(typeof(UnityEngine.Mathf).GetField("Infinity", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)).GetValue(null);
        }

        /// <summary>
        /// Cam is a Camera-typed field on LORVIRA.CameraController. The body follows the
        /// DamageRadius pattern, with null as the value written, since Camera is a reference type.
        /// </summary>
        [Preserve]
        public static void LORVIRA_CameraController_Cam() {
            _ = ((global::LORVIRA.CameraController)null).Cam;
            ((global::LORVIRA.CameraController)null).Cam = null;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::LORVIRA.CameraController, UnityEngine.Camera>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::LORVIRA.CameraController));
            instanceFieldAccessor.SetValue(default(global::LORVIRA.CameraController), default(UnityEngine.Camera));
        }

        /// <summary>
        /// LayerMask is a struct, so the setter is reached through the local variable. Assigning to
        /// a property of a cast expression does not compile, because the cast yields a value rather
        /// than a variable.
        /// </summary>
        [Preserve]
        public static void UnityEngine_LayerMask_value() {
            var layerMask = default(UnityEngine.LayerMask);
            _ = ((UnityEngine.LayerMask)layerMask).value;
            // This write changes only the local copy, which is never read again; it exists so that
            // the setter is referenced.
            layerMask.value = 0;
            // Members of value types in this class go through the untyped
            // ReflectionPropertyAccessor rather than a generic instance accessor. Targets are
            // passed as object, so the struct is boxed.
            var reflectionPropertyAccessor = new ReflectionPropertyAccessor(default(System.Reflection.PropertyInfo));
            // Casting default(LayerMask) to object and back boxes and then unboxes it, and passing
            // it to GetValue boxes it again. The value stays the default mask throughout.
            reflectionPropertyAccessor.GetValue((UnityEngine.LayerMask)(object)default(UnityEngine.LayerMask));
            reflectionPropertyAccessor.SetValue((UnityEngine.LayerMask)(object)default(UnityEngine.LayerMask), default(System.Int32));
        }

        /// <summary>
        /// References the Raycast overload that takes a Ray, an out RaycastHit, a maximum distance
        /// and an int layer mask, and returns bool. Together with the stubs for
        /// Input.mousePosition, Camera.ScreenPointToRay and RaycastHit.point, this covers each call
        /// from a screen point to a world hit point.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Physics_Raycast() {
            var raycastHit = default(UnityEngine.RaycastHit);
            var single = default(System.Single);
            var integer = default(System.Int32);
            var ray_15a7ee03 = default(UnityEngine.Ray);
            // An out argument must be a declared variable, which is why raycastHit is a local here
            // and not a default expression.
            UnityEngine.Physics.Raycast(((UnityEngine.Ray)ray_15a7ee03), out raycastHit, (System.Single)single, (System.Int32)integer);
            // This method goes through the untyped ReflectionInvoker, so no generic invoker
            // instantiation is involved. Only the Invoke form with a null target and no arguments
            // is referenced.
            var reflectionInvoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            reflectionInvoker.Invoke(null);
        }

        /// <summary>
        /// Vector3.zero is a static get-only property. Only GetValue is referenced, and the target
        /// is null because the property is static.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3_zero() {
            _ = UnityEngine.Vector3.zero;
            new StaticPropertyAccessor<UnityEngine.Vector3>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// Position2GridIndexV3 takes a Vector3 and a bool and returns a Vector3Int, the reverse
        /// type pair of GridIndex2PositionV3, so both directions are referenced.
        /// </summary>
        [Preserve]
        public static void GameUtility_Position2GridIndexV3() {
            var vector3 = default(UnityEngine.Vector3);
            var boolean = default(System.Boolean);
            global::GameUtility.Position2GridIndexV3(vector3, boolean);
            var staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Vector3, System.Boolean, UnityEngine.Vector3Int>(default(System.Reflection.MethodInfo));
            // Arguments follow the null target in declaration order: first the position, then the
            // flag.
            staticFunctionInvoker.Invoke(null, vector3, boolean);
            staticFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// Input.mousePosition is a static Vector3 property given in screen pixels. Only its getter
        /// is referenced.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Input_mousePosition() {
            _ = UnityEngine.Input.mousePosition;
            new StaticPropertyAccessor<UnityEngine.Vector3>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// RaycastHit is a struct, so the point setter is called on the local copy. This references
        /// both getter and setter, and the reflection accessor does the same with boxed defaults.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RaycastHit_point() {
            var raycastHit = default(UnityEngine.RaycastHit);
            _ = ((UnityEngine.RaycastHit)raycastHit).point;
            raycastHit.point = default(UnityEngine.Vector3);
            var reflectionPropertyAccessor = new ReflectionPropertyAccessor(default(System.Reflection.PropertyInfo));
            reflectionPropertyAccessor.GetValue((UnityEngine.RaycastHit)(object)default(UnityEngine.RaycastHit));
            reflectionPropertyAccessor.SetValue((UnityEngine.RaycastHit)(object)default(UnityEngine.RaycastHit), default(UnityEngine.Vector3));
        }

        /// <summary>
        /// ScreenPointToRay is an instance method on Camera that takes a Vector3 screen point and
        /// returns a Ray, hence InstanceFunctionInvoker&lt;Camera, Vector3, Ray&gt;.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Camera_ScreenPointToRay() {
            var vector3 = default(UnityEngine.Vector3);
            ((UnityEngine.Camera)null).ScreenPointToRay(vector3);
            var instanceFunctionInvoker = new InstanceFunctionInvoker<UnityEngine.Camera, UnityEngine.Vector3, UnityEngine.Ray>(default(System.Reflection.MethodInfo));
            instanceFunctionInvoker.Invoke(default(UnityEngine.Camera), vector3);
            instanceFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// GetMask takes an array of layer names and returns their combined bit mask as an int. For
        /// example, layers 8 and 9 give 256 + 512 = 768.
        /// </summary>
        [Preserve]
        public static void UnityEngine_LayerMask_GetMask() {
            // A null array is passed, because the body needs only the call to exist and never uses
            // its result.
            var strings = default(System.String[]);
            UnityEngine.LayerMask.GetMask(strings);
            var staticFunctionInvoker = new StaticFunctionInvoker<System.String[], System.Int32>(default(System.Reflection.MethodInfo));
            staticFunctionInvoker.Invoke(null, strings);
            staticFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// Camera.main is a static property without a setter, so only GetValue is referenced.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Camera_main() {
            _ = UnityEngine.Camera.main;
            new StaticPropertyAccessor<UnityEngine.Camera>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// Mathf.RoundToInt returns the even integer when a value lies exactly halfway, so 2.5f
        /// gives 2 and 3.5f gives 4, while 2.6f gives 3.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Mathf_RoundToInt() {
            var single = default(System.Single);
            UnityEngine.Mathf.RoundToInt(single);
            var staticFunctionInvoker = new StaticFunctionInvoker<System.Single, System.Int32>(default(System.Reflection.MethodInfo));
            staticFunctionInvoker.Invoke(null, single);
            staticFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// normalized, magnitude and sqrMagnitude are get-only on Vector2, so these three stubs
        /// reference getters only. For (3, 4), normalized is (0.6, 0.8).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_normalized() {
            var vector2 = default(UnityEngine.Vector2);
            _ = ((UnityEngine.Vector2)vector2).normalized;
            var reflectionPropertyAccessor = new ReflectionPropertyAccessor(default(System.Reflection.PropertyInfo));
            reflectionPropertyAccessor.GetValue((UnityEngine.Vector2)(object)default(UnityEngine.Vector2));
        }

        /// <summary>
        /// For (3, 4) the magnitude is 5, the square root of 9 + 16.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_magnitude() {
            var vector2 = default(UnityEngine.Vector2);
            _ = ((UnityEngine.Vector2)vector2).magnitude;
            var reflectionPropertyAccessor = new ReflectionPropertyAccessor(default(System.Reflection.PropertyInfo));
            reflectionPropertyAccessor.GetValue((UnityEngine.Vector2)(object)default(UnityEngine.Vector2));
        }

        /// <summary>
        /// sqrMagnitude skips the square root, so (3, 4) gives 25. Comparing squared lengths avoids
        /// that root.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_sqrMagnitude() {
            var vector2 = default(UnityEngine.Vector2);
            _ = ((UnityEngine.Vector2)vector2).sqrMagnitude;
            var reflectionPropertyAccessor = new ReflectionPropertyAccessor(default(System.Reflection.PropertyInfo));
            reflectionPropertyAccessor.GetValue((UnityEngine.Vector2)(object)default(UnityEngine.Vector2));
        }

        /// <summary>
        /// kEpsilon and kEpsilonNormalSqrt are looked up by name as public static fields, with no
        /// direct read written for either. Each lookup gives a real FieldInfo, or null if nothing
        /// matches.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_kEpsilon() {
            new StaticFieldAccessor<System.Single>(typeof(UnityEngine.Vector2).GetField("kEpsilon", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)).GetValue(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_kEpsilonNormalSqrt() {
            new StaticFieldAccessor<System.Single>(typeof(UnityEngine.Vector2).GetField("kEpsilonNormalSqrt", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)).GetValue(null);
        }

        /// <summary>
        /// This and the following static Vector2 properties are get-only. zero is (0, 0) and one is
        /// (1, 1).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_zero() {
            _ = UnityEngine.Vector2.zero;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_one() {
            _ = UnityEngine.Vector2.one;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// up is (0, 1) and down, below, is (0, -1).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_up() {
            _ = UnityEngine.Vector2.up;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_down() {
            _ = UnityEngine.Vector2.down;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// left is (-1, 0) and right, below, is (1, 0).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_left() {
            _ = UnityEngine.Vector2.left;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_right() {
            _ = UnityEngine.Vector2.right;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// Both components here are float positive infinity; in negativeInfinity below, both are
        /// float negative infinity.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector2_positiveInfinity() {
            _ = UnityEngine.Vector2.positiveInfinity;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        [Preserve]
        public static void UnityEngine_Vector2_negativeInfinity() {
            _ = UnityEngine.Vector2.negativeInfinity;
            new StaticPropertyAccessor<UnityEngine.Vector2>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// Only the parameterless constructor of List&lt;TroopSpawnData&gt; is referenced. The
        /// closed generic list type is what this keeps, and the new instance is discarded.
        /// </summary>
        [Preserve]
        public static void System_Collections_Generic_List_Mivador_Unit_TroopSpawnData_ctor() {
            var list = new System.Collections.Generic.List<Mivador.Unit.TroopSpawnData>();
        }

        /// <summary>
        /// Transform is a class, so the property can be written through a null cast directly. A
        /// generic InstancePropertyAccessor is used here, in contrast with the boxed reflection
        /// accessor used for structs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Transform_eulerAngles() {
            _ = ((UnityEngine.Transform)null).eulerAngles;
            ((UnityEngine.Transform)null).eulerAngles = default(UnityEngine.Vector3);
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Transform, UnityEngine.Vector3>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Transform));
            instancePropertyAccessor.SetValue(default(UnityEngine.Transform), default(UnityEngine.Vector3));
        }

        /// <summary>
        /// Quaternion is a struct, so like LayerMask it needs the local variable for the setter and
        /// goes through ReflectionPropertyAccessor with boxed defaults.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Quaternion_eulerAngles() {
            var quaternion = default(UnityEngine.Quaternion);
            _ = ((UnityEngine.Quaternion)quaternion).eulerAngles;
            quaternion.eulerAngles = default(UnityEngine.Vector3);
            var reflectionPropertyAccessor = new ReflectionPropertyAccessor(default(System.Reflection.PropertyInfo));
            reflectionPropertyAccessor.GetValue((UnityEngine.Quaternion)(object)default(UnityEngine.Quaternion));
            reflectionPropertyAccessor.SetValue((UnityEngine.Quaternion)(object)default(UnityEngine.Quaternion), default(UnityEngine.Vector3));
        }

        /// <summary>
        /// IsSupportKnockDown is a bool field on TroopUnit, read, written with false and reached
        /// through InstanceFieldAccessor&lt;TroopUnit, bool&gt;.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnit_IsSupportKnockDown() {
            _ = ((global::Mivador.Unit.TroopUnit)null).IsSupportKnockDown;
            ((global::Mivador.Unit.TroopUnit)null).IsSupportKnockDown = false;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnit, System.Boolean>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::Mivador.Unit.TroopUnit));
            instanceFieldAccessor.SetValue(default(global::Mivador.Unit.TroopUnit), default(System.Boolean));
        }

        /// <summary>
        /// AttackInterval is a float field. The cast and the accessor name TroopUnitBattleBase as
        /// the declaring type.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBattleBase_AttackInterval() {
            _ = ((global::Mivador.Unit.TroopUnitBattleBase)null).AttackInterval;
            ((global::Mivador.Unit.TroopUnitBattleBase)null).AttackInterval = 0f;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnitBattleBase, System.Single>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::Mivador.Unit.TroopUnitBattleBase));
            instanceFieldAccessor.SetValue(default(global::Mivador.Unit.TroopUnitBattleBase), default(System.Single));
        }

        /// <summary>
        /// References the parameterless constructor of TroopSpawnData; the instance is discarded.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSpawnData_ctor() {
            var troopSpawnData = new Mivador.Unit.TroopSpawnData();
        }

        /// <summary>
        /// References the parameterless constructor of the Visual Scripting AotDictionary.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_AotDictionary_ctor() {
            var aotDictionary = new Unity.VisualScripting.AotDictionary();
        }

        /// <summary>
        /// TakeDamage takes a float, a Transform and a DamageTypeEnum. The enum argument is its
        /// NONE member, and the method is also reached through the untyped ReflectionInvoker with
        /// the three arguments boxed in order.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnit_TakeDamage() {
            var single = default(System.Single);
            var transform = default(UnityEngine.Transform);
            var damageTypeEnum = Mivador.Unit.DamageTypeEnum.NONE;
            ((global::Mivador.Unit.TroopUnit)null).TakeDamage(single, transform, damageTypeEnum);
            var reflectionInvoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            reflectionInvoker.Invoke(null, single, transform, damageTypeEnum);
            reflectionInvoker.Invoke(null);
        }

        /// <summary>
        /// FindGameObjectsWithTag takes a tag string and returns a GameObject array, hence
        /// StaticFunctionInvoker&lt;string, GameObject[]&gt;.
        /// </summary>
        [Preserve]
        public static void UnityEngine_GameObject_FindGameObjectsWithTag() {
            var str = default(System.String);
            UnityEngine.GameObject.FindGameObjectsWithTag(str);
            var staticFunctionInvoker = new StaticFunctionInvoker<System.String, UnityEngine.GameObject[]>(default(System.Reflection.MethodInfo));
            staticFunctionInvoker.Invoke(null, str);
            staticFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// enabled is declared on Behaviour, so this stub and the DisplayUICenterTips,
        /// OnEnableAddButtonBubble and NavMeshAgent stubs all cast to Behaviour. They share one
        /// instantiation, InstancePropertyAccessor&lt;Behaviour, bool&gt;.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_ScriptMachine_enabled() {
            _ = ((UnityEngine.Behaviour)null).enabled;
            ((UnityEngine.Behaviour)null).enabled = false;
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Behaviour, System.Boolean>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Behaviour));
            instancePropertyAccessor.SetValue(default(UnityEngine.Behaviour), default(System.Boolean));
        }

        /// <summary>
        /// position is declared on Transform, so the RectTransform stub references
        /// Transform.position. It uses InstancePropertyAccessor&lt;Transform, Vector3&gt;, the same
        /// instantiation as eulerAngles and localScale.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RectTransform_position() {
            _ = ((UnityEngine.Transform)null).position;
            ((UnityEngine.Transform)null).position = default(UnityEngine.Vector3);
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Transform, UnityEngine.Vector3>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Transform));
            instancePropertyAccessor.SetValue(default(UnityEngine.Transform), default(UnityEngine.Vector3));
        }

        /// <summary>
        /// Content is a string field, written with null and reached through
        /// InstanceFieldAccessor&lt;DisplayUICenterTips, string&gt;.
        /// </summary>
        [Preserve]
        public static void DisplayUICenterTips_Content() {
            _ = ((global::DisplayUICenterTips)null).Content;
            ((global::DisplayUICenterTips)null).Content = null;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::DisplayUICenterTips, System.String>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::DisplayUICenterTips));
            instanceFieldAccessor.SetValue(default(global::DisplayUICenterTips), default(System.String));
        }

        /// <summary>
        /// The body is identical to the ScriptMachine enabled stub and refers to the same Behaviour
        /// member.
        /// </summary>
        [Preserve]
        public static void DisplayUICenterTips_enabled() {
            _ = ((UnityEngine.Behaviour)null).enabled;
            ((UnityEngine.Behaviour)null).enabled = false;
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Behaviour, System.Boolean>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Behaviour));
            instancePropertyAccessor.SetValue(default(UnityEngine.Behaviour), default(System.Boolean));
        }

        /// <summary>
        /// Keeps the list type closed over the enum nested in TroopUnit, through its parameterless
        /// constructor.
        /// </summary>
        [Preserve]
        public static void System_Collections_Generic_List_Mivador_Unit_TroopUnit_TroopUnitTypeEnum_ctor() {
            var list = new System.Collections.Generic.List<Mivador.Unit.TroopUnit.TroopUnitTypeEnum>();
        }

        [Preserve]
        public static void Mivador_OnEnableAddButtonBubble_enabled() {
            _ = ((UnityEngine.Behaviour)null).enabled;
            ((UnityEngine.Behaviour)null).enabled = false;
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Behaviour, System.Boolean>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Behaviour));
            instancePropertyAccessor.SetValue(default(UnityEngine.Behaviour), default(System.Boolean));
        }

        /// <summary>
        /// References the parameterless constructor of the Visual Scripting AotList.
        /// </summary>
        [Preserve]
        public static void Unity_VisualScripting_AotList_ctor() {
            var aotList = new Unity.VisualScripting.AotList();
        }

        /// <summary>
        /// shared is a static property on Singleton closed over SWSNetworkManager, so the
        /// accessor's value type is SWSNetworkManager itself.
        /// </summary>
        [Preserve]
        public static void Mivador_SWSNetworkManager_shared() {
            _ = global::Mivador.Singleton<global::Mivador.SWSNetworkManager>.shared;
            new StaticPropertyAccessor<global::Mivador.SWSNetworkManager>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// IsNetworkAllPlayerMapReady takes no arguments and returns bool, hence
        /// InstanceFunctionInvoker&lt;SWSNetworkManager, bool&gt; with only target and return
        /// types.
        /// </summary>
        [Preserve]
        public static void Mivador_SWSNetworkManager_IsNetworkAllPlayerMapReady() {
            ((global::Mivador.SWSNetworkManager)null).IsNetworkAllPlayerMapReady();
            var instanceFunctionInvoker = new InstanceFunctionInvoker<global::Mivador.SWSNetworkManager, System.Boolean>(default(System.Reflection.MethodInfo));
            instanceFunctionInvoker.Invoke(default(global::Mivador.SWSNetworkManager));
            instanceFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// The Component-named stub references Object.Instantiate(Object), the single-argument
        /// overload that returns the copy typed as Object.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Component_Instantiate() {
            var o = default(UnityEngine.Object);
            UnityEngine.Object.Instantiate(o);
            var staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object>(default(System.Reflection.MethodInfo));
            staticFunctionInvoker.Invoke(null, o);
            staticFunctionInvoker.Invoke(null);
        }

        /// <summary>
        /// UnitGroupID is an int field. The cast and the accessor name TroopUnit, not the type in
        /// the method name.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopUnitBuildingWall_UnitGroupID() {
            _ = ((global::Mivador.Unit.TroopUnit)null).UnitGroupID;
            ((global::Mivador.Unit.TroopUnit)null).UnitGroupID = 0;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnit, System.Int32>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::Mivador.Unit.TroopUnit));
            instanceFieldAccessor.SetValue(default(global::Mivador.Unit.TroopUnit), default(System.Int32));
        }

        /// <summary>
        /// References the parameterless CanvasGroup constructor; the instance is discarded.
        /// </summary>
        [Preserve]
        public static void UnityEngine_CanvasGroup_ctor() {
            var canvasGroup = new UnityEngine.CanvasGroup();
        }

        /// <summary>
        /// alpha is a float property on CanvasGroup, read, written with 0f and reached through a
        /// generic instance accessor.
        /// </summary>
        [Preserve]
        public static void UnityEngine_CanvasGroup_alpha() {
            _ = ((UnityEngine.CanvasGroup)null).alpha;
            ((UnityEngine.CanvasGroup)null).alpha = 0f;
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.CanvasGroup, System.Single>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.CanvasGroup));
            instancePropertyAccessor.SetValue(default(UnityEngine.CanvasGroup), default(System.Single));
        }

        /// <summary>
        /// TxtCoins is a field typed UnityEngine.UI.Text, written with null.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_UI_BattleUI_Coins_TxtCoins() {
            _ = ((global::Mivador.UI.UI_BattleUI_Coins)null).TxtCoins;
            ((global::Mivador.UI.UI_BattleUI_Coins)null).TxtCoins = null;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::Mivador.UI.UI_BattleUI_Coins, UnityEngine.UI.Text>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::Mivador.UI.UI_BattleUI_Coins));
            instanceFieldAccessor.SetValue(default(global::Mivador.UI.UI_BattleUI_Coins), default(UnityEngine.UI.Text));
        }

        /// <summary>
        /// Duration is a float field on MainTowerCountDown, read and written with 0f.
        /// </summary>
        [Preserve]
        public static void MainTowerCountDown_Duration() {
            _ = ((global::MainTowerCountDown)null).Duration;
            ((global::MainTowerCountDown)null).Duration = 0f;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::MainTowerCountDown, System.Single>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::MainTowerCountDown));
            instanceFieldAccessor.SetValue(default(global::MainTowerCountDown), default(System.Single));
        }

        /// <summary>
        /// Keeps List&lt;bool&gt; through its parameterless constructor.
        /// </summary>
        [Preserve]
        public static void System_Collections_Generic_List_bool_ctor() {
            var list = new System.Collections.Generic.List<System.Boolean>();
        }

        /// <summary>
        /// These RenderSettings properties are static with setters, so GetValue and SetValue both
        /// get a null target. The three stubs differ only in value type: Material, Texture and
        /// Color.
        /// </summary>
        [Preserve]
        public static void UnityEngine_RenderSettings_skybox() {
            _ = UnityEngine.RenderSettings.skybox;
            UnityEngine.RenderSettings.skybox = null;
            var staticPropertyAccessor = new StaticPropertyAccessor<UnityEngine.Material>(default(System.Reflection.PropertyInfo));
            staticPropertyAccessor.GetValue(null);
            staticPropertyAccessor.SetValue(null, default(UnityEngine.Material));
        }

        [Preserve]
        public static void UnityEngine_RenderSettings_customReflection() {
            _ = UnityEngine.RenderSettings.customReflection;
            UnityEngine.RenderSettings.customReflection = null;
            var staticPropertyAccessor = new StaticPropertyAccessor<UnityEngine.Texture>(default(System.Reflection.PropertyInfo));
            staticPropertyAccessor.GetValue(null);
            staticPropertyAccessor.SetValue(null, default(UnityEngine.Texture));
        }

        [Preserve]
        public static void UnityEngine_RenderSettings_ambientSkyColor() {
            _ = UnityEngine.RenderSettings.ambientSkyColor;
            UnityEngine.RenderSettings.ambientSkyColor = default(UnityEngine.Color);
            var staticPropertyAccessor = new StaticPropertyAccessor<UnityEngine.Color>(default(System.Reflection.PropertyInfo));
            staticPropertyAccessor.GetValue(null);
            staticPropertyAccessor.SetValue(null, default(UnityEngine.Color));
        }

        /// <summary>
        /// Data is a field typed TroopData, written with null through the cast and through the
        /// accessor.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSpawn_Data() {
            _ = ((global::Mivador.Unit.TroopSpawn)null).Data;
            ((global::Mivador.Unit.TroopSpawn)null).Data = null;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::Mivador.Unit.TroopSpawn, Mivador.Unit.TroopData>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::Mivador.Unit.TroopSpawn));
            instanceFieldAccessor.SetValue(default(global::Mivador.Unit.TroopSpawn), default(Mivador.Unit.TroopData));
        }

        /// <summary>
        /// _Item is a field typed TroopSpawnDataItem; the accessor covers both its get and its set.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSpawnData_Item_0() {
            _ = ((global::Mivador.Unit.TroopSpawnData)null)._Item;
            ((global::Mivador.Unit.TroopSpawnData)null)._Item = null;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::Mivador.Unit.TroopSpawnData, Mivador.Unit.TroopSpawnDataItem>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::Mivador.Unit.TroopSpawnData));
            instanceFieldAccessor.SetValue(default(global::Mivador.Unit.TroopSpawnData), default(Mivador.Unit.TroopSpawnDataItem));
        }

        /// <summary>
        /// _Cache is a bool field on TroopSpawnData, written with false.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSpawnData_Cache() {
            _ = ((global::Mivador.Unit.TroopSpawnData)null)._Cache;
            ((global::Mivador.Unit.TroopSpawnData)null)._Cache = false;
            var instanceFieldAccessor = new InstanceFieldAccessor<global::Mivador.Unit.TroopSpawnData, System.Boolean>(default(System.Reflection.FieldInfo));
            instanceFieldAccessor.GetValue(default(global::Mivador.Unit.TroopSpawnData));
            instanceFieldAccessor.SetValue(default(global::Mivador.Unit.TroopSpawnData), default(System.Boolean));
        }

        /// <summary>
        /// name and hideFlags are declared on UnityEngine.Object, so these TroopSpawnData-named
        /// stubs cast to Object and use accessors over Object.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSpawnData_name() {
            _ = ((UnityEngine.Object)null).name;
            ((UnityEngine.Object)null).name = null;
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Object, System.String>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Object));
            instancePropertyAccessor.SetValue(default(UnityEngine.Object), default(System.String));
        }

        [Preserve]
        public static void Mivador_Unit_TroopSpawnData_hideFlags() {
            _ = ((UnityEngine.Object)null).hideFlags;
            ((UnityEngine.Object)null).hideFlags = default(UnityEngine.HideFlags);
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Object, UnityEngine.HideFlags>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Object));
            instancePropertyAccessor.SetValue(default(UnityEngine.Object), default(UnityEngine.HideFlags));
        }

        /// <summary>
        /// Keeps List&lt;UnityEngine.Object&gt; through its parameterless constructor.
        /// </summary>
        [Preserve]
        public static void System_Collections_Generic_List_UnityEngine_Object_ctor() {
            var list = new System.Collections.Generic.List<UnityEngine.Object>();
        }

        /// <summary>
        /// References the parameterless TroopSpawnDataItem constructor.
        /// </summary>
        [Preserve]
        public static void Mivador_Unit_TroopSpawnDataItem_ctor() {
            var troopSpawnDataItem = new Mivador.Unit.TroopSpawnDataItem();
        }

        /// <summary>
        /// ToString is called on the int directly, then through ReflectionInvoker with the boxed
        /// int as the target. For 0, the call returns "0".
        /// </summary>
        [Preserve]
        public static void int_ToString() {
            var single = default(System.Int32);
            single.ToString();
            var reflectionInvoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            reflectionInvoker.Invoke(single);
            reflectionInvoker.Invoke(null);
        }

        /// <summary>
        /// References the parameterless AVGDialog constructor; the instance is discarded.
        /// </summary>
        [Preserve]
        public static void Mivador_Campaign_AVGDialog_ctor() {
            var avgDialog = new Mivador.Campaign.AVGDialog();
        }

        /// <summary>
        /// localScale is a Transform property, read and written with the zero vector.
        /// </summary>
        [Preserve]
        public static void UnityEngine_Transform_localScale() {
            _ = ((UnityEngine.Transform)null).localScale;
            ((UnityEngine.Transform)null).localScale = default(UnityEngine.Vector3);
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Transform, UnityEngine.Vector3>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Transform));
            instancePropertyAccessor.SetValue(default(UnityEngine.Transform), default(UnityEngine.Vector3));
        }

        /// <summary>
        /// corners is get-only, so only GetValue is referenced. It returns a Vector3 array of the
        /// path's points.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AI_NavMeshPath_corners() {
            _ = ((UnityEngine.AI.NavMeshPath)null).corners;
            new InstancePropertyAccessor<UnityEngine.AI.NavMeshPath, UnityEngine.Vector3[]>(default(System.Reflection.PropertyInfo)).GetValue(default(UnityEngine.AI.NavMeshPath));
        }

        /// <summary>
        /// NavMeshAgent.path has both getter and setter, and both are referenced with a NavMeshPath
        /// value type.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AI_NavMeshAgent_path() {
            _ = ((UnityEngine.AI.NavMeshAgent)null).path;
            ((UnityEngine.AI.NavMeshAgent)null).path = null;
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.AI.NavMeshAgent, UnityEngine.AI.NavMeshPath>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.AI.NavMeshAgent));
            instancePropertyAccessor.SetValue(default(UnityEngine.AI.NavMeshAgent), default(UnityEngine.AI.NavMeshPath));
        }

        /// <summary>
        /// Keeps List&lt;UnityEngine.UI.Text&gt; through its parameterless constructor.
        /// </summary>
        [Preserve]
        public static void System_Collections_Generic_List_UnityEngine_UI_Text_ctor() {
            var list = new System.Collections.Generic.List<UnityEngine.UI.Text>();
        }

        /// <summary>
        /// color is declared on Graphic, so the Text-named stub casts to Graphic and uses
        /// InstancePropertyAccessor&lt;Graphic, Color&gt;.
        /// </summary>
        [Preserve]
        public static void UnityEngine_UI_Text_color() {
            _ = ((UnityEngine.UI.Graphic)null).color;
            ((UnityEngine.UI.Graphic)null).color = default(UnityEngine.Color);
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.UI.Graphic, UnityEngine.Color>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.UI.Graphic));
            instancePropertyAccessor.SetValue(default(UnityEngine.UI.Graphic), default(UnityEngine.Color));
        }

        /// <summary>
        /// Same Behaviour.enabled body as the other enabled stubs.
        /// </summary>
        [Preserve]
        public static void UnityEngine_AI_NavMeshAgent_enabled() {
            _ = ((UnityEngine.Behaviour)null).enabled;
            ((UnityEngine.Behaviour)null).enabled = false;
            var instancePropertyAccessor = new InstancePropertyAccessor<UnityEngine.Behaviour, System.Boolean>(default(System.Reflection.PropertyInfo));
            instancePropertyAccessor.GetValue(default(UnityEngine.Behaviour));
            instancePropertyAccessor.SetValue(default(UnityEngine.Behaviour), default(System.Boolean));
        }

        /// <summary>
        /// Keeps List&lt;float&gt; through its parameterless constructor.
        /// </summary>
        [Preserve]
        public static void System_Collections_Generic_List_float_ctor() {
            var list = new System.Collections.Generic.List<System.Single>();
        }

        /// <summary>
        /// Vector3.Lerp clamps t to the range 0 to 1. Lerp((0,0,0), (10,0,0), 0.25) gives
        /// (2.5,0,0), and a t of 2 gives (10,0,0).
        /// </summary>
        [Preserve]
        public static void UnityEngine_Vector3_Lerp() {
            var vector3 = default(UnityEngine.Vector3);
            var vector3_one = default(UnityEngine.Vector3);
            var single = default(System.Single);
            UnityEngine.Vector3.Lerp(vector3, vector3_one, single);
            // The three argument types followed by the return type make up the invoker's generic
            // arguments, and the arguments follow the null target in that order.
            var staticFunctionInvoker = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, System.Single, UnityEngine.Vector3>(default(System.Reflection.MethodInfo));
            staticFunctionInvoker.Invoke(null, vector3, vector3_one, single);
            staticFunctionInvoker.Invoke(null);
        }
    }
}
