/*
 * Keeps operator methods and closed generic invoker types reachable, so that code stripping and
 * ahead-of-time compilation do not drop them from a build. Each [Preserve] method names one
 * operator of a Unity type through a plain C# expression on default-valued locals. It then builds
 * a StaticFunctionInvoker closed over that operator's parameter and return types and calls both of
 * its Invoke overloads. The methods share no state and need no call order between them. Every stub
 * for a type derived from UnityEngine.Object uses Object-typed locals, so those stubs all bind to
 * the operators that Object itself declares.
 */
using System;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] tells Unity's code stripping to keep this method, and so everything it
		/// references, even when nothing calls the method directly.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Vector3Int_op_Multiply()
		{
			// Only the static types of these locals matter, so default values are enough; for
			// Vector3Int that is (0, 0, 0).
			var a = default(UnityEngine.Vector3Int);
			var b = default(UnityEngine.Vector3Int);
			// The * between two Vector3Int values is the component-wise product: (1, 2, 3) * (4,
			// 5, 6) gives (4, 10, 18).
			var r0 = a*b;

			// The generic arguments list the operand types first and the result type last,
			// matching the operator signature (Vector3Int, Vector3Int) -> Vector3Int. Under
			// ahead-of-time compilation a generic type closed over value types has no shared code
			// to fall back on, so naming the closed type here is what gets it compiled.
			var invoker = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3Int, UnityEngine.Vector3Int>(null);
			// Both Invoke overloads are referenced, the one taking operands and the one taking
			// only the target, so that both bodies are compiled for this closed invoker type.
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector3Int_op_UnaryNegation()
		{
			// The operator expression keeps the unary negation method, and the invoker
			// instantiation keeps the matching generated code for this type.
			var a = default(UnityEngine.Vector3Int);
			var r0 = -a;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3Int>(null);
			invoker.Invoke(null, a);
			invoker.Invoke(null);
		}

		/// <summary>
		/// All stubs take no parameters, so two stubs for the same operator cannot share a name;
		/// the _0 and _1 suffixes tell the overloads apart.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Vector3Int_op_Multiply_0()
		{
			var a = default(UnityEngine.Vector3Int);
			var b = default(System.Int32);
			// Scaling by an int multiplies each component: (1, 2, 3) * 2 gives (2, 4, 6).
			var r0 = a*b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector3Int, System.Int32, UnityEngine.Vector3Int>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		/// <summary>
		/// int * Vector3Int is a separate operator from Vector3Int * int because the operand order
		/// differs, so it needs its own method and its own invoker type.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Vector3Int_op_Multiply_1()
		{
			var a = default(System.Int32);
			var b = default(UnityEngine.Vector3Int);
			var r0 = a*b;

			// Here the int comes first in the type arguments, mirroring the left-hand operand of
			// the expression above.
			var invoker = new StaticFunctionInvoker<System.Int32, UnityEngine.Vector3Int, UnityEngine.Vector3Int>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector3Int_op_Division()
		{
			var a = default(UnityEngine.Vector3Int);
			var b = default(System.Int32);
			// Each component uses C# integer division, which truncates toward zero: (7, -7, 3) / 2
			// gives (3, -3, 1).
			var r0 = a/b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector3Int, System.Int32, UnityEngine.Vector3Int>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector3Int_op_Equality()
		{
			var a = default(UnityEngine.Vector3Int);
			var b = default(UnityEngine.Vector3Int);
			// Vector3Int equality compares the integer components exactly, so the result type is
			// bool and appears last in the invoker's type arguments.
			var r0 = a == b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3Int, System.Boolean>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector3Int_op_Inequality()
		{
			var a = default(UnityEngine.Vector3Int);
			var b = default(UnityEngine.Vector3Int);
			// Inequality gets its own stub because != compiles to a separate operator method, not
			// to a negated call of ==.
			var r0 = a != b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector3Int, UnityEngine.Vector3Int, System.Boolean>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		/// <summary>
		/// The Vector4 stubs follow the same pattern with float components and float scalars in
		/// place of ints.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Vector4_op_Addition()
		{
			var a = default(UnityEngine.Vector4);
			var b = default(UnityEngine.Vector4);
			// Addition is component-wise: (1, 2, 3, 4) + (1, 1, 1, 1) gives (2, 3, 4, 5).
			var r0 = a + b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, UnityEngine.Vector4, UnityEngine.Vector4>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Subtraction()
		{
			var a = default(UnityEngine.Vector4);
			var b = default(UnityEngine.Vector4);
			var r0 = a - b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, UnityEngine.Vector4, UnityEngine.Vector4>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_UnaryNegation()
		{
			// As with Vector3Int, negation is kept through the operator expression and the invoker reference.
			var a = default(UnityEngine.Vector4);
			var r0 = -a;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, UnityEngine.Vector4>(null);
			invoker.Invoke(null, a);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Multiply()
		{
			var a = default(UnityEngine.Vector4);
			var b = default(System.Single);
			// Scaling multiplies every component, w included: (1, 2, 3, 4) * 0.5f gives (0.5, 1,
			// 1.5, 2).
			var r0 = a*b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, System.Single, UnityEngine.Vector4>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Multiply_0()
		{
			// As with Vector3Int, putting the scalar on the left selects a different operator
			// overload, so the invoker's first type argument is Single.
			var a = default(System.Single);
			var b = default(UnityEngine.Vector4);
			var r0 = a*b;

			var invoker = new StaticFunctionInvoker<System.Single, UnityEngine.Vector4, UnityEngine.Vector4>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Division()
		{
			var a = default(UnityEngine.Vector4);
			var b = default(System.Single);
			// Division by a float divides each component: (2, 4, 6, 8) / 2f gives (1, 2, 3, 4).
			var r0 = a/b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, System.Single, UnityEngine.Vector4>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Equality()
		{
			var a = default(UnityEngine.Vector4);
			var b = default(UnityEngine.Vector4);
			// Unity's Vector4 == tolerates tiny differences rather than demanding exact float
			// equality, so two vectors that differ only by rounding still compare equal.
			var r0 = a == b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, UnityEngine.Vector4, System.Boolean>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Inequality()
		{
			var a = default(UnityEngine.Vector4);
			var b = default(UnityEngine.Vector4);
			var r0 = a != b;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, UnityEngine.Vector4, System.Boolean>(null);
			invoker.Invoke(null, a, b);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Implicit()
		{
			var v = default(UnityEngine.Vector3);
			// The cast syntax binds to Vector4's implicit conversion from Vector3, which sets w to
			// zero: (1, 2, 3) becomes (1, 2, 3, 0).
			var r0 = (UnityEngine.Vector4)v;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector3, UnityEngine.Vector4>(null);
			invoker.Invoke(null, v);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Implicit_0()
		{
			var v = default(UnityEngine.Vector4);
			// Going the other way drops w: (1, 2, 3, 4) becomes (1, 2, 3).
			var r0 = (UnityEngine.Vector3)v;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector4, UnityEngine.Vector3>(null);
			invoker.Invoke(null, v);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Vector4_op_Implicit_1()
		{
			var v = default(UnityEngine.Vector2);
			// From Vector2 both z and w become zero: (1, 2) becomes (1, 2, 0, 0).
			var r0 = (UnityEngine.Vector4)v;

			var invoker = new StaticFunctionInvoker<UnityEngine.Vector2, UnityEngine.Vector4>(null);
			invoker.Invoke(null, v);
			invoker.Invoke(null);
		}

		/// <summary>
		/// Behaviour declares none of these operators itself; they are inherited from
		/// UnityEngine.Object, so the locals are typed as Object and the expressions bind to
		/// Object's operators.
		/// </summary>
		[Preserve]
		public static void UnityEngine_Behaviour_op_Implicit()
		{
			var behaviour = default(UnityEngine.Object);
			// Unity's conversion to bool yields true only for a reference that is non-null and
			// whose underlying engine object has not been destroyed.
			var r0 = (System.Boolean)behaviour;

			// The closed type StaticFunctionInvoker<Object, Boolean> recurs in every
			// bool-conversion stub below, so each one references the same instantiation.
			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, behaviour);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Behaviour_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			// Unity's == on Object also treats a destroyed object as equal to null, which a plain
			// reference comparison would not.
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Behaviour_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			// As with Vector3Int, != is a separate operator method and so gets its own stub.
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Component_op_Implicit()
		{
			var component = default(UnityEngine.Object);
			// Same Object bool conversion as the Behaviour stub; only the local's name differs.
			var r0 = (System.Boolean)component;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, component);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Component_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			// Binds to the same Object equality operator as the other derived-type stubs.
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Component_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_GameObject_op_Implicit()
		{
			var gameObject = default(UnityEngine.Object);
			// A GameObject reference converts through the same Object operator, so a destroyed
			// GameObject yields false.
			var r0 = (System.Boolean)gameObject;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, gameObject);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_GameObject_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_GameObject_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_LayerMask_op_Implicit()
		{
			// Converting a LayerMask to int gives its bit mask value; a mask holding layers 0 and
			// 3 gives 1 + 8 = 9.
			var mask = default(UnityEngine.LayerMask);
			var r0 = (System.Int32)mask;

			var invoker = new StaticFunctionInvoker<UnityEngine.LayerMask, System.Int32>(null);
			invoker.Invoke(null, mask);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_LayerMask_op_Implicit_0()
		{
			// The default int is 0, which as a LayerMask selects no layers.
			var intVal = default(System.Int32);
			// The reverse conversion wraps the int as a mask without changing its bits: 9 becomes
			// a mask of layers 0 and 3.
			var r0 = (UnityEngine.LayerMask)intVal;

			var invoker = new StaticFunctionInvoker<System.Int32, UnityEngine.LayerMask>(null);
			invoker.Invoke(null, intVal);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_MonoBehaviour_op_Implicit()
		{
			var obj = default(UnityEngine.Object);
			// MonoBehaviour's truth test is again Object's bool conversion, reached through an
			// Object-typed local.
			var r0 = (System.Boolean)obj;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_MonoBehaviour_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_MonoBehaviour_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ScriptableObject_op_Implicit()
		{
			var obj = default(UnityEngine.Object);
			// ScriptableObject assets are Unity objects too, so their truth test and comparisons
			// bind to the same Object operators.
			var r0 = (System.Boolean)obj;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ScriptableObject_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ScriptableObject_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_TextAsset_op_Implicit()
		{
			var textAsset = default(UnityEngine.Object);
			// The TextAsset stubs repeat the Object operator references under the TextAsset name.
			var r0 = (System.Boolean)textAsset;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, textAsset);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_TextAsset_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_TextAsset_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Object_op_Implicit()
		{
			// Object is the type that declares the bool conversion every derived-type stub above
			// binds to.
			var obj = default(UnityEngine.Object);
			var r0 = (System.Boolean)obj;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, obj);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Object_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			// This is the equality operator that all the derived-type equality stubs resolve to.
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Object_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ComputeShader_op_Implicit()
		{
			var computeShader = default(UnityEngine.Object);
			// A ComputeShader reference goes through the same Object conversion; only the stub
			// name ties it to ComputeShader.
			var r0 = (System.Boolean)computeShader;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, computeShader);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ComputeShader_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ComputeShader_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ShaderVariantCollection_op_Implicit()
		{
			var svc = default(UnityEngine.Object);
			// Same Object bool conversion, named for ShaderVariantCollection.
			var r0 = (System.Boolean)svc;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, svc);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ShaderVariantCollection_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_ShaderVariantCollection_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_RectTransform_op_Implicit()
		{
			var transform = default(UnityEngine.Object);
			// A RectTransform reference converts through the same Object operator as Transform
			// below.
			var r0 = (System.Boolean)transform;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, transform);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_RectTransform_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_RectTransform_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			// Inequality for RectTransform binds to Object's != like every other Object-derived
			// stub.
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Transform_op_Implicit()
		{
			var transform = default(UnityEngine.Object);
			// Transform reuses the Object bool conversion through an Object-typed local.
			var r0 = (System.Boolean)transform;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, transform);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Transform_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_Transform_op_Inequality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			var r0 = x != y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_SpriteRenderer_op_Implicit()
		{
			var sprite = default(UnityEngine.Object);
			// The SpriteRenderer truth test again binds to Object's bool conversion.
			var r0 = (System.Boolean)sprite;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, sprite);
			invoker.Invoke(null);
		}

		[Preserve]
		public static void UnityEngine_SpriteRenderer_op_Equality()
		{
			var x = default(UnityEngine.Object);
			var y = default(UnityEngine.Object);
			// SpriteRenderer equality binds to Object's ==, so a destroyed renderer compared with
			// null gives true.
			var r0 = x == y;

			var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, System.Boolean>(null);
			invoker.Invoke(null, x, y);
			invoker.Invoke(null);
		}
	}
}
