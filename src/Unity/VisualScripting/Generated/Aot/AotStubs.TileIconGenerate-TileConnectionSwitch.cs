/*
 * Keeps a set of UnityEngine.Object operator calls and StaticFunctionInvoker instantiations
 * reachable in a build. Each public static method is marked with UnityEngine.Scripting.Preserve,
 * evaluates an equality, inequality or bool conversion on null locals, then builds a
 * StaticFunctionInvoker of the matching shape and calls Invoke on it twice. No method calls
 * another and none shares state, so they can run in any order or not at all. Every body works on
 * UnityEngine.Object itself, so the type named in a method name never appears in its code. Under
 * ahead-of-time compilation, where new generic instantiations cannot be created at run time,
 * direct references like these put the closed invoker types and the operators into the build.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve tells Unity's managed code stripping to keep this method even though nothing in
        /// this class calls it; without the attribute the stripper may drop the method and every
        /// reference it holds.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_UI_TileIconGenerate_op_Equality()
        {
            // Both operands are null, so UnityEngine.Object's overloaded == yields true here; that
            // operator also reports a destroyed object as equal to null, unlike plain reference
            // equality.
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            // Closes the invoker over two UnityEngine.Object parameters and a bool result, which
            // is the shape of a binary comparison operator; naming this closed type in code is
            // what keeps it available.
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The null first argument is the target, fitting a static operator that has no
            // instance; both operands are then passed as object values.
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            // A second call with only the target references the other Invoke overload on the same
            // closed type, so both call forms appear in code.
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Mirror of the equality method for UnityEngine.Object's != operator; the invoker shape is
        /// the same because both operators take two objects and return bool.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_UI_TileIconGenerate_op_Inequality()
        {
            // With both sides null, != gives false, the negation of the true that the equality
            // method computes.
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            // Same closed type as in the equality method; naming it again keeps this method
            // complete on its own if the other one is removed.
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Casting a UnityEngine.Object to bool uses that type's implicit operator, which is true
        /// only for an object that is non-null and not destroyed.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_LineColliderGenerator_op_Implicit()
        {
            // value_ is null, so the cast yields false; an object that is still referenced but
            // already destroyed would also give false.
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            // One parameter and a bool result, so this invoker type differs from the comparison
            // ones and needs its own reference.
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // Only one operand follows the null target, matching the single-parameter shape of the
            // conversion.
            invoker_.Invoke(null, (object)value_);
            // Target-only call, as in the comparison methods, so this closed type's other Invoke
            // overload is referenced too.
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality under the LineColliderGenerator name repeats the TileIconGenerate equality
        /// body; the operator it reaches is still UnityEngine.Object's, because nothing in the body
        /// names a narrower type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_LineColliderGenerator_op_Equality()
        {
            // Worked case again: null == null is true.
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality counterpart for the LineColliderGenerator name; null != null evaluates to
        /// false here as well.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_LineColliderGenerator_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// LineColliderInfo gets a bool conversion, equality and inequality, each with the same
        /// body and invoker type as the LineColliderGenerator methods.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_LineColliderInfo_op_Implicit()
        {
            // The cast evaluates to false for this null value, as in every conversion method in
            // this class.
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Only the method name sets this equality apart from the others; the operands, the
        /// operator and the invoker type are identical.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_LineColliderInfo_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for LineColliderInfo, exercising != on two null UnityEngine.Object
        /// references.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_LineColliderInfo_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the MapEditWaypointNodeItem name; the single-parameter invoker
        /// built here is the same closed type as in the other conversion methods.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditWaypointNodeItem_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for MapEditWaypointNodeItem; the two-parameter invoker and both Invoke forms
        /// repeat the pattern used for every comparison here.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditWaypointNodeItem_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for MapEditWaypointNodeItem, with the same null operands and the same false
        /// result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditWaypointNodeItem_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// MapEditWaypointVisualizer gets the same three operator methods; this one covers the
        /// implicit bool conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditWaypointVisualizer_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for MapEditWaypointVisualizer; the comparison is between UnityEngine.Object
        /// references, not any narrower type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditWaypointVisualizer_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for MapEditWaypointVisualizer, pairing with the equality above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_MapEditWaypointVisualizer_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the WFCPrefabListCenter name; the null value casts to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCPrefabListCenter_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for WFCPrefabListCenter, built on the same two-object, bool-returning invoker
        /// shape.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCPrefabListCenter_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for WFCPrefabListCenter; on null operands it yields false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCPrefabListCenter_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// OnEnableReplaceGameObject gets the same three operator methods; this one is the bool
        /// conversion, with one parameter and a bool result.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_OnEnableReplaceGameObject_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for OnEnableReplaceGameObject; the null target on both Invoke calls matches a
        /// static operator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_OnEnableReplaceGameObject_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for OnEnableReplaceGameObject, same invoker type as its equality method.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_OnEnableReplaceGameObject_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the OnEnableTransferAttach name, identical to the earlier
        /// conversion bodies.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_OnEnableTransferAttach_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for OnEnableTransferAttach; it evaluates null == null to true before building
        /// its invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_OnEnableTransferAttach_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for OnEnableTransferAttach, the != form of the body above.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_OnEnableTransferAttach_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// WFCAdaptiveTileProcessor gets the same three operator methods; this one is the implicit
        /// bool conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCAdaptiveTileProcessor_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for WFCAdaptiveTileProcessor; the operands stay typed as UnityEngine.Object
        /// throughout.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCAdaptiveTileProcessor_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for WFCAdaptiveTileProcessor, with the same two-object invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCAdaptiveTileProcessor_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the WFCPostProcessorMeshCombiner name; the cast and the
        /// one-argument Invoke both use a null value.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCPostProcessorMeshCombiner_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for WFCPostProcessorMeshCombiner, following the comparison pattern unchanged.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCPostProcessorMeshCombiner_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for WFCPostProcessorMeshCombiner; null != null is false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCPostProcessorMeshCombiner_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// WFCTiledMapPreprocessor gets its bool conversion here, with the same body as every other
        /// conversion method.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreprocessor_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for WFCTiledMapPreprocessor; both Invoke forms are called on the two-parameter
        /// invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreprocessor_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for WFCTiledMapPreprocessor, the last of its three methods.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreprocessor_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the WFCTiledMapPreProcessor_2DMap name; the name is used as it
        /// stands and plays no part in the code.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreProcessor_2DMap_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for WFCTiledMapPreProcessor_2DMap, the same UnityEngine.Object comparison as
        /// elsewhere.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreProcessor_2DMap_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for WFCTiledMapPreProcessor_2DMap.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreProcessor_2DMap_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// WFCTiledMapPreprocessor_Hill gets its bool conversion here, on a null value that casts
        /// to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreprocessor_Hill_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for WFCTiledMapPreprocessor_Hill; only the method name differs from the other
        /// equality bodies.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreprocessor_Hill_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for WFCTiledMapPreprocessor_Hill, same null operands and invoker type.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreprocessor_Hill_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the WFCTiledMapPreProcessor_TerrainDetail name.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreProcessor_TerrainDetail_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for WFCTiledMapPreProcessor_TerrainDetail; the result is true for the two null
        /// references.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreProcessor_TerrainDetail_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for WFCTiledMapPreProcessor_TerrainDetail.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_WFCTiledMapPreProcessor_TerrainDetail_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// RandomBlockMapGenerator gets the same three operator methods; this one is the bool
        /// conversion with its single-parameter invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_RandomBlockMapGenerator_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for RandomBlockMapGenerator, unchanged from the shared comparison body.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_RandomBlockMapGenerator_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for RandomBlockMapGenerator, the != counterpart.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_RandomBlockMapGenerator_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the SandboxPlainMapGenerator name; null converts to false.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_SandboxPlainMapGenerator_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for SandboxPlainMapGenerator, using UnityEngine.Object's == on null operands.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_SandboxPlainMapGenerator_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for SandboxPlainMapGenerator.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_SandboxPlainMapGenerator_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// TileAttachAdjacency gets the same three operator methods, starting here with the
        /// implicit bool conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileAttachAdjacency_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for TileAttachAdjacency; the two-object invoker is closed exactly as in the
        /// other comparison methods.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileAttachAdjacency_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for TileAttachAdjacency.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileAttachAdjacency_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the TileConnectionCornerItem name, the same one-parameter pattern.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileConnectionCornerItem_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for TileConnectionCornerItem; both Invoke calls pass null as the target.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileConnectionCornerItem_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for TileConnectionCornerItem.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileConnectionCornerItem_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// TileConnectionEdgeItem gets the same three operator methods; this one is the bool
        /// conversion.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileConnectionEdgeItem_op_Implicit()
        {
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Equality for TileConnectionEdgeItem, the same UnityEngine.Object comparison.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileConnectionEdgeItem_op_Equality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ == rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Inequality for TileConnectionEdgeItem; it evaluates to false on the null pair.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileConnectionEdgeItem_op_Inequality()
        {
            UnityEngine.Object lhs_ = null, rhs_ = null; var result_ = lhs_ != rhs_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker_.Invoke(null, (object)lhs_, (object)rhs_);
            invoker_.Invoke(null);
        }
        /// <summary>
        /// Bool conversion under the TileConnectionSwitch name, with the same body as the other
        /// conversion methods; as with every method here, its Preserve attribute is what keeps it
        /// from being stripped.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_TileConnectionSwitch_op_Implicit()
        {
            // The null value converts to false through UnityEngine.Object's implicit bool
            // operator.
            UnityEngine.Object value_ = null; var result_ = (bool)value_;
            var invoker_ = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // A single boxed operand after the null target, matching the one-parameter invoker
            // built just above.
            invoker_.Invoke(null, (object)value_);
            invoker_.Invoke(null);
        }
    }
}
