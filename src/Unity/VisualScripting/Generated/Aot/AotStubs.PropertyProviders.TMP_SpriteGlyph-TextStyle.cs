/*
 * Each method here evaluates one operator on UnityEngine.Object: the conversion to bool, == or !=.
 * It then builds a StaticFunctionInvoker closed over UnityEngine.Object and bool, and calls Invoke
 * twice: once with the operands after a leading null, and once with the leading null alone. The
 * methods take no parameters, return nothing, share no state and don't call each other, so no call
 * order applies. Their effect is the static references in their bodies: [Preserve] keeps each
 * method, and what it references, from being removed by Unity's code stripping. An ahead-of-time
 * build therefore sees these operator calls and generic instantiations in compiled code.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		
		/// <summary>
		/// [Preserve] keeps this method, and through its body the != operator and the two-operand
		/// invoker type, from being stripped. Nothing computed inside leaves the method.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_SpriteGlyph_op_Inequality()
		{
			// default(UnityEngine.Object) is null, so no Unity object has to exist for these lines
			// to compile or run. Both operands are null.
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Unity overloads != on UnityEngine.Object, and with both operands null this gives
			// false. The result must be assigned because a bare comparison is not a valid C#
			// statement.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The generic arguments list the two operand types first and the bool result last,
			// matching the operator's signature. A different operand type would reference a
			// different instantiation.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			// This second call, with only the leading null, references the other Invoke call shape
			// on the same instantiation.
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary shape: the UnityEngine.Object to bool conversion, paired with a one-parameter
		/// invoker type closed over UnityEngine.Object and bool.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Style_op_Implicit()
		{
			UnityEngine.Object objectType_Style = default(UnityEngine.Object);
			// Unity's bool conversion is false for a null or destroyed object and true for a live
			// one. The operand here is null, so the value is false. The cast is assigned because a
			// cast alone is not a valid statement.
			bool local = (bool)objectType_Style;
			
			// Type arguments: one input type and then the bool result, mirroring the conversion's
			// input and output.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_Style);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape. The operands and invoker type are the same as in the inequality methods;
		/// only the operator differs.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Style_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Unity's == treats a destroyed object as equal to null, unlike plain reference
			// equality. With both operands null, as here, the result is true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// The invoker instance lives only in this local and is not returned or stored
			// elsewhere.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// This has the same structure as the equality method above it, with != in place of ==. The
		/// invoker instantiation is identical, so a change to its generic arguments applies to
		/// both.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_TMP_Style_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Worked case: both operands null, == would be true, so != evaluates to false.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// The operand is typed UnityEngine.Object, so this references the same bool conversion and
		/// invoker type as every other unary method here.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_VerticalAlignmentOptions_op_Implicit()
		{
			UnityEngine.Object objectType_VerticalAlignment = default(UnityEngine.Object);
			// A null operand makes this false. A live, undestroyed object would make it true.
			bool local = (bool)objectType_VerticalAlignment;
			
			// The constructor receives null. The line matters for the closed generic type it
			// names, not for any state the instance keeps.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_VerticalAlignment);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// This evaluates == directly on two UnityEngine.Object values, then references the
		/// matching invoker. Apart from the shared operands, the two steps pass nothing to each
		/// other.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_VerticalAlignmentOptions_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Both sides are null, so the overloaded == returns true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// Invoke is called first with both operands after a leading null, then with the
			// leading null alone. Keeping both calls keeps both call shapes referenced.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality on UnityEngine.Object again. Removing the [Preserve] attribute would leave
		/// this method, and the references it holds, open to stripping.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_TMPro_VerticalAlignmentOptions_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is false for these null operands. Two distinct live objects would give
			// true.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The three type arguments must stay in the order (left operand, right operand,
			// result) to match the operator being preserved.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion again, with a fresh local per method. No variable is shared between
		/// methods, so each can be edited or removed on its own.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_EventSystems_EventTrigger_TriggerEvent_op_Implicit()
		{
			UnityEngine.Object objectType_Event = default(UnityEngine.Object);
			// The explicit (bool) cast invokes Unity's implicit conversion operator, which yields
			// false for the null operand here.
			bool local = (bool)objectType_Event;
			
			// This is the two-type-argument invoker: one UnityEngine.Object input and a bool
			// result.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_Event);
			// This call passes only the leading null, naming the no-operand Invoke form.
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape on two default operands. Nothing here depends on the values being
		/// anything other than null.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_EventSystems_EventTrigger_TriggerEvent_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// With Unity's overload, a reference to an object that has since been destroyed also
			// compares equal to null; here both are plain null and the result is true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// This is the same closed type as the one used by every equality and inequality method
			// in the file.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape. The local receives false because both operands are null.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_EventSystems_EventTrigger_TriggerEvent_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// As with the other comparisons, the assignment turns the expression into a legal
			// statement; the value itself is not read.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// Each call of this method constructs a new invoker; no instance is cached between
			// calls.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion on a null UnityEngine.Object, followed by the one-input invoker and its
		/// two Invoke calls.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Events_UnityEvent_op_Implicit()
		{
			UnityEngine.Object objectType_Event = default(UnityEngine.Object);
			// Result: false, since the operand is null.
			bool local = (bool)objectType_Event;
			
			// The type arguments (UnityEngine.Object, bool) match the conversion's source and
			// target types.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_Event);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape. If the operand type were changed, both the == line and the invoker's
		/// type arguments would need the same change to stay aligned.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Events_UnityEvent_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Two nulls compare equal, so the result is true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// This invoker has two operand types and a bool result, the same instantiation as in
			// the sibling comparison methods.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape on UnityEngine.Object. It mirrors the equality method just above.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Events_UnityEvent_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Here != is the negation of Unity's ==, so for two nulls it yields false.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The first Invoke below passes both operands; the second passes only the leading
			// null.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion. It takes no input and returns nothing, so calling it only evaluates
		/// the cast and builds the invoker.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Events_UnityEventBase_op_Implicit()
		{
			UnityEngine.Object objectType_Event = default(UnityEngine.Object);
			// This evaluates to false for the default (null) operand.
			bool local = (bool)objectType_Event;
			
			// The invoker is closed over the same two types as in every other unary method here.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_Event);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape, keeping == on UnityEngine.Object and its invoker referenced under
		/// [Preserve].
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Events_UnityEventBase_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is true here. Two references to one live object would also give true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// The null constructor argument is the same in every method in this file.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape with default operands.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Events_UnityEventBase_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This evaluates to false, because both operands are null.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The invoker is built after the comparison, but neither step uses the other's result,
			// so their order has no effect on the outcome.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion on UnityEngine.Object, with the same steps as the other conversion
		/// methods.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_ParticleSystem_MinMaxCurve_op_Implicit()
		{
			UnityEngine.Object objectType_MinMaxCurve = default(UnityEngine.Object);
			// A null operand gives false.
			bool local = (bool)objectType_MinMaxCurve;
			
			// The instance is discarded when the method returns.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_MinMaxCurve);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape. Both operands come from default(UnityEngine.Object).
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_ParticleSystem_MinMaxCurve_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is true for the two nulls.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// This is the two-operand instantiation; the Invoke calls below pass the operands and
			// then the leading null alone.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape, identical in structure to every other != method here.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_ParticleSystem_MinMaxCurve_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is false, the negation of the true that == gives for two nulls.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The type arguments match the left and right operand types and the bool result of !=.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion; [Preserve] applies to this method only, so every method in the file
		/// carries its own attribute.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_ParticleSystem_MinMaxGradient_op_Implicit()
		{
			UnityEngine.Object objectType_MinMaxGradient = default(UnityEngine.Object);
			// This cast is false for the null operand.
			bool local = (bool)objectType_MinMaxGradient;
			
			// The one-input invoker is closed over UnityEngine.Object and bool.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_MinMaxGradient);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape on UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_ParticleSystem_MinMaxGradient_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Unity's == on two nulls returns true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// Both Invoke calls below lead with null.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape; local_0 is assigned false.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_ParticleSystem_MinMaxGradient_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Two nulls are equal, so != is false.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// This is the same invoker instantiation as in the equality method directly above.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion; the operand is UnityEngine.Object, not any value type, so Unity's
		/// object conversion is what gets referenced.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Quaternion_op_Implicit()
		{
			UnityEngine.Object objectType_Quaternion = default(UnityEngine.Object);
			// The result is false because the operand is null.
			bool local = (bool)objectType_Quaternion;
			
			// The invoker's type arguments repeat the conversion's input and output types.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_Quaternion);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape; the operator resolved here is the one UnityEngine.Object declares,
		/// because both operands have that static type.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Quaternion_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This gives true for two null operands.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// This is the two-operand invoker, constructed with null.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape; it resolves to UnityEngine.Object's != because of the operands'
		/// declared type.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_Quaternion_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// With both operands null, the result is false.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The invoker's Invoke is then called with operands, and again with only the leading
			// null.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion on a default UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Glyph_op_Implicit()
		{
			UnityEngine.Object objectType_Glyph = default(UnityEngine.Object);
			// The result is false; a live object would give true.
			bool local = (bool)objectType_Glyph;
			
			// The invoker instance is local to this call.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_Glyph);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape; its body matches the other == methods line for line.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Glyph_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Two nulls give true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// The closed type is UnityEngine.Object, UnityEngine.Object, bool.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape on default operands.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Glyph_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This evaluates to false.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// This is the same two-operand invoker as its siblings; both Invoke forms are named
			// below.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion, with the usual cast and one-input invoker.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_GlyphMetrics_op_Implicit()
		{
			UnityEngine.Object objectType_GlyphMetrics = default(UnityEngine.Object);
			// The null operand converts to false.
			bool local = (bool)objectType_GlyphMetrics;
			
			// The type arguments are UnityEngine.Object then bool.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_GlyphMetrics);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_GlyphMetrics_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is true for the two null operands.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// The invoker is constructed with null and used only within this method.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_GlyphMetrics_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is false, since both sides are null.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// This is the two-operand instantiation shared with the equality methods.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion on UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_GlyphRect_op_Implicit()
		{
			UnityEngine.Object objectType_GlyphRect = default(UnityEngine.Object);
			// A null operand gives false.
			bool local = (bool)objectType_GlyphRect;
			
			// This is the one-input invoker, followed by its two Invoke calls.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_GlyphRect);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape with default operands.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_GlyphRect_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Two nulls compare equal, so the result is true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// The type arguments follow the order (left, right, result).
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_GlyphRect_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This evaluates to false for two nulls.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The invoker is created and used only inside this method.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion; its body is the same pattern as every other conversion method here.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_LowLevel_GlyphPairAdjustmentRecord_op_Implicit()
		{
			UnityEngine.Object objectType_GlyphPairAdjustmentRecord = default(UnityEngine.Object);
			// The result is false because the operand is null.
			bool local = (bool)objectType_GlyphPairAdjustmentRecord;
			
			// The invoker's input type and result type match the cast above.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_GlyphPairAdjustmentRecord);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape on UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_LowLevel_GlyphPairAdjustmentRecord_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Both operands are null, so the result is true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// The two-operand invoker is constructed with null.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_LowLevel_GlyphPairAdjustmentRecord_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This is false here, the opposite of the equality result for the same null operands.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// This is the same closed invoker type as in the equality method above.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion with a default operand.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_Character_op_Implicit()
		{
			UnityEngine.Object objectType_Character = default(UnityEngine.Object);
			// This evaluates to false.
			bool local = (bool)objectType_Character;
			
			// This is the one-input invoker over UnityEngine.Object and bool.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_Character);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_Character_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is true for two nulls.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// Both Invoke forms follow: with the operands, and with the leading null only.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_Character_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This gives false for the null operands.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The invoker's type arguments match the != signature.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_FontWeightPair_op_Implicit()
		{
			UnityEngine.Object objectType_FontWeightPair = default(UnityEngine.Object);
			// A null operand converts to false.
			bool local = (bool)objectType_FontWeightPair;
			
			// The invoker instance is not kept beyond this call.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_FontWeightPair);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape on default operands.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_FontWeightPair_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This evaluates to true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// This is the shared two-operand instantiation.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_FontWeightPair_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is false, because the operands are both null.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// The invoker is constructed with null, then called in both forms.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion on UnityEngine.Object.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_SpriteCharacter_op_Implicit()
		{
			UnityEngine.Object objectType_SpriteCharacter = default(UnityEngine.Object);
			// This gives false for the null operand.
			bool local = (bool)objectType_SpriteCharacter;
			
			// The type arguments are the conversion's input and bool output.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_SpriteCharacter);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_SpriteCharacter_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// Two nulls give true.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// This is the same two-operand invoker as elsewhere in the file.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape, with the same structure as the other != methods.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_SpriteCharacter_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is false.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// This is the two-operand instantiation, followed by both Invoke forms.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Unary conversion with a default operand.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_SpriteGlyph_op_Implicit()
		{
			UnityEngine.Object objectType_SpriteGlyph = default(UnityEngine.Object);
			// The null operand converts to false.
			bool local = (bool)objectType_SpriteGlyph;
			
			// This is the one-input invoker, closed over UnityEngine.Object and bool.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_SpriteGlyph);
			objectType_inv.Invoke(null);
		}
		
		/// <summary>
		/// Equality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_SpriteGlyph_op_Equality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// The result is true for the two nulls.
			bool local_0 = objectType_LeftOperand == objectType_RightOperand;
			
			// The invoker is local to this method and constructed with null.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// Inequality shape.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_SpriteGlyph_op_Inequality()
		{
			UnityEngine.Object objectType_LeftOperand = default(UnityEngine.Object);
			UnityEngine.Object objectType_RightOperand = default(UnityEngine.Object);
			// This evaluates to false.
			bool local_0 = objectType_LeftOperand != objectType_RightOperand;
			
			// This is the same type arguments as the equality method just above.
			var objectType_inv_0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			objectType_inv_0.Invoke(null, objectType_LeftOperand, objectType_RightOperand);
			objectType_inv_0.Invoke(null);
		}
		
		/// <summary>
		/// This is the last method, again the unary conversion shape. A new method added after it
		/// would need its own [Preserve] to be kept.
		/// </summary>
		[Preserve]
		public static void Unity_VisualScripting_Generated_PropertyProviders_PropertyProvider_UnityEngine_TextCore_Text_TextStyle_op_Implicit()
		{
			UnityEngine.Object objectType_TextStyle = default(UnityEngine.Object);
			// The cast yields false because the operand is null.
			bool local = (bool)objectType_TextStyle;
			
			// The one-input invoker ends the file's list of preserved references.
			var objectType_inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			objectType_inv.Invoke(null, objectType_TextStyle);
			objectType_inv.Invoke(null);
		}
	
	}
	
}
