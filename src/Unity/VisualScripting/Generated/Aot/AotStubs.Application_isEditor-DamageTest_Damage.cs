/*
 * Keeps a set of engine, library and game members reachable by the visual-scripting runtime in
 * ahead-of-time builds. Each static method is marked Preserve and touches one member in two ways.
 * The first is a direct C# read, write, call or constructor use. The second is a Visual Scripting
 * accessor or invoker, usually closed over the member's declaring type and value or parameter
 * types, which makes the build emit concrete code for that generic closure. The bodies feed
 * default targets, default arguments and default reflection info, so they are references to be
 * compiled and kept rather than logic to be run. The methods share no state, and no call order
 * between them matters.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    using System.Collections.Generic;
    using UnityEngine;
    using System;
    using System.Reflection;

    [UnityEngine.Scripting.Preserve]
    public partial class AotStubs
    {
        /// <summary>
        /// Static property pattern: the property is read once directly, then through a
        /// StaticPropertyAccessor&lt;bool&gt;. GetValue receives null because a static property has
        /// no target instance.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Application_isEditor()
        {
            var value = Application.isEditor;
            // The accessor is built from a default PropertyInfo. Only its closed generic type
            // matters here, not a working lookup.
            new StaticPropertyAccessor<bool>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// Same shape as the isEditor stub, but the accessor is closed over float. A closure over
        /// bool cannot stand in for one over float, so each value type gets its own line.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Time_deltaTime()
        {
            var value = Time.deltaTime;
            new StaticPropertyAccessor<float>(default(System.Reflection.PropertyInfo)).GetValue(null);
        }

        /// <summary>
        /// Field pattern: the field is read and written directly, then read and written through an
        /// InstanceFieldAccessor closed over the declaring type and string. This keeps both
        /// directions of access.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapChesspiece_ChessID()
        {
            var accessor = new InstanceFieldAccessor<Mivador.Campaign.MapChesspiece, string>(default(System.Reflection.FieldInfo));
            // The write on the next line targets the same default instance. Only the member
            // reference it creates is of use.
            var value = ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).ChessID;
            ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).ChessID = default(System.String);
            accessor.GetValue(default(Mivador.Campaign.MapChesspiece));
            accessor.SetValue(default(Mivador.Campaign.MapChesspiece), default(System.String));
        }

        /// <summary>
        /// The accessor kind follows the member kind. CurrentNode goes through
        /// InstancePropertyAccessor, so its getter and its setter both stay referenced. The value
        /// type is the game's map node type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapChesspiece_CurrentNode()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Campaign.MapChesspiece, Mivador.Campaign.MapNode>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).CurrentNode;
            ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).CurrentNode = default(Mivador.Campaign.MapNode);
            accessor.GetValue(default(Mivador.Campaign.MapChesspiece));
            accessor.SetValue(default(Mivador.Campaign.MapChesspiece), default(Mivador.Campaign.MapNode));
        }

        /// <summary>
        /// ChessUnits, MaxAP and RemainingAP share the same
        /// InstancePropertyAccessor&lt;MapChesspiece, int&gt; closure. Each stub still names its
        /// own property, so every getter and setter pair is kept on its own.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapChesspiece_ChessUnits()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Campaign.MapChesspiece, System.Int32>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).ChessUnits;
            ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).ChessUnits = default(System.Int32);
            accessor.GetValue(default(Mivador.Campaign.MapChesspiece));
            accessor.SetValue(default(Mivador.Campaign.MapChesspiece), default(System.Int32));
        }

        /// <summary>
        /// Second of the three int properties on the chess piece type. It has the same get and set
        /// coverage as ChessUnits.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapChesspiece_MaxAP()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Campaign.MapChesspiece, System.Int32>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).MaxAP;
            ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).MaxAP = default(System.Int32);
            accessor.GetValue(default(Mivador.Campaign.MapChesspiece));
            accessor.SetValue(default(Mivador.Campaign.MapChesspiece), default(System.Int32));
        }

        /// <summary>
        /// Third int property on the same type. The direct write and the accessor SetValue together
        /// keep the setter alive.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Campaign_MapChesspiece_RemainingAP()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Campaign.MapChesspiece, System.Int32>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).RemainingAP;
            ((Mivador.Campaign.MapChesspiece)default(Mivador.Campaign.MapChesspiece)).RemainingAP = default(System.Int32);
            accessor.GetValue(default(Mivador.Campaign.MapChesspiece));
            accessor.SetValue(default(Mivador.Campaign.MapChesspiece), default(System.Int32));
        }

        /// <summary>
        /// Method pattern: an InstanceFunctionInvoker with two type arguments, the target type and
        /// the return type, marks a parameterless instance method. Duplicate returns its own
        /// declaring type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_CustomUnitDataItem_Duplicate()
        {
            var invoker = new InstanceFunctionInvoker<Mivador.CustomUnitDataItem, Mivador.CustomUnitDataItem>(default(System.Reflection.MethodInfo));
            // First the call with a typed default target, then the call with only a null target.
            // Both Invoke overloads end up referenced.
            invoker.Invoke(default(Mivador.CustomUnitDataItem));
            invoker.Invoke(null);
            ((Mivador.CustomUnitDataItem)default(Mivador.CustomUnitDataItem)).Duplicate();
        }

        /// <summary>
        /// Same Duplicate shape as the custom unit data stub, closed over the troop spawn data type
        /// for both target and result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopSpawnData_Duplicate()
        {
            var invoker = new InstanceFunctionInvoker<Mivador.Unit.TroopSpawnData, Mivador.Unit.TroopSpawnData>(default(System.Reflection.MethodInfo));
            invoker.Invoke(default(Mivador.Unit.TroopSpawnData));
            invoker.Invoke(null);
            ((Mivador.Unit.TroopSpawnData)default(Mivador.Unit.TroopSpawnData)).Duplicate();
        }

        /// <summary>
        /// GetType is declared on System.Object, so the invoker is closed over Object and Type even
        /// though a GameObject is passed. The cast on the direct call mirrors that.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_GameObject_GetType()
        {
            var invoker = new InstanceFunctionInvoker<System.Object, System.Type>(default(System.Reflection.MethodInfo));
            invoker.Invoke(default(UnityEngine.GameObject));
            invoker.Invoke(null);
            ((System.Object)default(UnityEngine.GameObject)).GetType();
        }

        /// <summary>
        /// global:: starts name lookup at the root namespace, so the type in the global namespace
        /// is reached even from inside this namespace. The field holds a GameObject.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void MainTowerCountDown_ActiveGo()
        {
            var accessor = new InstanceFieldAccessor<global::MainTowerCountDown, UnityEngine.GameObject>(default(System.Reflection.FieldInfo));
            var value = ((global::MainTowerCountDown)default(global::MainTowerCountDown)).ActiveGo;
            ((global::MainTowerCountDown)default(global::MainTowerCountDown)).ActiveGo = default(UnityEngine.GameObject);
            accessor.GetValue(default(global::MainTowerCountDown));
            accessor.SetValue(default(global::MainTowerCountDown), default(UnityEngine.GameObject));
        }

        /// <summary>
        /// Static function pattern: a StaticFunctionInvoker&lt;float, int&gt; covers one float
        /// parameter and an int result. p0 starts at 0f, so the direct FloorToInt call yields 0,
        /// and the result is dropped.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Mathf_FloorToInt()
        {
            var invoker = new StaticFunctionInvoker<System.Single, System.Int32>(default(System.Reflection.MethodInfo));
            System.Single p0 = new System.Single();
            // A null target goes first because the method is static. The argument follows.
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            UnityEngine.Mathf.FloorToInt(p0);
        }

        /// <summary>
        /// Int field on the troop unit type. It is kept for direct and accessor reads and writes.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopUnit_UnitGroupID()
        {
            var accessor = new InstanceFieldAccessor<Mivador.Unit.TroopUnit, System.Int32>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.Unit.TroopUnit)default(Mivador.Unit.TroopUnit)).UnitGroupID;
            ((Mivador.Unit.TroopUnit)default(Mivador.Unit.TroopUnit)).UnitGroupID = default(System.Int32);
            accessor.GetValue(default(Mivador.Unit.TroopUnit));
            accessor.SetValue(default(Mivador.Unit.TroopUnit), default(System.Int32));
        }

        /// <summary>
        /// Field whose value is the game's AI state-machine type. The accessor is closed over that
        /// type as its value argument.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditAIAdditionalController_NaviFSM()
        {
            var accessor = new InstanceFieldAccessor<Mivador.MapEditAIAdditionalController, Mivador.MapEditAIFSM>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.MapEditAIAdditionalController)default(Mivador.MapEditAIAdditionalController)).NaviFSM;
            ((Mivador.MapEditAIAdditionalController)default(Mivador.MapEditAIAdditionalController)).NaviFSM = default(Mivador.MapEditAIFSM);
            accessor.GetValue(default(Mivador.MapEditAIAdditionalController));
            accessor.SetValue(default(Mivador.MapEditAIAdditionalController), default(Mivador.MapEditAIFSM));
        }

        /// <summary>
        /// interactable is declared on Selectable. The accessor is therefore closed over
        /// Selectable, while a Button is passed as target, which works because Button derives from
        /// Selectable.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_UI_Button_interactable()
        {
            var accessor = new InstancePropertyAccessor<UnityEngine.UI.Selectable, System.Boolean>(default(System.Reflection.PropertyInfo));
            // The explicit cast to Selectable picks out the declaring type for the direct access
            // as well.
            var value = ((UnityEngine.UI.Selectable)default(UnityEngine.UI.Button)).interactable;
            ((UnityEngine.UI.Selectable)default(UnityEngine.UI.Button)).interactable = default(System.Boolean);
            accessor.GetValue(default(UnityEngine.UI.Button));
            accessor.SetValue(default(UnityEngine.UI.Button), default(System.Boolean));
        }

        /// <summary>
        /// Three type arguments: two object parameters and a bool result. With both arguments null,
        /// the static object.Equals(null, null) returns true.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void object_Equals_0()
        {
            var invoker = new StaticFunctionInvoker<System.Object, System.Object, System.Boolean>(default(System.Reflection.MethodInfo));
            System.Object p0 = null, p1 = null;
            invoker.Invoke(null, p0, p1);
            invoker.Invoke(null);
            System.Object.Equals(p0, p1);
        }

        /// <summary>
        /// Only reads appear here, because activeSelf has no setter in the engine API. The stub has
        /// no direct write and no SetValue.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_GameObject_activeSelf()
        {
            var accessor = new InstancePropertyAccessor<UnityEngine.GameObject, System.Boolean>(default(System.Reflection.PropertyInfo));
            var value = ((UnityEngine.GameObject)default(UnityEngine.GameObject)).activeSelf;
            accessor.GetValue(default(UnityEngine.GameObject));
        }

        /// <summary>
        /// ReflectionInvoker is not generic, so no closed type is needed. The stub still names
        /// IList.Contains directly, so that interface method stays referenced.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_IList_Contains()
        {
            var invoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            System.Object p0 = null;
            // The target passed is a default IList and the single argument is a null object.
            invoker.Invoke(default(System.Collections.IList), p0);
            invoker.Invoke(null);
            ((System.Collections.IList)default(System.Collections.IList)).Contains(p0);
        }

        /// <summary>
        /// Field holding a troop reference on the resource message wrapper. The accessor is closed
        /// over the wrapper and the troop type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_GiveResMsgWrapper_TargetTroop()
        {
            var accessor = new InstanceFieldAccessor<Mivador.Unit.GiveResMsgWrapper, Mivador.Unit.Troop>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.Unit.GiveResMsgWrapper)default(Mivador.Unit.GiveResMsgWrapper)).TargetTroop;
            ((Mivador.Unit.GiveResMsgWrapper)default(Mivador.Unit.GiveResMsgWrapper)).TargetTroop = default(Mivador.Unit.Troop);
            accessor.GetValue(default(Mivador.Unit.GiveResMsgWrapper));
            accessor.SetValue(default(Mivador.Unit.GiveResMsgWrapper), default(Mivador.Unit.Troop));
        }

        /// <summary>
        /// Companion field on the same wrapper. It holds a single troop unit rather than a whole
        /// troop.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_GiveResMsgWrapper_SourceUnit()
        {
            var accessor = new InstanceFieldAccessor<Mivador.Unit.GiveResMsgWrapper, Mivador.Unit.TroopUnit>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.Unit.GiveResMsgWrapper)default(Mivador.Unit.GiveResMsgWrapper)).SourceUnit;
            ((Mivador.Unit.GiveResMsgWrapper)default(Mivador.Unit.GiveResMsgWrapper)).SourceUnit = default(Mivador.Unit.TroopUnit);
            accessor.GetValue(default(Mivador.Unit.GiveResMsgWrapper));
            accessor.SetValue(default(Mivador.Unit.GiveResMsgWrapper), default(Mivador.Unit.TroopUnit));
        }

        /// <summary>
        /// Bool field on the waypoint route data. It is covered for direct and accessor get and
        /// set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_CustomWaypointRouteData_IsLoop()
        {
            var accessor = new InstanceFieldAccessor<Mivador.CustomWaypointRouteData, System.Boolean>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.CustomWaypointRouteData)default(Mivador.CustomWaypointRouteData)).IsLoop;
            ((Mivador.CustomWaypointRouteData)default(Mivador.CustomWaypointRouteData)).IsLoop = default(System.Boolean);
            accessor.GetValue(default(Mivador.CustomWaypointRouteData));
            accessor.SetValue(default(Mivador.CustomWaypointRouteData), default(System.Boolean));
        }

        /// <summary>
        /// The invoker's three type arguments are target, one int parameter and the route-data
        /// result. p0 starts at 0, so the direct call asks GetData for index 0.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_CustomWaypointParamData_GetData()
        {
            var invoker = new InstanceFunctionInvoker<Mivador.CustomWaypointParamData, System.Int32, Mivador.CustomWaypointRouteData>(default(System.Reflection.MethodInfo));
            System.Int32 p0 = new System.Int32();
            invoker.Invoke(default(Mivador.CustomWaypointParamData), p0);
            invoker.Invoke(null);
            ((Mivador.CustomWaypointParamData)default(Mivador.CustomWaypointParamData)).GetData(p0);
        }

        /// <summary>
        /// GetRoute takes no parameters and returns List&lt;Vector3&gt;. The matching list
        /// constructor is also referenced further down in this class.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_CustomWaypointRouteData_GetRoute()
        {
            var invoker = new InstanceFunctionInvoker<Mivador.CustomWaypointRouteData, System.Collections.Generic.List<UnityEngine.Vector3>>(default(System.Reflection.MethodInfo));
            invoker.Invoke(default(Mivador.CustomWaypointRouteData));
            invoker.Invoke(null);
            ((Mivador.CustomWaypointRouteData)default(Mivador.CustomWaypointRouteData)).GetRoute();
        }

        /// <summary>
        /// Int field on the troop data type. It is read and written both directly and through the
        /// accessor.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopData_UnitKillCoin()
        {
            var accessor = new InstanceFieldAccessor<Mivador.Unit.TroopData, System.Int32>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.Unit.TroopData)default(Mivador.Unit.TroopData)).UnitKillCoin;
            ((Mivador.Unit.TroopData)default(Mivador.Unit.TroopData)).UnitKillCoin = default(System.Int32);
            accessor.GetValue(default(Mivador.Unit.TroopData));
            accessor.SetValue(default(Mivador.Unit.TroopData), default(System.Int32));
        }

        /// <summary>
        /// Second int field on the troop data type. Its coverage matches UnitKillCoin.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopData_UnitKillExp()
        {
            var accessor = new InstanceFieldAccessor<Mivador.Unit.TroopData, System.Int32>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.Unit.TroopData)default(Mivador.Unit.TroopData)).UnitKillExp;
            ((Mivador.Unit.TroopData)default(Mivador.Unit.TroopData)).UnitKillExp = default(System.Int32);
            accessor.GetValue(default(Mivador.Unit.TroopData));
            accessor.SetValue(default(Mivador.Unit.TroopData), default(System.Int32));
        }

        /// <summary>
        /// Target and value are both GameObject here. Only the getter is touched, because this
        /// property is read-only on GameObject.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_GameObject_gameObject()
        {
            var accessor = new InstancePropertyAccessor<UnityEngine.GameObject, UnityEngine.GameObject>(default(System.Reflection.PropertyInfo));
            var value = ((UnityEngine.GameObject)default(UnityEngine.GameObject)).gameObject;
            accessor.GetValue(default(UnityEngine.GameObject));
        }

        /// <summary>
        /// The value type is Dictionary&lt;string, object&gt;, so the accessor closure includes
        /// that constructed dictionary type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_BoltFunctionTrigger_TroopAction_DictProperties()
        {
            var accessor = new InstanceFieldAccessor<Mivador.BoltFunctionTrigger_TroopAction, System.Collections.Generic.Dictionary<System.String, System.Object>>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.BoltFunctionTrigger_TroopAction)default(Mivador.BoltFunctionTrigger_TroopAction)).DictProperties;
            ((Mivador.BoltFunctionTrigger_TroopAction)default(Mivador.BoltFunctionTrigger_TroopAction)).DictProperties = default(System.Collections.Generic.Dictionary<System.String, System.Object>);
            accessor.GetValue(default(Mivador.BoltFunctionTrigger_TroopAction));
            accessor.SetValue(default(Mivador.BoltFunctionTrigger_TroopAction), default(System.Collections.Generic.Dictionary<System.String, System.Object>));
        }

        /// <summary>
        /// An action invoker is used because RemoveItem returns nothing. Its type arguments are
        /// just the target type and the string parameter, which is passed as null.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MarketGoodsListForBolt_RemoveItem()
        {
            var invoker = new InstanceActionInvoker<Mivador.MarketGoodsListForBolt, System.String>(default(System.Reflection.MethodInfo));
            System.String p0 = null;
            invoker.Invoke(default(Mivador.MarketGoodsListForBolt), p0);
            invoker.Invoke(null);
            ((Mivador.MarketGoodsListForBolt)default(Mivador.MarketGoodsListForBolt)).RemoveItem(p0);
        }

        /// <summary>
        /// The property is reached through TroopUnit, as the cast shows. The accessor is therefore
        /// closed over TroopUnit while a TroopUnitRam default is passed as the target.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopUnitRam_GroupID()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Unit.TroopUnit, System.Int32>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Unit.TroopUnit)default(Mivador.Unit.TroopUnitRam)).GroupID;
            ((Mivador.Unit.TroopUnit)default(Mivador.Unit.TroopUnitRam)).GroupID = default(System.Int32);
            accessor.GetValue(default(Mivador.Unit.TroopUnitRam));
            accessor.SetValue(default(Mivador.Unit.TroopUnitRam), default(System.Int32));
        }

        /// <summary>
        /// The direct code only reads ExpGain, while the accessor both gets and sets it.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Troop_ExpGain()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Unit.Troop, System.Int32>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Unit.Troop)default(Mivador.Unit.Troop)).ExpGain;
            accessor.GetValue(default(Mivador.Unit.Troop));
            accessor.SetValue(default(Mivador.Unit.Troop), default(System.Int32));
        }

        /// <summary>
        /// Floor, Clamp01 and Ceil all share the StaticFunctionInvoker&lt;float, float&gt; closure.
        /// Each stub exists so that its own Mathf method is named.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Mathf_Floor()
        {
            var invoker = new StaticFunctionInvoker<System.Single, System.Single>(default(System.Reflection.MethodInfo));
            System.Single p0 = new System.Single();
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            UnityEngine.Mathf.Floor(p0);
        }

        /// <summary>
        /// With p0 at 0f, Clamp01 returns 0, since 0 already lies in the 0 to 1 range.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Mathf_Clamp01()
        {
            var invoker = new StaticFunctionInvoker<System.Single, System.Single>(default(System.Reflection.MethodInfo));
            System.Single p0 = new System.Single();
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            UnityEngine.Mathf.Clamp01(p0);
        }

        /// <summary>
        /// Ceil of 0f is 0f. The stub matters only for the reference it creates.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Mathf_Ceil()
        {
            var invoker = new StaticFunctionInvoker<System.Single, System.Single>(default(System.Reflection.MethodInfo));
            System.Single p0 = new System.Single();
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            UnityEngine.Mathf.Ceil(p0);
        }

        /// <summary>
        /// Vector3 value property on the navigation agent. It is covered for get and set, so the
        /// accessor closure is over a struct value type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_AI_NavMeshAgent_velocity()
        {
            var accessor = new InstancePropertyAccessor<UnityEngine.AI.NavMeshAgent, UnityEngine.Vector3>(default(System.Reflection.PropertyInfo));
            var value = ((UnityEngine.AI.NavMeshAgent)default(UnityEngine.AI.NavMeshAgent)).velocity;
            ((UnityEngine.AI.NavMeshAgent)default(UnityEngine.AI.NavMeshAgent)).velocity = default(UnityEngine.Vector3);
            accessor.GetValue(default(UnityEngine.AI.NavMeshAgent));
            accessor.SetValue(default(UnityEngine.AI.NavMeshAgent), default(UnityEngine.Vector3));
        }

        /// <summary>
        /// Transform-typed field on the camera controller. The value is a reference type, unlike
        /// the Vector3 property above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_CameraController_TargetPos()
        {
            var accessor = new InstanceFieldAccessor<LORVIRA.CameraController, UnityEngine.Transform>(default(System.Reflection.FieldInfo));
            var value = ((LORVIRA.CameraController)default(LORVIRA.CameraController)).TargetPos;
            ((LORVIRA.CameraController)default(LORVIRA.CameraController)).TargetPos = default(UnityEngine.Transform);
            accessor.GetValue(default(LORVIRA.CameraController));
            accessor.SetValue(default(LORVIRA.CameraController), default(UnityEngine.Transform));
        }

        /// <summary>
        /// Static field pattern: StaticFieldAccessor takes only the field type. The field is
        /// reached through the generic base closed over the camera controller, which also
        /// references that closed base type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void LORVIRA_CameraController_current()
        {
            var accessor = new StaticFieldAccessor<LORVIRA.CameraController>(default(System.Reflection.FieldInfo));
            var value = global::Mivador.CurrentBaseT<LORVIRA.CameraController>.current;
            global::Mivador.CurrentBaseT<LORVIRA.CameraController>.current = default(LORVIRA.CameraController);
            // Both GetValue and SetValue pass null as the target, since the field is static.
            accessor.GetValue(null);
            accessor.SetValue(null, default(LORVIRA.CameraController));
        }

        /// <summary>
        /// InstanceActionInvoker with a single type argument marks a parameterless instance method
        /// with no return value.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Building_LadderWhenCarrying_OnDrop()
        {
            var invoker = new InstanceActionInvoker<Mivador.Building.LadderWhenCarrying>(default(System.Reflection.MethodInfo));
            invoker.Invoke(default(Mivador.Building.LadderWhenCarrying));
            invoker.Invoke(null);
            ((Mivador.Building.LadderWhenCarrying)default(Mivador.Building.LadderWhenCarrying)).OnDrop();
        }

        /// <summary>
        /// Four type arguments: target, a string, the nested FSM type enum, and a bool result. The
        /// string is null and the enum is given as its named member Navi.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditAIAdditionalController_SwitchFSMState()
        {
            var invoker = new InstanceFunctionInvoker<Mivador.MapEditAIAdditionalController, System.String, Mivador.MapEditAIAdditionalController.EnumFSMType, System.Boolean>(default(System.Reflection.MethodInfo));
            System.String p0 = null;
            Mivador.MapEditAIAdditionalController.EnumFSMType p1 = Mivador.MapEditAIAdditionalController.EnumFSMType.Navi;
            invoker.Invoke(default(Mivador.MapEditAIAdditionalController), p0, p1);
            invoker.Invoke(null);
            ((Mivador.MapEditAIAdditionalController)default(Mivador.MapEditAIAdditionalController)).SwitchFSMState(p0, p1);
        }

        /// <summary>
        /// p0 is new KeyCode(), which is the enum value 0. The invoker is closed over KeyCode and
        /// bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Input_GetKey()
        {
            var invoker = new StaticFunctionInvoker<UnityEngine.KeyCode, System.Boolean>(default(System.Reflection.MethodInfo));
            UnityEngine.KeyCode p0 = new UnityEngine.KeyCode();
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            UnityEngine.Input.GetKey(p0);
        }

        /// <summary>
        /// The AI unit's methods go through the non-generic ReflectionInvoker. Only the direct call
        /// ties the stub to the concrete method.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditAIUnit_GetParamNameInBolt()
        {
            var invoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            System.String p0 = null;
            invoker.Invoke(default(Mivador.MapEditAIUnit), p0);
            invoker.Invoke(null);
            ((Mivador.MapEditAIUnit)default(Mivador.MapEditAIUnit)).GetParamNameInBolt(p0);
        }

        /// <summary>
        /// Same ReflectionInvoker shape as GetParamNameInBolt, with one null string argument.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditAIUnit_GetParamValue()
        {
            var invoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            System.String p0 = null;
            invoker.Invoke(default(Mivador.MapEditAIUnit), p0);
            invoker.Invoke(null);
            ((Mivador.MapEditAIUnit)default(Mivador.MapEditAIUnit)).GetParamValue(p0);
        }

        /// <summary>
        /// Field on the AI initializer whose value is the AI unit type used by the neighbouring
        /// stubs.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditAIInitializer_CurrentAIUnit()
        {
            var accessor = new InstanceFieldAccessor<Mivador.MapEditAIInitializer, Mivador.MapEditAIUnit>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.MapEditAIInitializer)default(Mivador.MapEditAIInitializer)).CurrentAIUnit;
            ((Mivador.MapEditAIInitializer)default(Mivador.MapEditAIInitializer)).CurrentAIUnit = default(Mivador.MapEditAIUnit);
            accessor.GetValue(default(Mivador.MapEditAIInitializer));
            accessor.SetValue(default(Mivador.MapEditAIInitializer), default(Mivador.MapEditAIUnit));
        }

        /// <summary>
        /// Parameterless method, so the first Invoke passes only the default target.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditAIUnit_GetParamList()
        {
            var invoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            invoker.Invoke(default(Mivador.MapEditAIUnit));
            invoker.Invoke(null);
            ((Mivador.MapEditAIUnit)default(Mivador.MapEditAIUnit)).GetParamList();
        }

        /// <summary>
        /// Constructor pattern: a bare new expression keeps the parameterless constructor. No
        /// accessor or invoker is involved.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_GameObject_ctor()
        {
            new UnityEngine.GameObject();
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_LORVIRA_Equipment_EquipmentBaseData_ctor()
        {
            // The list constructors close List<T> over each element type used elsewhere, starting
            // with the equipment base data.
            new System.Collections.Generic.List<LORVIRA.Equipment.EquipmentBaseData>();
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_LORVIRA_Equipment_EquipmentDataDB_ctor()
        {
            // List over the equipment database type.
            new System.Collections.Generic.List<LORVIRA.Equipment.EquipmentDataDB>();
        }

        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Object_ctor()
        {
            // Keeps the base engine object's public parameterless constructor.
            new UnityEngine.Object();
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_UnityEngine_GameObject_ctor()
        {
            // List of GameObject.
            new System.Collections.Generic.List<UnityEngine.GameObject>();
        }

        /// <summary>
        /// Read-only in both the direct access and the accessor, so only the getter is referenced.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopUnit_IsUnitAlive()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Unit.TroopUnit, System.Boolean>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Unit.TroopUnit)default(Mivador.Unit.TroopUnit)).IsUnitAlive;
            accessor.GetValue(default(Mivador.Unit.TroopUnit));
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_Mivador_Unit_Troop_ctor()
        {
            // List of troops.
            new System.Collections.Generic.List<Mivador.Unit.Troop>();
        }

        /// <summary>
        /// Static lookup taking one string and returning a GameObject. The string argument is null.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_GameObject_Find()
        {
            var invoker = new StaticFunctionInvoker<System.String, UnityEngine.GameObject>(default(System.Reflection.MethodInfo));
            System.String p0 = null;
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            UnityEngine.GameObject.Find(p0);
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_UnityEngine_Transform_ctor()
        {
            // List of Transform.
            new System.Collections.Generic.List<UnityEngine.Transform>();
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_string_ctor()
        {
            // List of string.
            new System.Collections.Generic.List<System.String>();
        }

        /// <summary>
        /// StaticActionInvoker&lt;object&gt; covers a static method with one object parameter and
        /// no result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Debug_LogWarning()
        {
            var invoker = new StaticActionInvoker<System.Object>(default(System.Reflection.MethodInfo));
            System.Object p0 = null;
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            UnityEngine.Debug.LogWarning(p0);
        }

        /// <summary>
        /// Static string function with one string parameter and a string result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void string_Copy()
        {
            var invoker = new StaticFunctionInvoker<System.String, System.String>(default(System.Reflection.MethodInfo));
            System.String p0 = null;
            invoker.Invoke(null, p0);
            invoker.Invoke(null);
            System.String.Copy(p0);
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_UnityEngine_Vector3_ctor()
        {
            // List of Vector3. This is the same constructed type that GetRoute returns.
            new System.Collections.Generic.List<UnityEngine.Vector3>();
        }

        /// <summary>
        /// GameObject-valued property on the troop type. Its getter and setter are kept both
        /// directly and through the accessor.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_Troop_Captain()
        {
            var accessor = new InstancePropertyAccessor<Mivador.Unit.Troop, UnityEngine.GameObject>(default(System.Reflection.PropertyInfo));
            var value = ((Mivador.Unit.Troop)default(Mivador.Unit.Troop)).Captain;
            ((Mivador.Unit.Troop)default(Mivador.Unit.Troop)).Captain = default(UnityEngine.GameObject);
            accessor.GetValue(default(Mivador.Unit.Troop));
            accessor.SetValue(default(Mivador.Unit.Troop), default(UnityEngine.GameObject));
        }

        /// <summary>
        /// Vector3 property on Transform. It is covered for read and write.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Transform_forward()
        {
            var accessor = new InstancePropertyAccessor<UnityEngine.Transform, UnityEngine.Vector3>(default(System.Reflection.PropertyInfo));
            var value = ((UnityEngine.Transform)default(UnityEngine.Transform)).forward;
            ((UnityEngine.Transform)default(UnityEngine.Transform)).forward = default(UnityEngine.Vector3);
            accessor.GetValue(default(UnityEngine.Transform));
            accessor.SetValue(default(UnityEngine.Transform), default(UnityEngine.Vector3));
        }

        [UnityEngine.Scripting.Preserve]
        public static void System_Collections_Generic_List_int_ctor()
        {
            // List of int. This is the same constructed type as the damage-test field further
            // down.
            new System.Collections.Generic.List<System.Int32>();
        }

        /// <summary>
        /// Enum field on the troop unit. Writes use the named NONE member of the nested enum type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopUnit_TroopUnitType()
        {
            var accessor = new InstanceFieldAccessor<Mivador.Unit.TroopUnit, Mivador.Unit.TroopUnit.TroopUnitTypeEnum>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.Unit.TroopUnit)default(Mivador.Unit.TroopUnit)).TroopUnitType;
            ((Mivador.Unit.TroopUnit)default(Mivador.Unit.TroopUnit)).TroopUnitType = Mivador.Unit.TroopUnit.TroopUnitTypeEnum.NONE;
            accessor.GetValue(default(Mivador.Unit.TroopUnit));
            accessor.SetValue(default(Mivador.Unit.TroopUnit), Mivador.Unit.TroopUnit.TroopUnitTypeEnum.NONE);
        }

        /// <summary>
        /// Vector3.Set goes through ReflectionInvoker. p3 is a struct local, so the direct Set call
        /// changes only that local copy.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Vector3_Set()
        {
            var invoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
            System.Single p0 = new System.Single(), p1 = new System.Single(), p2 = new System.Single();
            UnityEngine.Vector3 p3 = new UnityEngine.Vector3();
            invoker.Invoke(p3, p0, p1, p2);
            invoker.Invoke(null);
            p3.Set(p0, p1, p2);
        }

        /// <summary>
        /// Static function with two int parameters and a bool result. Both arguments are 0.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TroopTeamMgr_InSameTeam()
        {
            var invoker = new StaticFunctionInvoker<System.Int32, System.Int32, System.Boolean>(default(System.Reflection.MethodInfo));
            System.Int32 p0 = new System.Int32(), p1 = new System.Int32();
            invoker.Invoke(null, p0, p1);
            invoker.Invoke(null);
            global::Mivador.TroopTeamMgr.InSameTeam(p0, p1);
        }

        /// <summary>
        /// Field of type List&lt;int&gt; on the damage-test type. The accessor closure therefore
        /// includes List&lt;int&gt;.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DamageTest_DamageOnGroupID()
        {
            var accessor = new InstanceFieldAccessor<global::DamageTest, System.Collections.Generic.List<System.Int32>>(default(System.Reflection.FieldInfo));
            var value = ((global::DamageTest)default(global::DamageTest)).DamageOnGroupID;
            ((global::DamageTest)default(global::DamageTest)).DamageOnGroupID = default(System.Collections.Generic.List<System.Int32>);
            accessor.GetValue(default(global::DamageTest));
            accessor.SetValue(default(global::DamageTest), default(System.Collections.Generic.List<System.Int32>));
        }

        /// <summary>
        /// The value type is a list of the team manager's nested group-name item type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TroopTeamMgr_ListTroopGroupName()
        {
            var accessor = new InstanceFieldAccessor<Mivador.TroopTeamMgr, System.Collections.Generic.List<Mivador.TroopTeamMgr.ItemTroopGroupName>>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.TroopTeamMgr)default(Mivador.TroopTeamMgr)).ListTroopGroupName;
            ((Mivador.TroopTeamMgr)default(Mivador.TroopTeamMgr)).ListTroopGroupName = default(System.Collections.Generic.List<Mivador.TroopTeamMgr.ItemTroopGroupName>);
            accessor.GetValue(default(Mivador.TroopTeamMgr));
            accessor.SetValue(default(Mivador.TroopTeamMgr), default(System.Collections.Generic.List<Mivador.TroopTeamMgr.ItemTroopGroupName>));
        }

        /// <summary>
        /// Int field on that nested item type. The accessor and the direct code both name it
        /// through its enclosing type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TroopTeamMgr_ItemTroopGroupName_GroupID()
        {
            var accessor = new InstanceFieldAccessor<Mivador.TroopTeamMgr.ItemTroopGroupName, System.Int32>(default(System.Reflection.FieldInfo));
            var value = ((Mivador.TroopTeamMgr.ItemTroopGroupName)default(Mivador.TroopTeamMgr.ItemTroopGroupName)).GroupID;
            ((Mivador.TroopTeamMgr.ItemTroopGroupName)default(Mivador.TroopTeamMgr.ItemTroopGroupName)).GroupID = default(System.Int32);
            accessor.GetValue(default(Mivador.TroopTeamMgr.ItemTroopGroupName));
            accessor.SetValue(default(Mivador.TroopTeamMgr.ItemTroopGroupName), default(System.Int32));
        }

        /// <summary>
        /// Float field on the damage-test type. The accessor is closed over the declaring type and
        /// float.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void DamageTest_Damage()
        {
            var accessor = new InstanceFieldAccessor<global::DamageTest, System.Single>(default(System.Reflection.FieldInfo));
            var value = ((global::DamageTest)default(global::DamageTest)).Damage;
            ((global::DamageTest)default(global::DamageTest)).Damage = default(System.Single);
            accessor.GetValue(default(global::DamageTest));
            accessor.SetValue(default(global::DamageTest), default(System.Single));
        }
    }
}
