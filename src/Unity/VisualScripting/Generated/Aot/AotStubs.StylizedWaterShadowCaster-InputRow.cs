/*
 * Keeps the UnityEngine.Object bool conversion, equality and inequality operators, plus the
 * StaticFunctionInvoker generic types built for the same signatures, present in builds that strip
 * unreferenced code. Each [Preserve] method declares null Object locals and applies one operator
 * to them directly. It then constructs a StaticFunctionInvoker whose type arguments match that
 * operator's operands and result, and calls Invoke twice: once with the operands and once with the
 * target alone. Every result lands in a local that nothing reads, so the methods count only
 * through what their bodies reference. The methods share no state and need no call order.
 */
using Rewired;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] tells Unity's code stripping to keep this method, and with it the operator
		/// and invoker references in its body, even though no code in this file calls it.
		/// </summary>
		[Preserve]
		public static void StylizedWaterShader_StylizedWaterShadowCaster_op_Equality()
		{
			// Object resolves to UnityEngine.Object, which the (bool) casts in the conversion
			// stubs confirm, since that cast compiles only against its bool conversion; so these
			// stubs exercise the base Object operators, not operators declared on the type the
			// method name mentions.
			Object value = null;
			Object value2 = null;
			// Both operands are null, so Unity's equality yields true here; the value is kept in a
			// local only so the operator call stays in the body.
			bool value3 = value == value2;
			// The type arguments Object, Object, bool line up with the two operands and the bool
			// result of the equality operator; the constructor is given null.
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			// The first argument is the target, null because the operator is static; the two
			// operands follow in declaration order.
			invoker.Invoke(null, value, value2);
			// This second call passes the target alone, so the invoker is also referenced through
			// an Invoke form without operand arguments, and both forms are kept for this
			// signature.
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StylizedWaterShader_StylizedWaterShadowCaster_op_Inequality()
		{
			// Same null operands as the equality stub, this time fed to the separate inequality
			// operator.
			Object value = null;
			Object value2 = null;
			// With both sides null, != yields false, the inverse of the equality result above;
			// inequality is its own operator, so it gets its own stub rather than relying on the
			// equality one.
			bool value3 = value != value2;
			// Same three type arguments as the equality invoker, because inequality has the same
			// two Object operands and bool result.
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The name points at an inspector type, yet the body touches only base Object members,
		/// like every stub here.
		/// </summary>
		[Preserve]
		public static void StylizedWaterShader_StylizedWaterShadowCasterInspector_op_Implicit()
		{
			Object obj = null;
			// The cast uses UnityEngine.Object's implicit bool conversion, written explicitly; a
			// null reference gives false, and Unity also reports false for a destroyed object,
			// which is how this conversion differs from a plain null check.
			bool value = (bool)obj;
			// A one-operand conversion needs StaticFunctionInvoker<Object, bool>, a different
			// generic instantiation from the two-operand invokers, so it is referenced separately
			// here.
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			// The single operand follows the null target.
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StylizedWaterShader_StylizedWaterShadowCasterInspector_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StylizedWaterShader_StylizedWaterShadowCasterInspector_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Each named type gets up to three stubs in a fixed order: bool conversion, equality,
		/// inequality. The shadow caster group at the top has only the last two.
		/// </summary>
		[Preserve]
		public static void StylizedWaterShader_OrbitCamera_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StylizedWaterShader_OrbitCamera_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			// Equality here references exactly the same operator and invoker instantiation as the
			// earlier equality stubs, so editing one stub leaves the others still referencing
			// them.
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void StylizedWaterShader_OrbitCamera_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The Rewired-named stubs begin here, but their bodies are identical to the ones above and
		/// still use only UnityEngine.Object, so nothing in them depends on a Rewired type.
		/// </summary>
		[Preserve]
		public static void Rewired_InputManager_op_Implicit()
		{
			Object obj = null;
			// For the null local this conversion evaluates to false, and the result is discarded.
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_InputManager_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_InputManager_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Data_UserDataStore_PlayerPrefs_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Data_UserDataStore_PlayerPrefs_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			// The invoker is built fresh inside each method and never stored, so no instance is
			// shared between stubs.
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Data_UserDataStore_PlayerPrefs_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The event system group follows the same conversion, equality, inequality pattern; adding
		/// another type means repeating these three bodies under new names.
		/// </summary>
		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredEventSystem_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredEventSystem_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredEventSystem_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredPointerInputModule_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredPointerInputModule_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredPointerInputModule_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredStandaloneInputModule_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredStandaloneInputModule_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_Integration_UnityUI_RewiredStandaloneInputModule_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// From the ControlMapper groups onward the names change but the Object locals and invoker
		/// signatures do not. Only two invoker instantiations appear anywhere in this file:
		/// &lt;Object, bool&gt; and &lt;Object, Object, bool&gt;.
		/// </summary>
		[Preserve]
		public static void Rewired_UI_ControlMapper_ButtonInfo_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_ButtonInfo_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_ButtonInfo_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CalibrationWindow_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CalibrationWindow_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CalibrationWindow_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The locals are plain nulls, so no stub creates, finds or touches a live Unity object.
		/// </summary>
		[Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerExt_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerExt_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerExt_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerFitter_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerFitter_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CanvasScalerFitter_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_ControlMapper_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_ControlMapper_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_ControlMapper_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The CustomButton, CustomSlider and CustomToggle groups that follow differ from one
		/// another only in their method names.
		/// </summary>
		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomButton_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomButton_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomButton_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomSlider_op_Implicit()
		{
			Object obj = null;
			// Conversion stubs always pass exactly one operand to Invoke, matching the single
			// Object type argument before bool.
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomSlider_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomSlider_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomToggle_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomToggle_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_CustomToggle_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputBehaviorWindow_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputBehaviorWindow_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputBehaviorWindow_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			// This inequality invoker mirrors its equality sibling line for line; only the
			// operator on the line above differs.
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputFieldInfo_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputFieldInfo_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputFieldInfo_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The InputRow group closes the class with the same three stubs. Like the rest, its
		/// methods take no parameters and return nothing, so any caller gets no result from them.
		/// </summary>
		[Preserve]
		public static void Rewired_UI_ControlMapper_InputRow_op_Implicit()
		{
			Object obj = null;
			bool value = (bool)obj;
			StaticFunctionInvoker<Object, bool> invoker = new StaticFunctionInvoker<Object, bool>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputRow_op_Equality()
		{
			Object value = null;
			Object value2 = null;
			// Both operands are null again, so equality yields true; as in every stub, value3 is
			// never read.
			bool value3 = value == value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			invoker.Invoke(null, value, value2);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void Rewired_UI_ControlMapper_InputRow_op_Inequality()
		{
			Object value = null;
			Object value2 = null;
			bool value3 = value != value2;
			StaticFunctionInvoker<Object, Object, bool> invoker = new StaticFunctionInvoker<Object, Object, bool>(null);
			// Operand order has no effect here: both values are null, so swapping them would
			// change neither the operator result nor the types referenced.
			invoker.Invoke(null, value, value2);
			// Every stub makes its operand call first and its target-only call second; the order
			// does not change what is referenced.
			invoker.Invoke(null);
		}
	}
}
