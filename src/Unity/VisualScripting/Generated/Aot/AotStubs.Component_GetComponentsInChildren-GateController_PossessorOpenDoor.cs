/*
 * Holds methods that name Unity Visual Scripting members so that ahead-of-time builds keep them.
 * Each method references one member on a null target, then builds the matching invoker or accessor
 * type and calls it. This keeps both the member and the generic type in the build.
 */
namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Preserve keeps this method from being stripped by the linker. It covers
        /// GetComponentsInChildren with a Type argument, invoked both with and without the
        /// argument.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void UnityEngine_Component_GetComponentsInChildren()
        {
            UnityEngine.Component target = null;
            System.Type type = null;
            target.GetComponentsInChildren(type);
            var invoker = new InstanceFunctionInvoker<UnityEngine.Component, System.Type, UnityEngine.Component[]>(default(System.Reflection.MethodInfo));
            invoker.Invoke(null, type);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Covers the TransformSpawnPos field through a read, a write, and the field accessor's get
        /// and set.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_Unit_TroopUnitBuilding_TransformSpawnPos()
        {
            Mivador.Unit.TroopUnitBuilding target = null;
            _ = target.TransformSpawnPos;
            target.TransformSpawnPos = null;
            var accessor = new InstanceFieldAccessor<Mivador.Unit.TroopUnitBuilding, UnityEngine.Transform>(default(System.Reflection.FieldInfo));
            accessor.GetValue(null);
            accessor.SetValue(null, null);
        }

        /// <summary>
        /// Covers PunOpenDoor taking an RpcTarget, through a direct call and through the action
        /// invoker.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_GateController_PunOpenDoor()
        {
            Mivador.GateController target = null;
            Photon.Pun.RpcTarget rpcTarget = Photon.Pun.RpcTarget.All;
            target.PunOpenDoor(rpcTarget);
            var invoker = new InstanceActionInvoker<Mivador.GateController, Photon.Pun.RpcTarget>(default(System.Reflection.MethodInfo));
            invoker.Invoke(null, rpcTarget);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Follows the same pattern for PossessorOpenDoor with a TroopUnit argument.
        /// </summary>
        [UnityEngine.Scripting.Preserve]
        public static void Mivador_GateController_PossessorOpenDoor()
        {
            Mivador.GateController target = null;
            Mivador.Unit.TroopUnit unit = null;
            target.PossessorOpenDoor(unit);
            var invoker = new InstanceActionInvoker<Mivador.GateController, Mivador.Unit.TroopUnit>(default(System.Reflection.MethodInfo));
            invoker.Invoke(null, unit);
            invoker.Invoke(null);
        }
    }
}
