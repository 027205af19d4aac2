/*
 * Holds a long run of static, parameterless methods marked with Unity's Preserve attribute. Each
 * method follows one fixed three-step shape for a single UnityEngine.Object operator: it builds a
 * null UnityEngine.Object, applies the operator and discards the result, then constructs a
 * StaticFunctionInvoker whose generic arguments match that operator's signature and calls Invoke
 * on it twice. The methods share no state and need no call order, so each one stands alone. Code
 * compiled ahead of time needs every generic instantiation, such as
 * StaticFunctionInvoker<UnityEngine.Object, bool>, to be known at build time, and writing the
 * instantiations out in method bodies puts those exact ones in the build.
 */
namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// Preserve keeps this method from being removed by Unity's managed code stripping, even
		/// though no method here calls it. Without the attribute the stripper could discard the
		/// method and, with it, the operator and invoker references its body holds.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageData_op_Implicit()
		{
			// UnityEngine.Object is a class, so default gives null. The stub only needs a value of
			// the right static type, not a live object.
			var arg0 = default(UnityEngine.Object);
			// Casting to bool goes through UnityEngine.Object's implicit bool conversion,
			// op_Implicit. With a null operand it yields false, and the discard keeps the
			// expression as a reference without storing the value.
			_ = (bool)arg0;
			
			// The generic arguments mirror the operator: one UnityEngine.Object parameter, then
			// the bool result. The constructor gets null in place of a method to wrap, because
			// only the closed generic type is wanted here.
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			// The target passed is null because the operator is static. Passing the operand after
			// it references the call shape that carries the argument.
			supportedSignature.Invoke(null, arg0);
			
			// Calling Invoke with only the target references the shorter call shape on the same
			// instantiation, so both shapes exist for this generic type.
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Same pattern as the conversion stub above, but for the == operator, op_Equality, which
		/// takes two UnityEngine.Object operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageData_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			// Unity's overloaded == treats null and destroyed objects as equal to null. Here both
			// sides are null, so the expression is true, and that value is discarded.
			_ = arg0 == arg1;
			
			// There are three type arguments: the two UnityEngine.Object operands, followed by the
			// bool result, in the operator's parameter order.
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Both operands follow the null target, matching the two-parameter signature. Dropping
			// one would reference a different call shape rather than this one.
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// op_Inequality mirrors op_Equality with the same operand types. With two null operands,
		/// != evaluates to false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageData_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			// This is the same closed type as in the equality stub, because == and != share the
			// signature (Object, Object) -> bool.
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Every LanguageDataBase stub repeats the LanguageData bodies line for line. The operand
		/// type is UnityEngine.Object in both, so they reference identical instantiations.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageDataBase_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			// As before, the bool cast on a null UnityEngine.Object evaluates to false.
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for LanguageDataBase. Its body and result (true for two nulls) match every
		/// other op_Equality stub here.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageDataBase_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for LanguageDataBase; != on two nulls gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_LanguageDataBase_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// The name prefix changes from stub group to stub group, but each body still uses
		/// UnityEngine.Object. The prefix labels the stub and does not alter which operator or
		/// instantiation is referenced.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ScrollbarVisibilityHelper_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			// If arg0 were declared as a derived type instead, this cast would still bind to
			// UnityEngine.Object's conversion, while the invoker below would need its first type
			// argument changed to stay matched.
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for ScrollbarVisibilityHelper, following the two-operand pattern.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ScrollbarVisibilityHelper_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			// Keep the invoker's type arguments in step with arg0 and arg1. A mismatch such as
			// <UnityEngine.Object, bool> here would reference the one-parameter instantiation
			// instead.
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for ScrollbarVisibilityHelper.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ScrollbarVisibilityHelper_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for ScrollRectSelectableChild. Its body is the same as every other
		/// op_Implicit stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ScrollRectSelectableChild_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			// This Invoke call shape carries no operand, so it is the same for every one-parameter
			// stub.
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for ScrollRectSelectableChild.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ScrollRectSelectableChild_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for ScrollRectSelectableChild.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ScrollRectSelectableChild_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for ThemedElement. Any edit to the shared pattern should be applied to
		/// each group alike, so the referenced instantiations stay the same set.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ThemedElement_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for ThemedElement.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ThemedElement_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for ThemedElement.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ThemedElement_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for ThemeSettings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ThemeSettings_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for ThemeSettings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ThemeSettings_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for ThemeSettings.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ThemeSettings_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for ToggleInfo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ToggleInfo_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for ToggleInfo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ToggleInfo_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for ToggleInfo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_ToggleInfo_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for UIControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIControl_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for UIControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIControl_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for UIControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIControl_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for UIControlSet.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIControlSet_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for UIControlSet.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIControlSet_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for UIControlSet.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIControlSet_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for UIElementInfo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIElementInfo_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for UIElementInfo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIElementInfo_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for UIElementInfo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIElementInfo_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for UIGroup.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIGroup_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for UIGroup.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIGroup_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for UIGroup.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIGroup_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for UIImageHelper.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIImageHelper_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for UIImageHelper.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIImageHelper_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for UIImageHelper.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UIImageHelper_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for UISliderControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UISliderControl_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for UISliderControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UISliderControl_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for UISliderControl.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_UISliderControl_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for Window.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_Window_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for Window.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_Window_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for Window.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_UI_ControlMapper_Window_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// The Demos prefix starts here, but the bodies keep the same UnityEngine.Object operands
		/// and the same two invoker instantiations.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_ControlRemappingDemo1_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for ControlRemappingDemo1.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_ControlRemappingDemo1_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for ControlRemappingDemo1.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_ControlRemappingDemo1_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for CustomControllersTiltDemo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllersTiltDemo_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for CustomControllersTiltDemo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllersTiltDemo_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for CustomControllersTiltDemo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllersTiltDemo_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for CustomControllerDemo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllerDemo_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for CustomControllerDemo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllerDemo_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for CustomControllerDemo.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllerDemo_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for CustomControllerDemo_Player.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllerDemo_Player_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for CustomControllerDemo_Player.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllerDemo_Player_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Inequality stub for CustomControllerDemo_Player.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_CustomControllerDemo_Player_op_Inequality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 != arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Conversion stub for TouchButtonExample: the null operand casts to false, followed by the
		/// one-parameter invoker calls.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchButtonExample_op_Implicit()
		{
			var arg0 = default(UnityEngine.Object);
			_ = (bool)arg0;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0);
			
			supportedSignature.Invoke(null);
		}

		/// <summary>
		/// Equality stub for TouchButtonExample. Two null operands compare true, followed by the
		/// two-parameter invoker calls with and without operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Rewired_Demos_TouchButtonExample_op_Equality()
		{
			var arg0 = default(UnityEngine.Object);
			var arg1 = default(UnityEngine.Object);
			_ = arg0 == arg1;
			
			var supportedSignature = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			supportedSignature.Invoke(null, arg0, arg1);
			
			supportedSignature.Invoke(null);
		}
	}

}
