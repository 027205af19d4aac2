/*
 * Keeps members that Unity visual scripting uses reachable under ahead-of-time compilation. Each
 * static method in this part of the AotStubs partial class carries PreserveAttribute, which tells
 * the Unity linker to keep it. Most method bodies name one member twice: first by a direct call,
 * read or write, then through a Unity.VisualScripting accessor or invoker. That accessor or
 * invoker is closed over the member's declaring type, parameter types and result type, which gives
 * the compiler concrete generic instantiations and member references to keep. The methods share no
 * state and need no call order. All operands are default values, so their worth lies in what they
 * reference, not in what they compute.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	using System;
	using System.Reflection;
	using Unity.VisualScripting;
	using UnityEngine;
	using UnityEngine.Scripting;
	using Mivador;
	
	public partial class AotStubs
	{
		/// <summary>
		/// Read-only property, so only the getter is touched: once directly and once through an
		/// InstancePropertyAccessor closed over Transform and Int32.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Transform_childCount()
		{
			// The discard turns the property read into a valid statement, since a bare property
			// access is not allowed as a C# statement.
			_ = ((global::UnityEngine.Transform) default).childCount;
			_ = new InstancePropertyAccessor<global::UnityEngine.Transform, global::System.Int32>(default).GetValue(default);
		}

		/// <summary>
		/// gameObject is declared on Component, so both references use Component rather than
		/// Transform; a stub named for Transform still keeps the inherited member.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Transform_gameObject()
		{
			_ = ((global::UnityEngine.Component) default).gameObject;
			_ = new InstancePropertyAccessor<global::UnityEngine.Component, global::UnityEngine.GameObject>(default).GetValue(default);
		}

		/// <summary>
		/// Method stub pattern: local0 supplies a typed argument, the direct call references
		/// GetChild(int), and the invoker is closed over target type, parameter type and return
		/// type in that order.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Transform_GetChild()
		{
			// default(Int32) is 0; only its type matters, because it makes the call bind to the
			// int overload.
			var local0 = default(global::System.Int32);
			((global::UnityEngine.Transform) default).GetChild(local0);
			var invoker2 = new InstanceFunctionInvoker<global::UnityEngine.Transform, global::System.Int32, global::UnityEngine.Transform>(default);
			invoker2.Invoke(default, local0);
			// The second Invoke passes only the target, which reaches the invoker overload without
			// typed arguments, so both overloads are referenced for this closed type.
			invoker2.Invoke(default);
		}

		/// <summary>
		/// Two-parameter instance function returning GameObject; the invoker's last type argument
		/// is the return type.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MapEditAIAdditionalController_GetState()
		{
			// An enum member serves as the argument; any EnumFSMType value binds the same
			// overload.
			var local0 = global::Mivador.MapEditAIAdditionalController.EnumFSMType.Navi;
			var local1 = default(global::System.String);
			((global::Mivador.MapEditAIAdditionalController) default).GetState(local0, local1);
			var invoker2 = new InstanceFunctionInvoker<global::Mivador.MapEditAIAdditionalController, global::Mivador.MapEditAIAdditionalController.EnumFSMType, global::System.String, global::UnityEngine.GameObject>(default);
			invoker2.Invoke(default, local0, local1);
			invoker2.Invoke(default);
		}

		/// <summary>
		/// Read-write property: the getter and setter are each referenced directly, then GetValue
		/// and SetValue on one accessor reference both again through the generic path.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MapEditAIMsgReceiverSetting_MsgReceiver()
		{
			_ = ((global::Mivador.MapEditAIMsgReceiverSetting) default).MsgReceiver;
			((global::Mivador.MapEditAIMsgReceiverSetting) default).MsgReceiver = default;
			var accessor0 = new InstancePropertyAccessor<global::Mivador.MapEditAIMsgReceiverSetting, global::UnityEngine.GameObject>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// TheAbilityID is reached through InstanceFieldAccessor, so it is a field, not a property;
		/// fields use the field-accessor family throughout this class.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopAbilityBase_TheAbilityID()
		{
			_ = ((global::Mivador.Unit.TroopAbilityBase) default).TheAbilityID;
			((global::Mivador.Unit.TroopAbilityBase) default).TheAbilityID = default(string);
			// The accessor's second type argument names the field's declared type, String here, so
			// this closed instantiation matches the member written on the line above.
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopAbilityBase, global::System.String>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// A field typed TroopAbilityBase, so this instantiation differs from the String one for
		/// TheAbilityID even though both use InstanceFieldAccessor.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MarketGoodsAbilityUpgradeableItem_AbilityConfig()
		{
			_ = ((global::Mivador.MarketGoodsAbilityUpgradeableItem) default).AbilityConfig;
			((global::Mivador.MarketGoodsAbilityUpgradeableItem) default).AbilityConfig = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.MarketGoodsAbilityUpgradeableItem, global::Mivador.Unit.TroopAbilityBase>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// Read-only Boolean property, handled like childCount: only a getter is referenced.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_Troop_IsTroopInTent()
		{
			_ = ((global::Mivador.Unit.Troop) default).IsTroopInTent;
			_ = new InstancePropertyAccessor<global::Mivador.Unit.Troop, global::System.Boolean>(default).GetValue(default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopBuildingGroup_BuildingGroupID()
		{
			_ = ((global::Mivador.Unit.TroopBuildingGroup) default).BuildingGroupID;
			((global::Mivador.Unit.TroopBuildingGroup) default).BuildingGroupID = default(string);
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopBuildingGroup, global::System.String>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// Static action stub: Debug.Log returns nothing, so StaticActionInvoker takes only the
		/// parameter type and no target type.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Debug_Log()
		{
			var local0 = default(global::System.Object);
			global::UnityEngine.Debug.Log(local0);
			var invoker1 = new StaticActionInvoker<global::System.Object>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnit_ResistranceKnockDownRatio()
		{
			_ = ((global::Mivador.Unit.TroopUnit) default).ResistranceKnockDownRatio;
			((global::Mivador.Unit.TroopUnit) default).ResistranceKnockDownRatio = default;
			// Single field; SetValue receives 0f so the literal is a float that matches the
			// accessor's Single type argument.
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnit, global::System.Single>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0f);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnit_KnockDownRatio()
		{
			_ = ((global::Mivador.Unit.TroopUnit) default).KnockDownRatio;
			((global::Mivador.Unit.TroopUnit) default).KnockDownRatio = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnit, global::System.Single>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0f);
		}

		/// <summary>
		/// Instance action stub: with no return value, InstanceActionInvoker lists only the target
		/// type and the one String parameter.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void LORVIRA_TimeScaleControl_RemoveScaleControl()
		{
			var local0 = default(global::System.String);
			((global::LORVIRA.TimeScaleControl) default).RemoveScaleControl(local0);
			var invoker1 = new InstanceActionInvoker<global::LORVIRA.TimeScaleControl, global::System.String>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		/// <summary>
		/// Four parameters, each declared as a typed local, so the direct call binds to the
		/// overload taking string, float, float and int in that order.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void LORVIRA_TimeScaleControl_AddScaleControl()
		{
			var local0 = default(global::System.String);
			var local1 = default(global::System.Single);
			var local2 = default(global::System.Single);
			var local3 = default(global::System.Int32);
			((global::LORVIRA.TimeScaleControl) default).AddScaleControl(local0, local1, local2, local3);
			var invoker4 = new InstanceActionInvoker<global::LORVIRA.TimeScaleControl, global::System.String, global::System.Single, global::System.Single, global::System.Int32>(default);
			invoker4.Invoke(default, local0, local1, local2, local3);
			invoker4.Invoke(default);
		}

		/// <summary>
		/// current is a static field of the generic CurrentBaseT closed over TimeScaleControl; each
		/// closed generic type has its own static fields, so this instantiation is named separately
		/// from the TroopTeamMgr one below.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void LORVIRA_TimeScaleControl_current()
		{
			_ = global::Mivador.CurrentBaseT<global::LORVIRA.TimeScaleControl>.current;
			global::Mivador.CurrentBaseT<global::LORVIRA.TimeScaleControl>.current = default;
			// StaticFieldAccessor takes only the field type, since a static field has no target
			// instance.
			var accessor0 = new StaticFieldAccessor<global::LORVIRA.TimeScaleControl>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// int.MaxValue is a constant, and C# folds constants into the caller at compile time, so a
		/// direct read would leave no member reference; the FieldInfo is looked up by name with the
		/// Static and Public flags instead.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void int_MaxValue()
		{
			var accessor0 = new StaticFieldAccessor<global::System.Int32>(typeof(int).GetField("MaxValue", BindingFlags.Static | BindingFlags.Public));
			// Only GetValue is referenced, because a constant has no storage to write.
			accessor0.GetValue(default);
		}

		/// <summary>
		/// ItemPrice is declared on MarketGoodsItemBase, so the stub named for
		/// MarketGoodsCustomItem references the base-class field.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MarketGoodsCustomItem_ItemPrice()
		{
			_ = ((global::Mivador.MarketGoodsItemBase) default).ItemPrice;
			((global::Mivador.MarketGoodsItemBase) default).ItemPrice = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.MarketGoodsItemBase, global::System.Int32>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0);
		}

		/// <summary>
		/// Char separator with StringSplitOptions; string_Split_0 below covers the String-separator
		/// overload, and each needs its own invoker instantiation.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void string_Split()
		{
			var local0 = default(global::System.Char);
			var local1 = default(global::System.StringSplitOptions);
			((global::System.String) default).Split(local0, local1);
			var invoker2 = new InstanceFunctionInvoker<global::System.String, global::System.Char, global::System.StringSplitOptions, global::System.String[]>(default);
			invoker2.Invoke(default, local0, local1);
			invoker2.Invoke(default);
		}

		/// <summary>
		/// Contains(char) binds because local0 is typed Char; a String argument would reference a
		/// different overload.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void string_Contains()
		{
			var local0 = default(global::System.Char);
			((global::System.String) default).Contains(local0);
			var invoker1 = new InstanceFunctionInvoker<global::System.String, global::System.Char, global::System.Boolean>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MarketGoodsCustomItem_Icon()
		{
			_ = ((global::Mivador.MarketGoodsCustomItem) default).Icon;
			((global::Mivador.MarketGoodsCustomItem) default).Icon = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.MarketGoodsCustomItem, global::UnityEngine.Sprite>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_InGameCoinMarket_OverrideGoodsList()
		{
			_ = ((global::Mivador.InGameCoinMarket) default).OverrideGoodsList;
			((global::Mivador.InGameCoinMarket) default).OverrideGoodsList = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.InGameCoinMarket, global::Mivador.IMarketGoodsList>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// The two Int32 locals select the int overload of Random.Range; a float pair would bind
		/// the float overload instead.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Random_Range()
		{
			var local0 = default(global::System.Int32);
			var local1 = default(global::System.Int32);
			global::UnityEngine.Random.Range(local0, local1);
			var invoker2 = new StaticFunctionInvoker<global::System.Int32, global::System.Int32, global::System.Int32>(default);
			invoker2.Invoke(default, local0, local1);
			invoker2.Invoke(default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_Troop_TroopLevel()
		{
			_ = ((global::Mivador.Unit.Troop) default).TroopLevel;
			((global::Mivador.Unit.Troop) default).TroopLevel = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.Troop, global::System.Int32>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void string_Substring()
		{
			var local0 = default(global::System.Int32);
			((global::System.String) default).Substring(local0);
			var invoker1 = new InstanceFunctionInvoker<global::System.String, global::System.Int32, global::System.String>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_InGameCoinMarketInstance_Market()
		{
			_ = ((global::Mivador.InGameCoinMarketInstance) default).Market;
			((global::Mivador.InGameCoinMarketInstance) default).Market = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.InGameCoinMarketInstance, global::Mivador.InGameCoinMarket>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// Single-parameter action on MarketGoodsListForBolt that takes the IMarketGoods interface
		/// type.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MarketGoodsListForBolt_AddItem()
		{
			var local0 = default(global::Mivador.IMarketGoods);
			((global::Mivador.MarketGoodsListForBolt) default).AddItem(local0);
			var invoker1 = new InstanceActionInvoker<global::Mivador.MarketGoodsListForBolt, global::Mivador.IMarketGoods>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		/// <summary>
		/// Constructor stub: only the parameterless constructor is referenced, with no invoker.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MarketGoodsListForBolt_ctor()
		{
			_ = new global::Mivador.MarketGoodsListForBolt();
		}

		/// <summary>
		/// Format with a format string and three object arguments, matching the invoker's four
		/// parameter types followed by the String result.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void string_Format_1()
		{
			var local0 = default(global::System.String);
			var local1 = default(global::System.Object);
			var local2 = default(global::System.Object);
			var local3 = default(global::System.Object);
			global::System.String.Format(local0, local1, local2, local3);
			var invoker4 = new StaticFunctionInvoker<global::System.String, global::System.Object, global::System.Object, global::System.Object, global::System.String>(default);
			invoker4.Invoke(default, local0, local1, local2, local3);
			invoker4.Invoke(default);
		}

		/// <summary>
		/// Int32 field written with 0, the int literal that matches the accessor's type argument.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopSaveData_GroupID()
		{
			_ = ((global::Mivador.Unit.TroopSaveData) default).GroupID;
			((global::Mivador.Unit.TroopSaveData) default).GroupID = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopSaveData, global::System.Int32>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MarketGoodsItemForBolt_ItemPrice()
		{
			_ = ((global::Mivador.MarketGoodsItemForBolt) default).ItemPrice;
			((global::Mivador.MarketGoodsItemForBolt) default).ItemPrice = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.MarketGoodsItemForBolt, global::System.Int32>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0);
		}

		/// <summary>
		/// The accessor's value type is the closed Dictionary&lt;String, Object&gt;, so that
		/// generic collection instantiation is kept as well.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_MarketGoodsItemForBolt_DictProperties()
		{
			_ = ((global::Mivador.MarketGoodsItemForBolt) default).DictProperties;
			((global::Mivador.MarketGoodsItemForBolt) default).DictProperties = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.MarketGoodsItemForBolt, global::System.Collections.Generic.Dictionary<global::System.String, global::System.Object>>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// CeilToInt maps Single to Int32, so the invoker's parameter and return type arguments
		/// differ.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Mathf_CeilToInt()
		{
			var local0 = default(global::System.Single);
			global::UnityEngine.Mathf.CeilToInt(local0);
			var invoker1 = new StaticFunctionInvoker<global::System.Single, global::System.Int32>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		/// <summary>
		/// GameObject.ToString resolves to Object.ToString here, and the invoker is the non-generic
		/// ReflectionInvoker, so this stub has no type arguments of its own and has the same shape
		/// as object_ToString below.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_GameObject_ToString()
		{
			((global::System.Object) default).ToString();
			var invoker0 = new ReflectionInvoker(default);
			invoker0.Invoke(default);
			invoker0.Invoke(default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_Troop_GroupID()
		{
			_ = ((global::Mivador.Unit.Troop) default).GroupID;
			((global::Mivador.Unit.Troop) default).GroupID = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.Troop, global::System.Int32>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0);
		}

		/// <summary>
		/// A field on TroopUnit whose type is Troop, accessed with the same field-accessor pattern.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnit_ParentTroop()
		{
			_ = ((global::Mivador.Unit.TroopUnit) default).ParentTroop;
			((global::Mivador.Unit.TroopUnit) default).ParentTroop = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnit, global::Mivador.Unit.Troop>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// Single-to-Single function, so both invoker type arguments are Single.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Mathf_Sqrt()
		{
			var local0 = default(global::System.Single);
			global::UnityEngine.Mathf.Sqrt(local0);
			var invoker1 = new StaticFunctionInvoker<global::System.Single, global::System.Single>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		/// <summary>
		/// Vector3 is a struct, so the field write goes to a local copy and involves no reference
		/// at all; z is a public field, hence a field accessor.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Vector3_z()
		{
			var local0 = default(global::UnityEngine.Vector3);
			local0.z = default;
			// ReflectionFieldAccessor is non-generic and takes object targets, so the struct is
			// boxed into getTarget and setTarget; each box is its own copy, and a write through
			// setTarget changes only that box.
			var accessor2 = new ReflectionFieldAccessor(default);
			var getTarget = (object) default(global::UnityEngine.Vector3);
			accessor2.GetValue(getTarget);
			var setTarget = (object) default(global::UnityEngine.Vector3);
			accessor2.SetValue(setTarget, 0f);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Vector3_y()
		{
			var local0 = default(global::UnityEngine.Vector3);
			local0.y = default;
			var accessor2 = new ReflectionFieldAccessor(default);
			var getTarget = (object) default(global::UnityEngine.Vector3);
			accessor2.GetValue(getTarget);
			var setTarget = (object) default(global::UnityEngine.Vector3);
			accessor2.SetValue(setTarget, 0f);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Vector3_x()
		{
			var local0 = default(global::UnityEngine.Vector3);
			local0.x = default;
			var accessor2 = new ReflectionFieldAccessor(default);
			var getTarget = (object) default(global::UnityEngine.Vector3);
			accessor2.GetValue(getTarget);
			var setTarget = (object) default(global::UnityEngine.Vector3);
			accessor2.SetValue(setTarget, 0f);
		}

		/// <summary>
		/// Same pattern as the Vector3 components, applied to Vector2.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Vector2_x()
		{
			var local0 = default(global::UnityEngine.Vector2);
			local0.x = default;
			var accessor2 = new ReflectionFieldAccessor(default);
			var getTarget = (object) default(global::UnityEngine.Vector2);
			accessor2.GetValue(getTarget);
			var setTarget = (object) default(global::UnityEngine.Vector2);
			accessor2.SetValue(setTarget, 0f);
		}

		/// <summary>
		/// The enum member Sphere supplies a value of the nested TroopUnitMgr.DetectTypeEnum type
		/// named in the accessor.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnitDetectTargetsBase_DetectVolumeType()
		{
			_ = ((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectVolumeType;
			((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectVolumeType = global::Mivador.Unit.TroopUnitMgr.DetectTypeEnum.Sphere;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnitDetectTargetsBase, global::Mivador.Unit.TroopUnitMgr.DetectTypeEnum>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, global::Mivador.Unit.TroopUnitMgr.DetectTypeEnum.Sphere);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Vector2_y()
		{
			var local0 = default(global::UnityEngine.Vector2);
			local0.y = default;
			var accessor2 = new ReflectionFieldAccessor(default);
			var getTarget = (object) default(global::UnityEngine.Vector2);
			accessor2.GetValue(getTarget);
			var setTarget = (object) default(global::UnityEngine.Vector2);
			accessor2.SetValue(setTarget, 0f);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnitDetectTargetsBase_DetectRange()
		{
			_ = ((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectRange;
			((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectRange = default;
			// Vector2 field: SetValue is given default(Vector2) spelled out, so the argument
			// carries the struct type.
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnitDetectTargetsBase, global::UnityEngine.Vector2>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default(global::UnityEngine.Vector2));
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnitDetectTargetsBase_DetectHeightRange()
		{
			_ = ((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectHeightRange;
			((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectHeightRange = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnitDetectTargetsBase, global::UnityEngine.Vector2>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default(global::UnityEngine.Vector2));
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnitDetectTargetsBase_DetectRangeEnhanced()
		{
			_ = ((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectRangeEnhanced;
			((global::Mivador.Unit.TroopUnitDetectTargetsBase) default).DetectRangeEnhanced = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnitDetectTargetsBase, global::System.Single>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0f);
		}

		/// <summary>
		/// Struct constructor taking two floats; only the direct construction is referenced.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Vector2_ctor()
		{
			var local0 = default(global::System.Single);
			var local1 = default(global::System.Single);
			new global::UnityEngine.Vector2(local0, local1);
		}

		/// <summary>
		/// Instantiate(Object) returning Object; this stub closes the invoker only over the
		/// non-generic overload.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Object_Instantiate_0()
		{
			var local0 = default(global::UnityEngine.Object);
			global::UnityEngine.Object.Instantiate(local0);
			var invoker1 = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_Unit_TroopUnit_UnitKillExp()
		{
			_ = ((global::Mivador.Unit.TroopUnit) default).UnitKillExp;
			((global::Mivador.Unit.TroopUnit) default).UnitKillExp = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.Unit.TroopUnit, global::System.Int32>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, 0);
		}

		[UnityEngine.Scripting.PreserveAttribute]
		public static void string_Concat()
		{
			var local0 = default(global::System.Object);
			var local1 = default(global::System.Object);
			global::System.String.Concat(local0, local1);
			var invoker2 = new StaticFunctionInvoker<global::System.Object, global::System.Object, global::System.String>(default);
			invoker2.Invoke(default, local0, local1);
			invoker2.Invoke(default);
		}

		/// <summary>
		/// Instantiate is declared on Object, so this stub references exactly the same member and
		/// instantiation as UnityEngine_Object_Instantiate_0.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_GameObject_Instantiate_0()
		{
			var local0 = default(global::UnityEngine.Object);
			global::UnityEngine.Object.Instantiate(local0);
			var invoker1 = new StaticFunctionInvoker<global::UnityEngine.Object, global::UnityEngine.Object>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		/// <summary>
		/// The accessor's value type, HashSet&lt;Int32&gt;, keeps that closed collection type as
		/// well.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_TroopTeamMgr_NetworkPlayerSet()
		{
			_ = ((global::Mivador.TroopTeamMgr) default).NetworkPlayerSet;
			((global::Mivador.TroopTeamMgr) default).NetworkPlayerSet = default;
			var accessor0 = new InstanceFieldAccessor<global::Mivador.TroopTeamMgr, global::System.Collections.Generic.HashSet<global::System.Int32>>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// A separate closed type of CurrentBaseT, with its own static current field distinct from
		/// the TimeScaleControl one.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void Mivador_TroopTeamMgr_current()
		{
			_ = global::Mivador.CurrentBaseT<global::Mivador.TroopTeamMgr>.current;
			global::Mivador.CurrentBaseT<global::Mivador.TroopTeamMgr>.current = default;
			var accessor0 = new StaticFieldAccessor<global::Mivador.TroopTeamMgr>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// parent has a getter and a setter, both typed Transform, so both accessor type arguments
		/// are Transform.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Transform_parent()
		{
			_ = ((global::UnityEngine.Transform) default).parent;
			((global::UnityEngine.Transform) default).parent = default;
			var accessor0 = new InstancePropertyAccessor<global::UnityEngine.Transform, global::UnityEngine.Transform>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// local0 is typed String, so the call binds the single-argument int.Parse overload.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void int_Parse()
		{
			var local0 = default(global::System.String);
			global::System.Int32.Parse(local0);
			var invoker1 = new StaticFunctionInvoker<global::System.String, global::System.Int32>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}

		/// <summary>
		/// String separator plus options, the companion of string_Split above.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void string_Split_0()
		{
			var local0 = default(global::System.String);
			var local1 = default(global::System.StringSplitOptions);
			((global::System.String) default).Split(local0, local1);
			var invoker2 = new InstanceFunctionInvoker<global::System.String, global::System.String, global::System.StringSplitOptions, global::System.String[]>(default);
			invoker2.Invoke(default, local0, local1);
			invoker2.Invoke(default);
		}

		/// <summary>
		/// ToString on Object through the non-generic ReflectionInvoker, the same shape as
		/// UnityEngine_GameObject_ToString.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void object_ToString()
		{
			((global::System.Object) default).ToString();
			var invoker0 = new ReflectionInvoker(default);
			invoker0.Invoke(default);
			invoker0.Invoke(default);
		}

		/// <summary>
		/// Calling Equals on the type selects the static two-string overload rather than the
		/// instance one.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void string_Equals_0()
		{
			var local0 = default(global::System.String);
			var local1 = default(global::System.String);
			global::System.String.Equals(local0, local1);
			var invoker2 = new StaticFunctionInvoker<global::System.String, global::System.String, global::System.Boolean>(default);
			invoker2.Invoke(default, local0, local1);
			invoker2.Invoke(default);
		}

		/// <summary>
		/// GetType takes no parameters, so the InstanceFunctionInvoker has only target and return
		/// types, and both Invoke calls pass just a target.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void object_GetType()
		{
			((global::System.Object) default).GetType();
			var invoker0 = new InstanceFunctionInvoker<global::System.Object, global::System.Type>(default);
			invoker0.Invoke(default);
			invoker0.Invoke(default);
		}

		/// <summary>
		/// name is declared on UnityEngine.Object, so every Unity object type shares this one
		/// accessor instantiation.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Object_name()
		{
			_ = ((global::UnityEngine.Object) default).name;
			((global::UnityEngine.Object) default).name = default(global::System.String);
			var accessor0 = new InstancePropertyAccessor<global::UnityEngine.Object, global::System.String>(default);
			accessor0.GetValue(default);
			accessor0.SetValue(default, default);
		}

		/// <summary>
		/// Instance action taking a String; the typed local binds the string overload of
		/// SetTrigger.
		/// </summary>
		[UnityEngine.Scripting.PreserveAttribute]
		public static void UnityEngine_Animator_SetTrigger()
		{
			var local0 = default(global::System.String);
			((global::UnityEngine.Animator) default).SetTrigger(local0);
			var invoker1 = new InstanceActionInvoker<global::UnityEngine.Animator, global::System.String>(default);
			invoker1.Invoke(default, local0);
			invoker1.Invoke(default);
		}
	}
}
