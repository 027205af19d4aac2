/*
 * Keeps a set of stubs that each name one member twice. The members belong to the game's unit
 * types, to UnityEngine, or to System.String. The first naming is a direct read, write or call.
 * The second is a Visual Scripting accessor or invoker closed over the exact declaring, value,
 * parameter or return types. Unity's Preserve attribute keeps each stub through code stripping,
 * which places those closed generic types and the named members in an ahead-of-time build. The
 * stubs share no state and need no call order. Their receivers are null and their reflection
 * handles are default, so the bodies are there to be compiled, not run.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Fields get a read, a write and InstanceFieldAccessor&lt;declaring type, field type&gt;.
		/// The direct access compiles for any reference-typed field, so if UnitData's type changes,
		/// the second type argument must be updated by hand; nothing here would flag the mismatch.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopSpawnDataItem_UnitData()
		{
			// Casting null gives the compiler a typed receiver without an instance. Actually
			// running this line would throw NullReferenceException.
			_ = ((Mivador.Unit.TroopSpawnDataItem)null).UnitData;
			((Mivador.Unit.TroopSpawnDataItem)null).UnitData = null;
			// default(FieldInfo) is null. Only the closed type and its constructor matter here,
			// not a working accessor.
			var accessor = new InstanceFieldAccessor<Mivador.Unit.TroopSpawnDataItem, Mivador.CustomUnitDataItem>(default(System.Reflection.FieldInfo));
			// GetValue and SetValue are both referenced so that both are kept for this type pair.
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void string_IsNullOrEmpty()
		{
			// The direct call with a null string returns true without throwing; the later invoker
			// lines are what need the null handle.
			string value = null;
			string.IsNullOrEmpty(value);
			// In the function invokers the last type argument is the return type and the ones
			// before it are parameter types, so here the signature is string to bool.
			var invoker = new StaticFunctionInvoker<string, bool>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, value);
			// The overload taking only the target is referenced too, so both Invoke entry points
			// exist for this instantiation.
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void string_Empty()
		{
			_ = string.Empty;
			// Static accessors take only the value type, and GetValue gets null because a static
			// field has no target. Only the read is stubbed.
			new StaticFieldAccessor<string>(default(System.Reflection.FieldInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_transform()
		{
			_ = ((UnityEngine.GameObject)null).transform;
			// Only the getter is named, so only GetValue is referenced.
			new InstancePropertyAccessor<UnityEngine.GameObject, UnityEngine.Transform>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Transform_position()
		{
			_ = ((UnityEngine.Transform)null).position;
			((UnityEngine.Transform)null).position = default(UnityEngine.Vector3);
			var accessor = new InstancePropertyAccessor<UnityEngine.Transform, UnityEngine.Vector3>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, default(UnityEngine.Vector3));
		}

		[UnityEngine.Scripting.Preserve]
		public static void string_Equals()
		{
			string obj = null;
			((string)null).Equals(obj);
			// For instance invokers the first type argument is the target type, then parameters,
			// then the return type. This names Equals(string), not Equals(object).
			var invoker = new InstanceFunctionInvoker<string, string, bool>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_name()
		{
			// name is declared on UnityEngine.Object, so both accesses and the accessor use Object
			// even though the stub is named after GameObject.
			_ = ((UnityEngine.Object)null).name;
			((UnityEngine.Object)null).name = null;
			var accessor = new InstancePropertyAccessor<UnityEngine.Object, string>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void string_Format()
		{
			string format = null;
			object arg0 = null;
			string.Format(format, arg0);
			// Single-argument Format, string and object to string; the two-argument overload is
			// stubbed separately in string_Format_0.
			var invoker = new StaticFunctionInvoker<string, object, string>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, format, arg0);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Debug_LogError()
		{
			object message = null;
			UnityEngine.Debug.LogError(message);
			// LogError returns nothing, so an action invoker is used with no return type argument.
			var invoker = new StaticActionInvoker<object>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, message);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Object_Instantiate()
		{
			UnityEngine.Object original = null;
			UnityEngine.Transform parent = null;
			// Both arguments are null and typed, so the call binds to Instantiate(Object,
			// Transform), which returns Object. UnityEngine_GameObject_Instantiate names this same
			// overload.
			UnityEngine.Object.Instantiate(original, parent);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Transform, UnityEngine.Object>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, original, parent);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_SetActive()
		{
			bool value = false;
			((UnityEngine.GameObject)null).SetActive(value);
			// SetActive returns nothing, so the instance action invoker takes only the target type
			// and the bool parameter.
			var invoker = new InstanceActionInvoker<UnityEngine.GameObject, bool>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, value);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void int_Equals()
		{
			int owner = 0;
			int obj = 0;
			// With an int argument this binds to int.Equals(int) rather than Equals(object).
			owner.Equals(obj);
			// The int receiver is a value type and goes through the non-generic ReflectionInvoker,
			// which is not tied to one signature. The 0 passed as target is boxed.
			var invoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
			invoker.Invoke(0, obj);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitHealthDefault_UnitHP()
		{
			_ = ((Mivador.Unit.UnitHealthDefault)null).UnitHP;
			((Mivador.Unit.UnitHealthDefault)null).UnitHP = 0;
			// UnitHP on UnitHealthDefault is a field, so a field accessor is used, while MaxHP
			// below is a property.
			var accessor = new InstanceFieldAccessor<Mivador.Unit.UnitHealthDefault, int>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Component_gameObject()
		{
			_ = ((UnityEngine.Component)null).gameObject;
			new InstancePropertyAccessor<UnityEngine.Component, UnityEngine.GameObject>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_TroopUnitType()
		{
			_ = ((Mivador.Unit.Troop)null).TroopUnitType;
			// Only the getter of TroopUnitType is named, typed as HeroKeys.HeroType.
			new InstancePropertyAccessor<Mivador.Unit.Troop, Mivador.Unit.HeroKeys.HeroType>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_EnemyKillCount()
		{
			string message = null;
			((Mivador.Unit.Troop)null).EnemyKillCount(message);
			// EnemyKillCount takes a string and returns an int, matching the invoker's type
			// arguments in that order.
			var invoker = new InstanceFunctionInvoker<Mivador.Unit.Troop, string, int>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, message);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopUnit_DefaultDamage()
		{
			_ = ((Mivador.Unit.TroopUnit)null).DefaultDamage;
			((Mivador.Unit.TroopUnit)null).DefaultDamage = 0f;
			// DefaultDamage is a float field, so 0f is the placeholder for both the direct write
			// and SetValue.
			var accessor = new InstanceFieldAccessor<Mivador.Unit.TroopUnit, float>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_UI_Text_text()
		{
			_ = ((UnityEngine.UI.Text)null).text;
			((UnityEngine.UI.Text)null).text = null;
			// Text.text is read and written, so both accessor directions are named.
			var accessor = new InstancePropertyAccessor<UnityEngine.UI.Text, string>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_UnitHealthDefault_MaxHP()
		{
			_ = ((Mivador.Unit.UnitHealthDefault)null).MaxHP;
			((Mivador.Unit.UnitHealthDefault)null).MaxHP = 0;
			// MaxHP is a property, unlike the UnitHP field above, so the property accessor is used
			// with the same int value type.
			var accessor = new InstancePropertyAccessor<Mivador.Unit.UnitHealthDefault, int>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_Equals()
		{
			object obj = null;
			((object)null).Equals(obj);
			var invoker = new ReflectionInvoker(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_Destroy()
		{
			UnityEngine.Object target = null;
			UnityEngine.Object.Destroy(target);
			// Destroy is static on UnityEngine.Object and returns nothing, so a single-parameter
			// action invoker is used.
			var invoker = new StaticActionInvoker<UnityEngine.Object>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, target);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GameObject_Instantiate()
		{
			UnityEngine.Object original = null;
			UnityEngine.Transform parent = null;
			// Same overload and invoker instantiation as UnityEngine_Object_Instantiate, reached
			// under a second stub name.
			UnityEngine.Object.Instantiate(original, parent);
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Transform, UnityEngine.Object>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, original, parent);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Troop_IsTroopAlive()
		{
			_ = ((Mivador.Unit.Troop)null).IsTroopAlive;
			// IsTroopAlive is only read, so just GetValue is named.
			new InstancePropertyAccessor<Mivador.Unit.Troop, bool>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Color_r()
		{
			UnityEngine.Color color = default(UnityEngine.Color);
			// Color is a struct, and a field of default(Color) cannot be assigned, so the write
			// goes to a local copy.
			color.r = 0f;
			// The struct fields use the untyped ReflectionFieldAccessor. GetValue and SetValue
			// receive a boxed default Color as the target.
			var accessor = new ReflectionFieldAccessor(default(System.Reflection.FieldInfo));
			accessor.GetValue(default(UnityEngine.Color));
			accessor.SetValue(default(UnityEngine.Color), 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Color_g()
		{
			UnityEngine.Color color = default(UnityEngine.Color);
			color.g = 0f;
			var accessor = new ReflectionFieldAccessor(default(System.Reflection.FieldInfo));
			accessor.GetValue(default(UnityEngine.Color));
			accessor.SetValue(default(UnityEngine.Color), 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Color_ctor()
		{
			float r = 0f;
			float g = 0f;
			float b = 0f;
			float a = 0f;
			// Only the four-float constructor is named; no accessor or invoker goes with it.
			new UnityEngine.Color(r, g, b, a);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Color_b()
		{
			UnityEngine.Color color = default(UnityEngine.Color);
			color.b = 0f;
			var accessor = new ReflectionFieldAccessor(default(System.Reflection.FieldInfo));
			accessor.GetValue(default(UnityEngine.Color));
			accessor.SetValue(default(UnityEngine.Color), 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Color_RGBToHSV()
		{
			UnityEngine.Color rgbColor = default(UnityEngine.Color);
			float h = 0f;
			float s = 0f;
			float v = 0f;
			// RGBToHSV returns its results through out parameters, and no typed invoker is used
			// for it. Only ReflectionInvoker and its target-only Invoke are named.
			UnityEngine.Color.RGBToHSV(rgbColor, out h, out s, out v);
			new ReflectionInvoker(default(System.Reflection.MethodInfo)).Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Color_HSVToRGB()
		{
			float H = 0f;
			float S = 0f;
			float V = 0f;
			UnityEngine.Color.HSVToRGB(H, S, V);
			// Three float parameters and a Color return, in that order, in the type arguments.
			var invoker = new StaticFunctionInvoker<float, float, float, UnityEngine.Color>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, H, S, V);
			invoker.Invoke(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_Init()
		{
			// _Init is a bool field named with a leading underscore; the stub name drops it.
			_ = ((Mivador.CustomUnitData)null)._Init;
			((Mivador.CustomUnitData)null)._Init = false;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, bool>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitType()
		{
			_ = ((Mivador.CustomUnitData)null).UnitType;
			((Mivador.CustomUnitData)null).UnitType = Mivador.Unit.HeroKeys.HeroType.Undefine;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, Mivador.Unit.HeroKeys.HeroType>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, Mivador.Unit.HeroKeys.HeroType.Undefine);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_LockPortrait()
		{
			_ = ((Mivador.CustomUnitData)null).LockPortrait;
			((Mivador.CustomUnitData)null).LockPortrait = false;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, bool>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_CustomizedPortrait()
		{
			_ = ((Mivador.CustomUnitData)null).CustomizedPortrait;
			((Mivador.CustomUnitData)null).CustomizedPortrait = null;
			// The field type is Mivador.UI.PortraitData, a reference type, so null serves as the
			// write placeholder.
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, Mivador.UI.PortraitData>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitKillExp()
		{
			_ = ((Mivador.CustomUnitData)null).UnitKillExp;
			((Mivador.CustomUnitData)null).UnitKillExp = 0;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, int>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitKillCoin()
		{
			_ = ((Mivador.CustomUnitData)null).UnitKillCoin;
			((Mivador.CustomUnitData)null).UnitKillCoin = 0;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, int>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitKillExpIncrease()
		{
			_ = ((Mivador.CustomUnitData)null).UnitKillExpIncrease;
			((Mivador.CustomUnitData)null).UnitKillExpIncrease = 0f;
			// Float fields such as UnitKillExpIncrease use 0f, while int fields like UnitKillExp
			// above use 0, so each SetValue matches its field type.
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitKillCoinIncrease()
		{
			_ = ((Mivador.CustomUnitData)null).UnitKillCoinIncrease;
			((Mivador.CustomUnitData)null).UnitKillCoinIncrease = 0f;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitAtk()
		{
			_ = ((Mivador.CustomUnitData)null).UnitAtk;
			((Mivador.CustomUnitData)null).UnitAtk = 0;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, int>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitHP()
		{
			_ = ((Mivador.CustomUnitData)null).UnitHP;
			((Mivador.CustomUnitData)null).UnitHP = 0;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, int>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitKD()
		{
			_ = ((Mivador.CustomUnitData)null).UnitKD;
			((Mivador.CustomUnitData)null).UnitKD = 0f;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitKDR()
		{
			_ = ((Mivador.CustomUnitData)null).UnitKDR;
			((Mivador.CustomUnitData)null).UnitKDR = 0f;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitScaler()
		{
			_ = ((Mivador.CustomUnitData)null).UnitScaler;
			((Mivador.CustomUnitData)null).UnitScaler = default(UnityEngine.Vector3);
			// UnitScaler is a Vector3 field; default(Vector3) is the zero vector used as the
			// placeholder write.
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, UnityEngine.Vector3>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, default(UnityEngine.Vector3));
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitSPD()
		{
			_ = ((Mivador.CustomUnitData)null).UnitSPD;
			((Mivador.CustomUnitData)null).UnitSPD = 0f;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, 0f);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitEquipment()
		{
			_ = ((Mivador.CustomUnitData)null).UnitEquipment;
			((Mivador.CustomUnitData)null).UnitEquipment = null;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, Mivador.Unit.CustomUnitEquipments>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_ListAbilities()
		{
			_ = ((Mivador.CustomUnitData)null).ListAbilities;
			((Mivador.CustomUnitData)null).ListAbilities = null;
			// A closed List<AbilityData> is the value type argument. ListUnitAbilities below uses
			// List<AbilitySaveData>, which is a separate instantiation.
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, System.Collections.Generic.List<Mivador.AbilityData>>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_ListUnitAbilities()
		{
			_ = ((Mivador.CustomUnitData)null).ListUnitAbilities;
			((Mivador.CustomUnitData)null).ListUnitAbilities = null;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, System.Collections.Generic.List<Mivador.AbilitySaveData>>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_OverrideBattleData()
		{
			_ = ((Mivador.CustomUnitData)null).OverrideBattleData;
			((Mivador.CustomUnitData)null).OverrideBattleData = null;
			// OverrideBattleData is typed UnitBattleData, not the UnitBattleDataItem used by
			// _BattleData and BattleData.
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, Mivador.UnitBattleData>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_BattleData()
		{
			// _BattleData is a field; the property BattleData is stubbed in
			// Mivador_CustomUnitData_BattleData_0, whose suffix keeps the two method names
			// distinct.
			_ = ((Mivador.CustomUnitData)null)._BattleData;
			((Mivador.CustomUnitData)null)._BattleData = null;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, Mivador.UnitBattleDataItem>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_allowEdit()
		{
			_ = ((Mivador.CustomUnitData)null).allowEdit;
			((Mivador.CustomUnitData)null).allowEdit = false;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, bool>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_editorUnit()
		{
			_ = ((Mivador.CustomUnitData)null).editorUnit;
			((Mivador.CustomUnitData)null).editorUnit = false;
			var accessor = new InstanceFieldAccessor<Mivador.CustomUnitData, bool>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_LocalFileInfo()
		{
			// LocalFileInfo, _dirtyFlag and _deleteFlag are reached through LocalDataBase, and the
			// accessors are parameterized on it, although the stub names carry CustomUnitData.
			_ = ((Mivador.LocalDataBase)null).LocalFileInfo;
			((Mivador.LocalDataBase)null).LocalFileInfo = null;
			// The value type is System.IO.FileInfo, so the accessor is closed over that BCL type.
			var accessor = new InstanceFieldAccessor<Mivador.LocalDataBase, System.IO.FileInfo>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_dirtyFlag()
		{
			_ = ((Mivador.LocalDataBase)null)._dirtyFlag;
			((Mivador.LocalDataBase)null)._dirtyFlag = false;
			var accessor = new InstanceFieldAccessor<Mivador.LocalDataBase, bool>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_deleteFlag()
		{
			_ = ((Mivador.LocalDataBase)null)._deleteFlag;
			((Mivador.LocalDataBase)null)._deleteFlag = false;
			var accessor = new InstanceFieldAccessor<Mivador.LocalDataBase, bool>(default(System.Reflection.FieldInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, false);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_UnitKey()
		{
			_ = ((Mivador.CustomUnitData)null).UnitKey;
			((Mivador.CustomUnitData)null).UnitKey = null;
			// UnitKey is a settable string property, so both GetValue and SetValue are named.
			var accessor = new InstancePropertyAccessor<Mivador.CustomUnitData, string>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_CustomUnitName()
		{
			_ = ((Mivador.CustomUnitData)null).CustomUnitName;
			((Mivador.CustomUnitData)null).CustomUnitName = null;
			var accessor = new InstancePropertyAccessor<Mivador.CustomUnitData, string>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_BattleData_0()
		{
			_ = ((Mivador.CustomUnitData)null).BattleData;
			((Mivador.CustomUnitData)null).BattleData = null;
			// Same value type as the _BattleData field, but a property accessor, so this is a
			// different closed type.
			var accessor = new InstancePropertyAccessor<Mivador.CustomUnitData, Mivador.UnitBattleDataItem>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_Hp()
		{
			_ = ((Mivador.CustomUnitData)null).Hp;
			// Hp, Atk, Speed, Resistance and Knockdown are only read here, so each names just
			// GetValue. They are separate properties from the UnitHP, UnitAtk and UnitSPD fields
			// above.
			new InstancePropertyAccessor<Mivador.CustomUnitData, int>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_Atk()
		{
			_ = ((Mivador.CustomUnitData)null).Atk;
			new InstancePropertyAccessor<Mivador.CustomUnitData, int>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_Speed()
		{
			_ = ((Mivador.CustomUnitData)null).Speed;
			new InstancePropertyAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_Resistance()
		{
			_ = ((Mivador.CustomUnitData)null).Resistance;
			new InstancePropertyAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_Knockdown()
		{
			_ = ((Mivador.CustomUnitData)null).Knockdown;
			new InstancePropertyAccessor<Mivador.CustomUnitData, float>(default(System.Reflection.PropertyInfo)).GetValue(null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_SprUnitPreview()
		{
			_ = ((Mivador.CustomUnitData)null).SprUnitPreview;
			((Mivador.CustomUnitData)null).SprUnitPreview = null;
			// The Sprite properties are read and written, with null as the write placeholder.
			var accessor = new InstancePropertyAccessor<Mivador.CustomUnitData, UnityEngine.Sprite>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_CustomUnitData_SprUnitPortrait()
		{
			_ = ((Mivador.CustomUnitData)null).SprUnitPortrait;
			((Mivador.CustomUnitData)null).SprUnitPortrait = null;
			var accessor = new InstancePropertyAccessor<Mivador.CustomUnitData, UnityEngine.Sprite>(default(System.Reflection.PropertyInfo));
			accessor.GetValue(null);
			accessor.SetValue(null, null);
		}

		[UnityEngine.Scripting.Preserve]
		public static void string_Format_0()
		{
			string format = null;
			object arg0 = null;
			object arg1 = null;
			string.Format(format, arg0, arg1);
			// Two-argument Format, string, object and object to string; the _0 suffix separates it
			// from the single-argument stub.
			var invoker = new StaticFunctionInvoker<string, object, object, string>(default(System.Reflection.MethodInfo));
			invoker.Invoke(null, format, arg0, arg1);
			// As with the other invokers, both the argument-taking Invoke and the target-only
			// Invoke are referenced.
			invoker.Invoke(null);
		}
	}
}
