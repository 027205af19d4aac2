/*
 * Holds parameterless static stubs, each marked with Unity's Preserve attribute so managed code
 * stripping keeps it. Each stub applies one of UnityEngine.Object's operators to default (null)
 * locals: the bool conversion, == or !=. It then names the matching StaticFunctionInvoker closed
 * generic type and calls both of its Invoke overloads. Each stub name mentions a specific engine
 * type, but every body uses UnityEngine.Object as its type argument, because these operators are
 * declared there and inherited by derived types. No stub reads fields or depends on another, so
 * they share no state and need no call order.
 */
using System;


using UnityEngine;

using UnityEngine.Events;

using UnityEngine.EventSystems;

using UnityEngine.UI;



using Unity.VisualScripting;



namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{

		/// <summary>
		/// Preserve keeps this method, and so the operator and generic instantiation it references,
		/// from being removed when Unity strips unused managed code.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_PlatformEffector2D_op_Inequality()
		{
			// Both operands start as default, which for a reference type is null, so the
			// comparison below is null != null.
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			// UnityEngine.Object overloads != to check whether the underlying engine object is
			// alive, not only reference identity; for two nulls this yields false.
			var res = arg0 != arg1;
			// The three type arguments match the operator's shape: two Object operands and a bool
			// result. Naming this closed type in compiled code gives an ahead-of-time compiler
			// this concrete instantiation to emit. The constructor receives null.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			// Calls the strongly typed overload: default for the leading parameter, then the two
			// operands, so the generic Invoke path for these argument types is referenced too.
			invoker0.Invoke(default, arg0, arg1);
			// Calls the untyped overload with a null object array, so the boxed-argument entry
			// point is referenced as well as the typed one.
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Covers the implicit conversion to bool, so its invoker has one Object input and a bool
		/// result.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_SurfaceEffector2D_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			// The cast invokes UnityEngine.Object's conversion operator, which is true only for a
			// live object; for this null local it gives false.
			var res = (bool)arg0;
			// Two type arguments here, against three in the comparison stubs, because the
			// conversion takes a single operand.
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub; the body is identical to the other equality stubs because the operator
		/// comes from UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_SurfaceEffector2D_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			// With both locals null, UnityEngine.Object's == returns true; it would also be true
			// for a destroyed object compared with null.
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub, the logical negation of the equality stub above: null != null is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_SurfaceEffector2D_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub named for PhysicsUpdateBehaviour2D, still bound to UnityEngine.Object's
		/// operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_PhysicsUpdateBehaviour2D_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			// The result is false, since arg0 is null.
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for PhysicsUpdateBehaviour2D, using two null Object operands.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_PhysicsUpdateBehaviour2D_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			// Evaluates to true: two nulls compare equal under the overloaded operator.
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for PhysicsUpdateBehaviour2D, identical in shape to the
		/// SurfaceEffector2D one.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_PhysicsUpdateBehaviour2D_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for ConstantForce2D: one operand, bool result.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_ConstantForce2D_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			// With a null operand, the conversion yields false.
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for ConstantForce2D, using the same three-argument invoker type as every
		/// equality stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_ConstantForce2D_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for ConstantForce2D; null != null gives false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_ConstantForce2D_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for PhysicsMaterial2D, which is an asset type rather than a component,
		/// yet it uses the same Object operator.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_PhysicsMaterial2D_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for PhysicsMaterial2D.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_PhysicsMaterial2D_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for PhysicsMaterial2D.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_PhysicsMaterial2D_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for SpriteMask; its invoker type is
		/// StaticFunctionInvoker&lt;UnityEngine.Object, bool&gt;, as in every conversion stub.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_SpriteMask_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for SpriteMask.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_SpriteMask_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for SpriteMask.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_SpriteMask_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for Terrain.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Terrain_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for Terrain; with two null operands the comparison result is true.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Terrain_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for Terrain; the comparison result is false.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Terrain_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for Tree.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tree_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for Tree.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tree_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for Tree.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tree_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for TerrainData.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainData_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for TerrainData.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainData_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for TerrainData.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainData_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for TerrainLayer.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainLayer_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for TerrainLayer.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainLayer_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for TerrainLayer.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainLayer_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for TerrainCollider.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainCollider_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for TerrainCollider.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainCollider_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for TerrainCollider.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TerrainCollider_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for TextMesh.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TextMesh_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for TextMesh.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TextMesh_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for TextMesh.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_TextMesh_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for Font.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Font_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for Font.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Font_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for Font.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Font_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for GridBrushBase.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GridBrushBase_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for GridBrushBase.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GridBrushBase_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for GridBrushBase.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_GridBrushBase_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for the Tilemaps namespace's Tile; the full namespace path appears in
		/// the method name, while the body still uses UnityEngine.Object.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_Tile_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for Tile.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_Tile_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for Tile.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_Tile_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for TileBase.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TileBase_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for TileBase.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TileBase_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for TileBase.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TileBase_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for Tilemap.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_Tilemap_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for Tilemap.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_Tilemap_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for Tilemap.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_Tilemap_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for TilemapRenderer.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TilemapRenderer_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for TilemapRenderer.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TilemapRenderer_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for TilemapRenderer.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TilemapRenderer_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for TilemapCollider2D.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TilemapCollider2D_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for TilemapCollider2D.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TilemapCollider2D_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Inequality stub for TilemapCollider2D.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_Tilemaps_TilemapCollider2D_op_Inequality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			var res = arg0 != arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Conversion stub for CanvasGroup, a UI component whose stub still binds to
		/// UnityEngine.Object's conversion.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_CanvasGroup_op_Implicit()
		{
			UnityEngine.Object arg0 =default;
			// A null CanvasGroup reference held as Object converts to false, as in every
			// conversion stub.
			var res = (bool)arg0;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0);
			invoker0.Invoke(default(object[]));
		}

		/// <summary>
		/// Equality stub for CanvasGroup, with the same three-argument invoker type.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void UnityEngine_CanvasGroup_op_Equality()
		{
			UnityEngine.Object arg0 =default;
			UnityEngine.Object arg1 =default;
			// Two null operands compare equal, so this evaluates to true.
			var res = arg0 == arg1;
			var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
			invoker0.Invoke(default, arg0, arg1);
			invoker0.Invoke(default(object[]));
		}

	}

}
