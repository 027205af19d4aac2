/*
 * Keeps a fixed set of engine, library and game members reachable in ahead-of-time builds, where
 * code stripping and generic instantiation depend on what the code references directly. Each
 * static method is marked with Unity's Preserve attribute. Each one names a single member twice:
 * once by a plain call or field access, and once through a Visual Scripting invoker or accessor
 * closed over the member's exact types. That second reference gives the closed generic invoker or
 * accessor type a concrete use, so code exists for it without a build-time type list. The null
 * receivers and default arguments only supply types; no value produced by any method is used, and
 * the methods share no state.
 */
using System;
using System.Collections.Generic;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Stub for GameObject.GetComponentInChildren(Type). The direct call keeps the engine
		/// method itself, and the invoker below keeps the reflection path Visual Scripting takes to
		/// the same member.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_GetComponentInChildren()
		{
			// A default Type is enough here, because the argument only has to give the call its
			// parameter type.
			System.Type arg1 = default;
			((UnityEngine.GameObject)null).GetComponentInChildren(arg1);
			// The generic arguments follow a fixed order throughout the file: target type first,
			// then each parameter type, then the return type last.
			InstanceFunctionInvoker<UnityEngine.GameObject, System.Type, UnityEngine.Component> invoker = new InstanceFunctionInvoker<UnityEngine.GameObject, System.Type, UnityEngine.Component>(null);
			// Both Invoke forms are referenced, one with the argument and one with only the
			// target, so each overload is kept for this closed invoker type.
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		/// <summary>
		/// Field stub for ThisAI on MapEditAIUnit. A read and a write both appear, and the accessor
		/// is the field variant, matching how ThisAI is used here as a field.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MapEditAIUnit_ThisAI()
		{
			// Reading into an unused local and then assigning keeps both the get and the set side
			// referenced.
			string val0 = ((Mivador.MapEditAIUnit)null).ThisAI;
			((Mivador.MapEditAIUnit)null).ThisAI = default(string);
			InstanceFieldAccessor<Mivador.MapEditAIUnit, string> accessor = new InstanceFieldAccessor<Mivador.MapEditAIUnit, string>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_InGameCoinMarketCurrent_current()
		{
			// CurrentBaseT closed over InGameCoinMarketCurrent has its own static current field,
			// separate from every other closing, so each closing needs its own stub.
			Mivador.InGameCoinMarketCurrent val0 = Mivador.CurrentBaseT<Mivador.InGameCoinMarketCurrent>.current;
			Mivador.CurrentBaseT<Mivador.InGameCoinMarketCurrent>.current = default(Mivador.InGameCoinMarketCurrent);
			// StaticFieldAccessor takes only the field type, since a static field has no target
			// instance.
			StaticFieldAccessor<Mivador.InGameCoinMarketCurrent> accessor = new StaticFieldAccessor<Mivador.InGameCoinMarketCurrent>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_InGameCoinMarketCurrent_HideMarket()
		{
			((Mivador.InGameCoinMarketCurrent)null).HideMarket();
			// HideMarket returns nothing, so the action invoker is used, closed only over the
			// target type, with no return type argument.
			InstanceActionInvoker<Mivador.InGameCoinMarketCurrent> invoker = new InstanceActionInvoker<Mivador.InGameCoinMarketCurrent>(null);
			invoker.Invoke(null);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_InGameCoinMarketCurrent_TargetMarket()
		{
			// TargetMarket is declared with the UI market controller type, so the accessor below
			// is closed over that controller type.
			Mivador.UI.UI_InGameMarketController val0 = ((Mivador.InGameCoinMarketCurrent)null).TargetMarket;
			((Mivador.InGameCoinMarketCurrent)null).TargetMarket = default(Mivador.UI.UI_InGameMarketController);
			InstanceFieldAccessor<Mivador.InGameCoinMarketCurrent, Mivador.UI.UI_InGameMarketController> accessor = new InstanceFieldAccessor<Mivador.InGameCoinMarketCurrent, Mivador.UI.UI_InGameMarketController>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_UI_InGameMarketController_Market()
		{
			Mivador.IInGameMarket val0 = ((Mivador.UI.UI_InGameMarketController)null).Market;
			((Mivador.UI.UI_InGameMarketController)null).Market = default(Mivador.IInGameMarket);
			// Market is typed as the IInGameMarket interface and goes through the property
			// accessor rather than the field accessor used for ThisAI and TargetMarket.
			InstancePropertyAccessor<Mivador.UI.UI_InGameMarketController, Mivador.IInGameMarket> accessor = new InstancePropertyAccessor<Mivador.UI.UI_InGameMarketController, Mivador.IInGameMarket>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Vector3_normalized()
		{
			// Vector3.normalized has no setter referenced here, so only GetValue follows.
			UnityEngine.Vector3 arg1 = default;
			UnityEngine.Vector3 val0 = arg1.normalized;
			// This struct property uses the non-generic reflection accessor, and the default
			// Vector3 passed to GetValue is boxed into its object target.
			new ReflectionPropertyAccessor(null).GetValue(default(UnityEngine.Vector3));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Mathf_Cos()
		{
			// Stub for Mathf.Cos. StaticFunctionInvoker<float, float> has one parameter type
			// followed by the return type.
			float arg1 = default;
			UnityEngine.Mathf.Cos(arg1);
			StaticFunctionInvoker<float, float> invoker = new StaticFunctionInvoker<float, float>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Vector3_Dot()
		{
			UnityEngine.Vector3 arg1 = default;
			UnityEngine.Vector3 arg2 = default;
			// Dot returns a float and Cross below returns a Vector3, and that difference shows up
			// only in the invokers' last generic argument.
			UnityEngine.Vector3.Dot(arg1, arg2);
			StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, float> invoker = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, float>(null);
			invoker.Invoke(null, arg1, arg2);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Vector3_Cross()
		{
			UnityEngine.Vector3 arg1 = default;
			UnityEngine.Vector3 arg2 = default;
			UnityEngine.Vector3.Cross(arg1, arg2);
			StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, UnityEngine.Vector3> invoker = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector3, UnityEngine.Vector3>(null);
			invoker.Invoke(null, arg1, arg2);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Mathf_Sin()
		{
			// Mathf.Sin has the same float-to-float shape as Cos, and it still gets its own stub
			// because it is a different member.
			float arg1 = default;
			UnityEngine.Mathf.Sin(arg1);
			StaticFunctionInvoker<float, float> invoker = new StaticFunctionInvoker<float, float>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_IsConstructing()
		{
			// IsConstructing is a bool field. Its SetValue below passes false, which is the bool
			// default.
			bool val0 = ((Mivador.Unit.Troop)null).IsConstructing;
			((Mivador.Unit.Troop)null).IsConstructing = default(bool);
			InstanceFieldAccessor<Mivador.Unit.Troop, bool> accessor = new InstanceFieldAccessor<Mivador.Unit.Troop, bool>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_EscortTarget()
		{
			// EscortTarget holds another Troop, so the accessor's target type and value type are
			// both Troop.
			Mivador.Unit.Troop val0 = ((Mivador.Unit.Troop)null).EscortTarget;
			((Mivador.Unit.Troop)null).EscortTarget = default(Mivador.Unit.Troop);
			InstanceFieldAccessor<Mivador.Unit.Troop, Mivador.Unit.Troop> accessor = new InstanceFieldAccessor<Mivador.Unit.Troop, Mivador.Unit.Troop>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Vector3Int_y()
		{
			// Vector3Int.y is read and written on a local copy. Assigning through a local works
			// for a struct setter, where assigning through a temporary would not compile.
			UnityEngine.Vector3Int arg1 = default;
			int val0 = arg1.y;
			arg1.y = default(int);
			ReflectionPropertyAccessor accessor = new ReflectionPropertyAccessor(null);
			accessor.GetValue(default(UnityEngine.Vector3Int));
			// SetValue here takes a boxed default Vector3Int and a boxed int, the same pattern
			// used below for x and z.
			accessor.SetValue(default(UnityEngine.Vector3Int), default(int));
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomWaypointRouteData_ListRoutePoints()
		{
			// ListRoutePoints holds a List of Vector3Int, so that exact List closing becomes part
			// of the accessor's generic arguments.
			System.Collections.Generic.List<UnityEngine.Vector3Int> val0 = ((Mivador.CustomWaypointRouteData)null).ListRoutePoints;
			((Mivador.CustomWaypointRouteData)null).ListRoutePoints = default(System.Collections.Generic.List<UnityEngine.Vector3Int>);
			InstanceFieldAccessor<Mivador.CustomWaypointRouteData, System.Collections.Generic.List<UnityEngine.Vector3Int>> accessor = new InstanceFieldAccessor<Mivador.CustomWaypointRouteData, System.Collections.Generic.List<UnityEngine.Vector3Int>>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void GameUtility_NormalizePositionV3()
		{
			UnityEngine.Vector3 arg1 = default;
			bool arg2 = default;
			// The global:: prefix names GameUtility from the global namespace, so nothing in the
			// enclosing namespace can take its place.
			global::GameUtility.NormalizePositionV3(arg1, arg2);
			// NormalizePositionV3 takes a Vector3 and a bool and returns a Vector3, which gives
			// the three generic arguments in that order.
			StaticFunctionInvoker<UnityEngine.Vector3, bool, UnityEngine.Vector3> invoker = new StaticFunctionInvoker<UnityEngine.Vector3, bool, UnityEngine.Vector3>(null);
			invoker.Invoke(null, arg1, arg2);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Vector3Int_x()
		{
			UnityEngine.Vector3Int arg1 = default;
			int val0 = arg1.x;
			arg1.x = default(int);
			ReflectionPropertyAccessor accessor = new ReflectionPropertyAccessor(null);
			accessor.GetValue(default(UnityEngine.Vector3Int));
			accessor.SetValue(default(UnityEngine.Vector3Int), default(int));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Vector3Int_z()
		{
			UnityEngine.Vector3Int arg1 = default;
			int val0 = arg1.z;
			arg1.z = default(int);
			ReflectionPropertyAccessor accessor = new ReflectionPropertyAccessor(null);
			accessor.GetValue(default(UnityEngine.Vector3Int));
			accessor.SetValue(default(UnityEngine.Vector3Int), default(int));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Vector3_ctor()
		{
			// Only the three-float Vector3 constructor is referenced, with no invoker, so this
			// stub covers construction alone.
			new UnityEngine.Vector3(default(float), default(float), default(float));
		}
		[UnityEngine.Scripting.Preserve]
		public static void GameUtility_GridSize()
		{
			// GridSize is a static Vector3 field on GameUtility, read and then assigned its
			// default.
			UnityEngine.Vector3 val0 = global::GameUtility.GridSize;
			global::GameUtility.GridSize = default(UnityEngine.Vector3);
			StaticFieldAccessor<UnityEngine.Vector3> accessor = new StaticFieldAccessor<UnityEngine.Vector3>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(UnityEngine.Vector3));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Transform_Find()
		{
			string arg1 = default;
			((UnityEngine.Transform)null).Find(arg1);
			// Transform.Find takes a string and returns a Transform, closed in the same target,
			// parameter, return order.
			InstanceFunctionInvoker<UnityEngine.Transform, string, UnityEngine.Transform> invoker = new InstanceFunctionInvoker<UnityEngine.Transform, string, UnityEngine.Transform>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MapEditAIAdditionalController_GetCurrentStateName()
		{
			// The enum argument uses the named member Navi where the other stubs use default.
			// Either one gives the call its EnumFSMType type.
			Mivador.MapEditAIAdditionalController.EnumFSMType arg1 = Mivador.MapEditAIAdditionalController.EnumFSMType.Navi;
			((Mivador.MapEditAIAdditionalController)null).GetCurrentStateName(arg1);
			InstanceFunctionInvoker<Mivador.MapEditAIAdditionalController, Mivador.MapEditAIAdditionalController.EnumFSMType, string> invoker = new InstanceFunctionInvoker<Mivador.MapEditAIAdditionalController, Mivador.MapEditAIAdditionalController.EnumFSMType, string>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MapEditAIUnit_FSM()
		{
			// FSM is a field of type MapEditAIFSM, so the field accessor is used.
			Mivador.MapEditAIFSM val0 = ((Mivador.MapEditAIUnit)null).FSM;
			((Mivador.MapEditAIUnit)null).FSM = default(Mivador.MapEditAIFSM);
			InstanceFieldAccessor<Mivador.MapEditAIUnit, Mivador.MapEditAIFSM> accessor = new InstanceFieldAccessor<Mivador.MapEditAIUnit, Mivador.MapEditAIFSM>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void string_IsNullOrWhiteSpace()
		{
			string arg1 = default;
			// string.IsNullOrWhiteSpace is static, so its invoker is the static function form with
			// a string parameter and a bool result.
			string.IsNullOrWhiteSpace(arg1);
			StaticFunctionInvoker<string, bool> invoker = new StaticFunctionInvoker<string, bool>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MapEditAISwitcherUnit_OnSwitchAI()
		{
			// This is the parameterless OnSwitchAI overload. The invoker has only target and
			// return types.
			bool val0 = ((Mivador.MapEditAISwitcherUnit)null).OnSwitchAI();
			InstanceFunctionInvoker<Mivador.MapEditAISwitcherUnit, bool> invoker = new InstanceFunctionInvoker<Mivador.MapEditAISwitcherUnit, bool>(null);
			invoker.Invoke(null);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MapEditAISwitcherUnit_OnSwitchAI_0()
		{
			// The string overload of OnSwitchAI. The _0 suffix on the stub name separates it from
			// the parameterless overload above.
			string arg1 = default;
			((Mivador.MapEditAISwitcherUnit)null).OnSwitchAI(arg1);
			InstanceFunctionInvoker<Mivador.MapEditAISwitcherUnit, string, bool> invoker = new InstanceFunctionInvoker<Mivador.MapEditAISwitcherUnit, string, bool>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Object_Destroy()
		{
			UnityEngine.Object arg1 = default;
			// Object.Destroy returns nothing, so StaticActionInvoker is closed over its one
			// parameter type.
			UnityEngine.Object.Destroy(arg1);
			StaticActionInvoker<UnityEngine.Object> invoker = new StaticActionInvoker<UnityEngine.Object>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopRadar_TroopDetectDistance()
		{
			// TroopDetectDistance is a float field on TroopRadar, and TroopDetectHeight below is a
			// Vector2 field.
			float val0 = ((Mivador.Unit.TroopRadar)null).TroopDetectDistance;
			((Mivador.Unit.TroopRadar)null).TroopDetectDistance = default(float);
			InstanceFieldAccessor<Mivador.Unit.TroopRadar, float> accessor = new InstanceFieldAccessor<Mivador.Unit.TroopRadar, float>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(float));
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopRadar_TroopDetectHeight()
		{
			UnityEngine.Vector2 val0 = ((Mivador.Unit.TroopRadar)null).TroopDetectHeight;
			((Mivador.Unit.TroopRadar)null).TroopDetectHeight = default(UnityEngine.Vector2);
			InstanceFieldAccessor<Mivador.Unit.TroopRadar, UnityEngine.Vector2> accessor = new InstanceFieldAccessor<Mivador.Unit.TroopRadar, UnityEngine.Vector2>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(UnityEngine.Vector2));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_AI_NavMeshAgent_remainingDistance()
		{
			// remainingDistance is only read, so only GetValue is referenced, with no setter.
			float val0 = ((UnityEngine.AI.NavMeshAgent)null).remainingDistance;
			new InstancePropertyAccessor<UnityEngine.AI.NavMeshAgent, float>(null).GetValue(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void System_Collections_IList_Add()
		{
			// IList.Add goes through the non-generic ReflectionInvoker, unlike the typed invokers
			// used for class members.
			object arg1 = default;
			((System.Collections.IList)null).Add(arg1);
			ReflectionInvoker invoker = new ReflectionInvoker(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopData_TheHeroSaveData()
		{
			// TheHeroSaveData is a HeroSaveData field on TroopData, with get and set both
			// referenced.
			Mivador.HeroSaveData val0 = ((Mivador.Unit.TroopData)null).TheHeroSaveData;
			((Mivador.Unit.TroopData)null).TheHeroSaveData = default(Mivador.HeroSaveData);
			InstanceFieldAccessor<Mivador.Unit.TroopData, Mivador.HeroSaveData> accessor = new InstanceFieldAccessor<Mivador.Unit.TroopData, Mivador.HeroSaveData>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void string_Concat_0()
		{
			object arg1 = default;
			object arg2 = default;
			object arg3 = default;
			// The three-object Concat overload is chosen by the object-typed locals, and the _0
			// suffix separates this stub name from other Concat stubs.
			string.Concat(arg1, arg2, arg3);
			StaticFunctionInvoker<object, object, object, string> invoker = new StaticFunctionInvoker<object, object, object, string>(null);
			invoker.Invoke(null, arg1, arg2, arg3);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_Data()
		{
			// Data links a Troop to its TroopData field.
			Mivador.Unit.TroopData val0 = ((Mivador.Unit.Troop)null).Data;
			((Mivador.Unit.Troop)null).Data = default(Mivador.Unit.TroopData);
			InstanceFieldAccessor<Mivador.Unit.Troop, Mivador.Unit.TroopData> accessor = new InstanceFieldAccessor<Mivador.Unit.Troop, Mivador.Unit.TroopData>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_Operator()
		{
			// Operator is read-only here, so only the getter and GetValue are referenced.
			Mivador.Unit.Troop val0 = ((Mivador.Unit.Troop)null).Operator;
			new InstancePropertyAccessor<Mivador.Unit.Troop, Mivador.Unit.Troop>(null).GetValue(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Mathf_Clamp()
		{
			int arg1 = default;
			int arg2 = default;
			int arg3 = default;
			// The int-typed locals select the int overload of Mathf.Clamp, and the invoker's four
			// int arguments match that overload: three parameters and an int result.
			UnityEngine.Mathf.Clamp(arg1, arg2, arg3);
			StaticFunctionInvoker<int, int, int, int> invoker = new StaticFunctionInvoker<int, int, int, int>(null);
			invoker.Invoke(null, arg1, arg2, arg3);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void int_Equals_0()
		{
			int arg1 = default;
			object arg2 = default;
			arg1.Equals(arg2);
			ReflectionInvoker invoker = new ReflectionInvoker(null);
			// For int.Equals(object) the target is a boxed default int given to the reflection
			// invoker.
			invoker.Invoke(default(int), arg2);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void string_ToUpper()
		{
			// ToUpper is the parameterless overload, so the invoker has only the string target
			// type and the string return type.
			string val0 = ((string)null).ToUpper();
			InstanceFunctionInvoker<string, string> invoker = new InstanceFunctionInvoker<string, string>(null);
			invoker.Invoke(null);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void string_Contains_0()
		{
			string arg1 = default;
			((string)null).Contains(arg1);
			InstanceFunctionInvoker<string, string, bool> invoker = new InstanceFunctionInvoker<string, string, bool>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_HasOperators()
		{
			// HasOperators is a read-only bool property of Troop.
			bool val0 = ((Mivador.Unit.Troop)null).HasOperators;
			new InstancePropertyAccessor<Mivador.Unit.Troop, bool>(null).GetValue(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Component_Destroy()
		{
			// The Component-typed default is stored in an Object local, so this reaches the same
			// Object.Destroy and StaticActionInvoker<Object> closing as the earlier Destroy stub.
			UnityEngine.Object val0 = default(UnityEngine.Component);
			UnityEngine.Object.Destroy(val0);
			StaticActionInvoker<UnityEngine.Object> invoker = new StaticActionInvoker<UnityEngine.Object>(null);
			invoker.Invoke(null, val0);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnit_IsInKnockDownStatus()
		{
			// IsInKnockDownStatus is a read-only bool property of TroopUnit.
			bool val0 = ((Mivador.Unit.TroopUnit)null).IsInKnockDownStatus;
			new InstancePropertyAccessor<Mivador.Unit.TroopUnit, bool>(null).GetValue(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitMgr_NearestUnits()
		{
			UnityEngine.Vector3 arg1 = default;
			float arg2 = default;
			UnityEngine.Vector2 arg3 = default;
			bool arg4 = default;
			// The enum arguments use named members, Sphere here and NONE for the unit type and
			// sort type, to give the ten-parameter call its types.
			Mivador.Unit.TroopUnitMgr.DetectTypeEnum arg5 = Mivador.Unit.TroopUnitMgr.DetectTypeEnum.Sphere;
			Mivador.Unit.TroopUnit.TroopUnitTypeEnum arg6 = Mivador.Unit.TroopUnit.TroopUnitTypeEnum.NONE;
			Mivador.Unit.TroopUnit arg7 = default;
			int arg8 = default;
			Mivador.Unit.TroopUnitMgr.SortTypeEnum arg9 = Mivador.Unit.TroopUnitMgr.SortTypeEnum.NONE;
			System.Collections.Generic.List<Mivador.Unit.TroopUnit> arg10 = default;
			((Mivador.Unit.TroopUnitMgr)null).NearestUnits(arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10);
			ReflectionInvoker invoker = new ReflectionInvoker(null);
			// The ten arguments are boxed into a single object array for the reflection invoker,
			// rather than passed one by one as the typed invokers do.
			invoker.Invoke(null, new object[] { arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10 });
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitMgr_shared()
		{
			// shared is a static property of Singleton closed over TroopUnitMgr, and it is only
			// read.
			Mivador.Unit.TroopUnitMgr val0 = Mivador.Singleton<Mivador.Unit.TroopUnitMgr>.shared;
			new StaticPropertyAccessor<Mivador.Unit.TroopUnitMgr>(null).GetValue(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnit_Chaos()
		{
			// Chaos is a bool property with both getter and setter referenced.
			bool val0 = ((Mivador.Unit.TroopUnit)null).Chaos;
			((Mivador.Unit.TroopUnit)null).Chaos = default(bool);
			InstancePropertyAccessor<Mivador.Unit.TroopUnit, bool> accessor = new InstancePropertyAccessor<Mivador.Unit.TroopUnit, bool>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Mathf_PI()
		{
			// This is the only accessor in the file built from an actual FieldInfo: PI is looked
			// up by name with the Public and Static binding flags.
			new StaticFieldAccessor<float>(typeof(UnityEngine.Mathf).GetField("PI", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)).GetValue(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_GetComponent()
		{
			// GetComponent(Type) has the same closed invoker type as GetComponentInChildren at the
			// top of the file.
			System.Type arg1 = default;
			((UnityEngine.GameObject)null).GetComponent(arg1);
			InstanceFunctionInvoker<UnityEngine.GameObject, System.Type, UnityEngine.Component> invoker = new InstanceFunctionInvoker<UnityEngine.GameObject, System.Type, UnityEngine.Component>(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void WorldCanvasCurrent_current()
		{
			// WorldCanvasCurrent comes from the global namespace, and it gets its own static
			// current field through its CurrentBaseT closing.
			WorldCanvasCurrent val0 = Mivador.CurrentBaseT<WorldCanvasCurrent>.current;
			Mivador.CurrentBaseT<WorldCanvasCurrent>.current = default(WorldCanvasCurrent);
			StaticFieldAccessor<WorldCanvasCurrent> accessor = new StaticFieldAccessor<WorldCanvasCurrent>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Object_Instantiate_1()
		{
			UnityEngine.Object arg1 = default;
			UnityEngine.Vector3 arg2 = default;
			UnityEngine.Quaternion arg3 = default;
			UnityEngine.Transform arg4 = default;
			// The four-argument Instantiate overload takes an original, a position, a rotation and
			// a parent. The _1 suffix marks it as one of several Instantiate stubs.
			UnityEngine.Object.Instantiate(arg1, arg2, arg3, arg4);
			StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Vector3, UnityEngine.Quaternion, UnityEngine.Transform, UnityEngine.Object> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Vector3, UnityEngine.Quaternion, UnityEngine.Transform, UnityEngine.Object>(null);
			invoker.Invoke(null, arg1, arg2, arg3, arg4);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Material_color()
		{
			// Material.color is read and written, with the default Color passed to the accessor.
			UnityEngine.Color val0 = ((UnityEngine.Material)null).color;
			((UnityEngine.Material)null).color = default(UnityEngine.Color);
			InstancePropertyAccessor<UnityEngine.Material, UnityEngine.Color> accessor = new InstancePropertyAccessor<UnityEngine.Material, UnityEngine.Color>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(UnityEngine.Color));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Transform_rotation()
		{
			UnityEngine.Quaternion val0 = ((UnityEngine.Transform)null).rotation;
			((UnityEngine.Transform)null).rotation = default(UnityEngine.Quaternion);
			InstancePropertyAccessor<UnityEngine.Transform, UnityEngine.Quaternion> accessor = new InstancePropertyAccessor<UnityEngine.Transform, UnityEngine.Quaternion>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(UnityEngine.Quaternion));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Renderer_material()
		{
			// Renderer.material is a Material property with both getter and setter referenced.
			UnityEngine.Material val0 = ((UnityEngine.Renderer)null).material;
			((UnityEngine.Renderer)null).material = default(UnityEngine.Material);
			InstancePropertyAccessor<UnityEngine.Renderer, UnityEngine.Material> accessor = new InstancePropertyAccessor<UnityEngine.Renderer, UnityEngine.Material>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Image_color()
		{
			// Despite the stub name, the color property is reached through Graphic, so the
			// accessor is closed over Graphic.
			UnityEngine.Color val0 = ((UnityEngine.UI.Graphic)null).color;
			((UnityEngine.UI.Graphic)null).color = default(UnityEngine.Color);
			InstancePropertyAccessor<UnityEngine.UI.Graphic, UnityEngine.Color> accessor = new InstancePropertyAccessor<UnityEngine.UI.Graphic, UnityEngine.Color>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(UnityEngine.Color));
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_UI_TimerDisplay_Percent()
		{
			// Percent is a float property on TimerDisplay.
			float val0 = ((Mivador.UI.TimerDisplay)null).Percent;
			((Mivador.UI.TimerDisplay)null).Percent = default(float);
			InstancePropertyAccessor<Mivador.UI.TimerDisplay, float> accessor = new InstancePropertyAccessor<Mivador.UI.TimerDisplay, float>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(float));
		}
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Color_Lerp()
		{
			UnityEngine.Color arg1 = default;
			UnityEngine.Color arg2 = default;
			float arg3 = default;
			// Color.Lerp takes two colors and a float and returns a Color.
			UnityEngine.Color.Lerp(arg1, arg2, arg3);
			StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Color, float, UnityEngine.Color> invoker = new StaticFunctionInvoker<UnityEngine.Color, UnityEngine.Color, float, UnityEngine.Color>(null);
			invoker.Invoke(null, arg1, arg2, arg3);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Campaign_MapChesspiece_ChessTeam()
		{
			// ChessTeam is an int field on MapChesspiece.
			int val0 = ((Mivador.Campaign.MapChesspiece)null).ChessTeam;
			((Mivador.Campaign.MapChesspiece)null).ChessTeam = default(int);
			InstanceFieldAccessor<Mivador.Campaign.MapChesspiece, int> accessor = new InstanceFieldAccessor<Mivador.Campaign.MapChesspiece, int>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(int));
		}
		[UnityEngine.Scripting.Preserve]
		public static void System_Collections_IList_IndexOf()
		{
			object arg1 = default;
			((System.Collections.IList)null).IndexOf(arg1);
			ReflectionInvoker invoker = new ReflectionInvoker(null);
			invoker.Invoke(null, arg1);
			invoker.Invoke(null);
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnit_GroupID()
		{
			// GroupID is an int property on TroopUnit, with get and set both referenced.
			int val0 = ((Mivador.Unit.TroopUnit)null).GroupID;
			((Mivador.Unit.TroopUnit)null).GroupID = default(int);
			InstancePropertyAccessor<Mivador.Unit.TroopUnit, int> accessor = new InstancePropertyAccessor<Mivador.Unit.TroopUnit, int>(null);
			accessor.GetValue(null);
			accessor.SetValue(null, default(int));
		}
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_CaptainUnit()
		{
			// CaptainUnit is a read-only property of Troop that returns a TroopUnit.
			Mivador.Unit.TroopUnit val0 = ((Mivador.Unit.Troop)null).CaptainUnit;
			new InstancePropertyAccessor<Mivador.Unit.Troop, Mivador.Unit.TroopUnit>(null).GetValue(null);
		}
	}
}
