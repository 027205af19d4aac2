/*
 * Keeps Unity Visual Scripting graph access to game and engine members working under ahead-of-time
 * compilation. It does this by giving the compiler and the code stripper direct references to each
 * member. Every method is marked Preserve and touches one field, property or method twice: first
 * as plain C# (a read, a write or a call on a default receiver), then through the matching Visual
 * Scripting accessor or invoker generic, instantiated with the exact target and value types. No
 * shown code calls these methods and none returns a value; they matter only for what they cause to
 * be compiled and kept. The class is partial, so its members may be spread across several files.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
	[UnityEngine.Scripting.Preserve]
	public partial class AotStubs
	{
		/// <summary>
		/// Static field case: reading and assigning CurrentBaseT&lt;AbilityMgr&gt;.current keeps
		/// both directions of that field, and the instance-member stubs below repeat the same read,
		/// write and accessor pattern.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMgr_current()
		{
			{ var unused = Mivador.CurrentBaseT<Mivador.Unit.AbilityMgr>.current; }
			Mivador.CurrentBaseT<Mivador.Unit.AbilityMgr>.current = default;
			// GetValue and SetValue are each referenced so the compiled instantiation keeps both;
			// leaving one out would give that direction no ahead-of-time code for this type
			// argument.
			new StaticFieldAccessor<Mivador.Unit.AbilityMgr>(default).GetValue(default);
			new StaticFieldAccessor<Mivador.Unit.AbilityMgr>(default).SetValue(default, default);
		}

		/// <summary>
		/// Method case: the direct call keeps AbilityByID itself. The invoker's three type
		/// arguments mirror its signature in order: target AbilityMgr, one String parameter, then
		/// the TroopAbilityBase result.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMgr_AbilityByID()
		{
			// The argument is a typed local rather than a literal, so the call binds to a String
			// parameter and the same variable feeds the invoker call below.
			System.String abilityId = default;
			((Mivador.Unit.AbilityMgr)default).AbilityByID(abilityId);
			new InstanceFunctionInvoker<Mivador.Unit.AbilityMgr, System.String, Mivador.Unit.TroopAbilityBase>(default).Invoke(default, abilityId);
			// This call passes only the target, so it reaches a different Invoke overload than the
			// call with abilityId; both overloads then get code for this instantiation.
			new InstanceFunctionInvoker<Mivador.Unit.AbilityMgr, System.String, Mivador.Unit.TroopAbilityBase>(default).Invoke(default);
		}

		/// <summary>
		/// Instance field of type Single. Under IL2CPP, generic code for value-type arguments such
		/// as Single, Int32 and Vector3 is not shared the way it is for reference types, so each
		/// value type needs its own named instantiation.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopRadar_DestinationDistance()
		{
			{ var unused = ((Mivador.Unit.TroopRadar)default).DestinationDistance; }
			((Mivador.Unit.TroopRadar)default).DestinationDistance = default;
			// InstanceFieldAccessor is the field variant; NavMeshAgent.speed below is a property
			// and so uses InstancePropertyAccessor, even though its value type is also Single.
			new InstanceFieldAccessor<Mivador.Unit.TroopRadar, System.Single>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopRadar, System.Single>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_AI_NavMeshAgent_speed()
		{
			{ var unused = ((UnityEngine.AI.NavMeshAgent)default).speed; }
			((UnityEngine.AI.NavMeshAgent)default).speed = default;
			// Engine property rather than a game field: the target type is
			// UnityEngine.AI.NavMeshAgent and both getter and setter are kept.
			new InstancePropertyAccessor<UnityEngine.AI.NavMeshAgent, System.Single>(default).GetValue(default);
			new InstancePropertyAccessor<UnityEngine.AI.NavMeshAgent, System.Single>(default).SetValue(default, default);
		}

		/// <summary>
		/// A run of TroopSpawnDataItem fields starts here; each stub pairs the raw read and write
		/// with InstanceFieldAccessor on the field's declared value type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_PrefabDefaultAI()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).PrefabDefaultAI; }
			((Mivador.Unit.TroopSpawnDataItem)default).PrefabDefaultAI = default;
			// CustomUnit and CustomHeroUnit below use the same type pair, so this generic
			// instantiation repeats; each stub still keeps its own field referenced through the
			// direct read and write.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.GameObject>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.GameObject>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UpgradeData()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UpgradeData; }
			((Mivador.Unit.TroopSpawnDataItem)default).UpgradeData = default;
			// The value type TroopUpgradeData appears only in this stub, so this is the one place
			// its accessor instantiation is requested.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.TroopUpgradeData>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.TroopUpgradeData>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitType()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UnitType; }
			((Mivador.Unit.TroopSpawnDataItem)default).UnitType = default;
			// The value type is the nested HeroKeys.HeroType, written fully qualified so the
			// instantiation names exactly the field's type.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.HeroKeys.HeroType>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.HeroKeys.HeroType>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_CustomUnit()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).CustomUnit; }
			((Mivador.Unit.TroopSpawnDataItem)default).CustomUnit = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.GameObject>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.GameObject>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitKillExp()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UnitKillExp; }
			((Mivador.Unit.TroopSpawnDataItem)default).UnitKillExp = default;
			// UnitKillExp and UnitKillCoin below share this Int32 instantiation, as do HeroKillExp
			// and HeroKillCoin further down.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitKillCoin()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UnitKillCoin; }
			((Mivador.Unit.TroopSpawnDataItem)default).UnitKillCoin = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitKillExpIncrease()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UnitKillExpIncrease; }
			((Mivador.Unit.TroopSpawnDataItem)default).UnitKillExpIncrease = default;
			// The Increase fields are Single, unlike the Int32 base amounts above, so they need a
			// separate accessor instantiation.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitKillCoinIncrease()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UnitKillCoinIncrease; }
			((Mivador.Unit.TroopSpawnDataItem)default).UnitKillCoinIncrease = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_CustomUnitProperties()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).CustomUnitProperties; }
			((Mivador.Unit.TroopSpawnDataItem)default).CustomUnitProperties = default;
			// CustomHeroProperties further down has the same value type, so it repeats this
			// instantiation for a different field.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitProperties>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitProperties>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_ListUnitEquipments()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).ListUnitEquipments; }
			((Mivador.Unit.TroopSpawnDataItem)default).ListUnitEquipments = default;
			// ListHeroEquipments below shares the CustomUnitEquipments value type with this field.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitEquipments>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitEquipments>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitScaler()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UnitScaler; }
			((Mivador.Unit.TroopSpawnDataItem)default).UnitScaler = default;
			// Vector3 is a struct, so this instantiation gets its own code; HeroScaler below
			// repeats the same type pair.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.Vector3>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.Vector3>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_CustomHeroUnit()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).CustomHeroUnit; }
			((Mivador.Unit.TroopSpawnDataItem)default).CustomHeroUnit = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.GameObject>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.GameObject>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_HeroKillExp()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).HeroKillExp; }
			((Mivador.Unit.TroopSpawnDataItem)default).HeroKillExp = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_HeroKillCoin()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).HeroKillCoin; }
			((Mivador.Unit.TroopSpawnDataItem)default).HeroKillCoin = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_HeroKillExpIncrease()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).HeroKillExpIncrease; }
			((Mivador.Unit.TroopSpawnDataItem)default).HeroKillExpIncrease = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_HeroKillCoinIncrease()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).HeroKillCoinIncrease; }
			((Mivador.Unit.TroopSpawnDataItem)default).HeroKillCoinIncrease = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, System.Single>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_CustomHeroProperties()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).CustomHeroProperties; }
			((Mivador.Unit.TroopSpawnDataItem)default).CustomHeroProperties = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitProperties>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitProperties>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_ListHeroEquipments()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).ListHeroEquipments; }
			((Mivador.Unit.TroopSpawnDataItem)default).ListHeroEquipments = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitEquipments>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.Unit.CustomUnitEquipments>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_HeroScaler()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).HeroScaler; }
			((Mivador.Unit.TroopSpawnDataItem)default).HeroScaler = default;
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.Vector3>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.Vector3>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitPortrait()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).UnitPortrait; }
			((Mivador.Unit.TroopSpawnDataItem)default).UnitPortrait = default;
			// PortraitData is taken from the Mivador.UI namespace, fully qualified so the type
			// argument matches the field.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.UI.PortraitData>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.UI.PortraitData>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_ListAbilities()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).ListAbilities; }
			((Mivador.Unit.TroopSpawnDataItem)default).ListAbilities = default;
			// A closed generic value type must match exactly, so List<AbilityData> here and
			// List<AbilitySaveData> in the next stub are two separate instantiations.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, List<Mivador.AbilityData>>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, List<Mivador.AbilityData>>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_ListAbilities_0()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default)._ListAbilities; }
			((Mivador.Unit.TroopSpawnDataItem)default)._ListAbilities = default;
			// _ListAbilities is a different field from ListAbilities, holding
			// List<AbilitySaveData> instead of List<AbilityData>.
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, List<Mivador.AbilitySaveData>>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, List<Mivador.AbilitySaveData>>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_CalculatedUnitScaler()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).CalculatedUnitScaler; }
			// Only GetValue is referenced because this stub reads CalculatedUnitScaler but never
			// assigns it.
			new InstancePropertyAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.Vector3>(default).GetValue(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_CalculatedHeroScaler()
		{
			{ var unused = ((Mivador.Unit.TroopSpawnDataItem)default).CalculatedHeroScaler; }
			// Same getter-only pattern as CalculatedUnitScaler, with the same Vector3
			// instantiation.
			new InstancePropertyAccessor<Mivador.Unit.TroopSpawnDataItem, UnityEngine.Vector3>(default).GetValue(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Random_Range_0()
		{
			// min and max are typed Single, so the float overload of Random.Range is bound rather
			// than the int one. In the invoker below, the three Single arguments are the two
			// parameters followed by the return type.
			System.Single min = default;
			System.Single max = default;
			UnityEngine.Random.Range(min, max);
			// StaticFunctionInvoker has no target type argument, because Random.Range is static;
			// the first Invoke argument stays default.
			new StaticFunctionInvoker<System.Single, System.Single, System.Single>(default).Invoke(default, min, max);
			new StaticFunctionInvoker<System.Single, System.Single, System.Single>(default).Invoke(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MarketGoodsList_ListGoods()
		{
			{ var unused = ((Mivador.MarketGoodsList)default).ListGoods; }
			((Mivador.MarketGoodsList)default).ListGoods = default;
			// ListGoods holds List<MarketGoodsItemBase>; the ItemPrice, ItemShareType and
			// ItemMaxCount stubs cover fields of that element type.
			new InstanceFieldAccessor<Mivador.MarketGoodsList, List<Mivador.MarketGoodsItemBase>>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.MarketGoodsList, List<Mivador.MarketGoodsItemBase>>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MarketGoodsItemBase_ItemPrice()
		{
			{ var unused = ((Mivador.MarketGoodsItemBase)default).ItemPrice; }
			((Mivador.MarketGoodsItemBase)default).ItemPrice = default;
			new InstanceFieldAccessor<Mivador.MarketGoodsItemBase, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.MarketGoodsItemBase, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MarketGoodsCustomItem_Target()
		{
			{ var unused = ((Mivador.MarketGoodsCustomItem)default).Target; }
			((Mivador.MarketGoodsCustomItem)default).Target = default;
			// Target is a GameObject field on MarketGoodsCustomItem, kept in both directions.
			new InstanceFieldAccessor<Mivador.MarketGoodsCustomItem, UnityEngine.GameObject>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.MarketGoodsCustomItem, UnityEngine.GameObject>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void string_Equals_1()
		{
			// The receiver is typed System.Object, so the call binds to object.Equals(object); any
			// override is reached by virtual dispatch at run time.
			System.Object other = default;
			((System.Object)default).Equals(other);
			// ReflectionInvoker takes no type arguments, so these two lines add no generic
			// instantiation; they keep both Invoke overloads referenced, one with an argument and
			// one with only the target.
			new ReflectionInvoker(default).Invoke(default, other);
			new ReflectionInvoker(default).Invoke(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopBuildingGroup_TroopGroupID()
		{
			{ var unused = ((Mivador.Unit.TroopBuildingGroup)default).TroopGroupID; }
			((Mivador.Unit.TroopBuildingGroup)default).TroopGroupID = default;
			// TroopGroupID is an Int32 field on TroopBuildingGroup, kept for read and write.
			new InstanceFieldAccessor<Mivador.Unit.TroopBuildingGroup, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopBuildingGroup, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_Destroy_0()
		{
			UnityEngine.Object target = default;
			System.Single delay = default;
			// Destroy with a delay, in seconds. Destroy returns void, so StaticActionInvoker is
			// used and its type arguments list only the two parameters.
			UnityEngine.Object.Destroy(target, delay);
			new StaticActionInvoker<UnityEngine.Object, System.Single>(default).Invoke(default, target, delay);
			new StaticActionInvoker<UnityEngine.Object, System.Single>(default).Invoke(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_Instantiate_1()
		{
			UnityEngine.Object original = default;
			UnityEngine.Vector3 position = default;
			UnityEngine.Quaternion rotation = default;
			// Instantiate with position and rotation; the last type argument, UnityEngine.Object,
			// is the return type of this overload.
			UnityEngine.Object.Instantiate(original, position, rotation);
			new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Vector3, UnityEngine.Quaternion, UnityEngine.Object>(default).Invoke(default, original, position, rotation);
			new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Vector3, UnityEngine.Quaternion, UnityEngine.Object>(default).Invoke(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_gameObject()
		{
			{ var unused = ((UnityEngine.Component)default).gameObject; }
			// The read goes through UnityEngine.Component, where gameObject is declared, so the
			// accessor is instantiated with Component as its target type and only the getter is
			// referenced.
			new InstancePropertyAccessor<UnityEngine.Component, UnityEngine.GameObject>(default).GetValue(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitRam_ParentTroop()
		{
			{ var unused = ((Mivador.Unit.TroopUnit)default).ParentTroop; }
			((Mivador.Unit.TroopUnit)default).ParentTroop = default;
			// ParentTroop is read and written on TroopUnit, with Troop as the value type.
			new InstanceFieldAccessor<Mivador.Unit.TroopUnit, Mivador.Unit.Troop>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopUnit, Mivador.Unit.Troop>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_GetHashCode()
		{
			((System.Object)default).GetHashCode();
			// GetHashCode takes no parameters, so both ReflectionInvoker lines pass only the
			// target.
			new ReflectionInvoker(default).Invoke(default);
			new ReflectionInvoker(default).Invoke(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Photon_Pun_PhotonView_ViewID()
		{
			{ var unused = ((Photon.Pun.PhotonView)default).ViewID; }
			((Photon.Pun.PhotonView)default).ViewID = default;
			// ViewID is a property of Photon PUN's PhotonView, hence InstancePropertyAccessor with
			// an Int32 value and both directions kept.
			new InstancePropertyAccessor<Photon.Pun.PhotonView, System.Int32>(default).GetValue(default);
			new InstancePropertyAccessor<Photon.Pun.PhotonView, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Mathf_Pow()
		{
			System.Single value = default;
			System.Single power = default;
			// Mathf.Pow with two Single arguments returning Single, which is the same type triple
			// as the Random.Range invoker above.
			UnityEngine.Mathf.Pow(value, power);
			new StaticFunctionInvoker<System.Single, System.Single, System.Single>(default).Invoke(default, value, power);
			new StaticFunctionInvoker<System.Single, System.Single, System.Single>(default).Invoke(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MarketGoodsConsumableItem_AbilityConfig()
		{
			{ var unused = ((Mivador.MarketGoodsConsumableItem)default).AbilityConfig; }
			((Mivador.MarketGoodsConsumableItem)default).AbilityConfig = default;
			// AbilityConfig holds a TroopAbilityBase, the same type that AbilityByID returns in
			// the stub near the top.
			new InstanceFieldAccessor<Mivador.MarketGoodsConsumableItem, Mivador.Unit.TroopAbilityBase>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.MarketGoodsConsumableItem, Mivador.Unit.TroopAbilityBase>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void object_Equals()
		{
			System.Object other = default;
			((System.Object)default).Equals(other);
			new ReflectionInvoker(default).Invoke(default, other);
			new ReflectionInvoker(default).Invoke(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MarketGoodsItemBase_ItemShareType()
		{
			{ var unused = ((Mivador.MarketGoodsItemBase)default).ItemShareType; }
			((Mivador.MarketGoodsItemBase)default).ItemShareType = default;
			// ItemShareType, ItemPrice and ItemMaxCount all sit on MarketGoodsItemBase, so any
			// item in ListGoods exposes them to graphs.
			new InstanceFieldAccessor<Mivador.MarketGoodsItemBase, Mivador.EnumGoodsShareType>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.MarketGoodsItemBase, Mivador.EnumGoodsShareType>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuildingMarket_ThisMarket()
		{
			{ var unused = ((Mivador.Unit.TroopUnitBuildingMarket)default).ThisMarket; }
			((Mivador.Unit.TroopUnitBuildingMarket)default).ThisMarket = default;
			// Together with the GoodsList, ListGoods and item-field stubs, this keeps each step
			// from a market building through InGameCoinMarket and MarketGoodsList down to a goods
			// item's fields.
			new InstanceFieldAccessor<Mivador.Unit.TroopUnitBuildingMarket, Mivador.InGameCoinMarket>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopUnitBuildingMarket, Mivador.InGameCoinMarket>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void LORVIRA_Equipment_EquipmentSiegeWeaponData_SiegeWeaponAbility()
		{
			{ var unused = ((LORVIRA.Equipment.EquipmentSiegeWeaponData)default).SiegeWeaponAbility; }
			// SiegeWeaponAbility is a property reached only for reading, so just GetValue is
			// referenced, with GameObject as the value type.
			new InstancePropertyAccessor<LORVIRA.Equipment.EquipmentSiegeWeaponData, UnityEngine.GameObject>(default).GetValue(default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_InGameCoinMarket_GoodsList()
		{
			{ var unused = ((Mivador.InGameCoinMarket)default).GoodsList; }
			((Mivador.InGameCoinMarket)default).GoodsList = default;
			new InstanceFieldAccessor<Mivador.InGameCoinMarket, Mivador.MarketGoodsList>(default).GetValue(default);
			// GoodsList links InGameCoinMarket to the MarketGoodsList whose ListGoods is kept
			// above.
			new InstanceFieldAccessor<Mivador.InGameCoinMarket, Mivador.MarketGoodsList>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MarketGoodsEquipmentItem_TargetEquipment()
		{
			{ var unused = ((Mivador.MarketGoodsEquipmentItem)default).TargetEquipment; }
			((Mivador.MarketGoodsEquipmentItem)default).TargetEquipment = default;
			// TargetEquipment holds EquipmentSiegeWeaponData, whose SiegeWeaponAbility getter is
			// kept by the stub above.
			new InstanceFieldAccessor<Mivador.MarketGoodsEquipmentItem, LORVIRA.Equipment.EquipmentSiegeWeaponData>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.MarketGoodsEquipmentItem, LORVIRA.Equipment.EquipmentSiegeWeaponData>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_MarketGoodsItemBase_ItemMaxCount()
		{
			{ var unused = ((Mivador.MarketGoodsItemBase)default).ItemMaxCount; }
			((Mivador.MarketGoodsItemBase)default).ItemMaxCount = default;
			new InstanceFieldAccessor<Mivador.MarketGoodsItemBase, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.MarketGoodsItemBase, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnitBuildingMarket_UnitGroupID()
		{
			{ var unused = ((Mivador.Unit.TroopUnit)default).UnitGroupID; }
			((Mivador.Unit.TroopUnit)default).UnitGroupID = default;
			// UnitGroupID is accessed through TroopUnit, the same target type used for
			// ParentTroop, with an Int32 value.
			new InstanceFieldAccessor<Mivador.Unit.TroopUnit, System.Int32>(default).GetValue(default);
			new InstanceFieldAccessor<Mivador.Unit.TroopUnit, System.Int32>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopMgr_TroopSelected()
		{
			{ var unused = ((Mivador.Unit.TroopMgr)default).TroopSelected; }
			((Mivador.Unit.TroopMgr)default).TroopSelected = default;
			// TroopSelected is a property; both getter and setter are kept, and its value type is
			// Troop.
			new InstancePropertyAccessor<Mivador.Unit.TroopMgr, Mivador.Unit.Troop>(default).GetValue(default);
			new InstancePropertyAccessor<Mivador.Unit.TroopMgr, Mivador.Unit.Troop>(default).SetValue(default, default);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopMgr_shared()
		{
			{ var unused = Mivador.Singleton<Mivador.Unit.TroopMgr>.shared; }
			// shared is read through the generic Singleton<TroopMgr>. StaticPropertyAccessor takes
			// the single type argument TroopMgr, and only GetValue is referenced because the stub
			// never assigns shared.
			new StaticPropertyAccessor<Mivador.Unit.TroopMgr>(default).GetValue(default);
		}
	}
}
