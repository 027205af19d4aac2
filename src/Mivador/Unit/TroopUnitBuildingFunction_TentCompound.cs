/*
 * Groups child building functions under one registered building. On Awake it gathers every other
 * IBuildingFunction in its children and points them at its own TroopUnitBuilding. It then removes
 * them from the function manager and registers itself, so the manager sees a single compound.
 * Availability is answered by asking the children in order, and overlap by testing a grid cell
 * against a bounds box in local space.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Mivador.Unit
{
    public class TroopUnitBuildingFunction_TentCompound : MonoBehaviour, IBuildingFunction
    {
        [field: SerializeField]
        public int GroupID { get; set; }
        public Troop Owner { get; set; }
        public TroopUnitBuilding Building { get; set; }
        [SerializeField] private Bounds BuildingBounds;

        /// <summary>
        /// The wire box adds the bounds centre to the world position and ignores rotation and
        /// scale, so it lines up with the IsOverlap test only for an unrotated, unscaled transform.
        /// </summary>
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireCube(transform.position + BuildingBounds.center, BuildingBounds.size);
        }

        protected void Awake()
        {
            this.Building = GetComponent<TroopUnitBuilding>();
            var BuildingFunctions = GetComponentsInChildren<IBuildingFunction>();
            var self = this as IBuildingFunction;
            foreach (var item in BuildingFunctions)
            {
                // GetComponentsInChildren also returns the component on this object, so self is
                // skipped to keep the compound out of its own child list.
                if (self != item)
                {
                    ChildBuildings.Add(item);
                    item.Building = this.Building;
                }
            }
            foreach (var item in ChildBuildings)
            {
                Singleton<TroopUnitBuildingFunctionMgr>.shared.UnRegister(item);
            }
            Singleton<TroopUnitBuildingFunctionMgr>.shared.Register(this);
        }

        protected void OnDestroy()
        {
            Singleton<TroopUnitBuildingFunctionMgr>.shared.UnRegister(this);
        }

        public bool IsOverlap(Vector3Int pos)
        {
            // Grid index goes to world space, then into this transform's local space, because
            // BuildingBounds is stored in local coordinates.
            Vector3 current_pos = GameUtility.GridIndex2PositionV3(pos);
            current_pos = transform.InverseTransformPoint(current_pos);
            return BuildingBounds.Contains(current_pos);
        }

        private List<IBuildingFunction> ChildBuildings = new List<IBuildingFunction>();
        /// <summary>
        /// Returns the first child that reports itself available, along with the building it
        /// outputs; with no children, or none free, the out value is null and the result false.
        /// </summary>
        public bool IsAvailable(out IBuildingFunction building)
        {
            foreach (var item in ChildBuildings)
            {
                if (item.IsAvailable(out building))
                {
                    return true;
                }
            }
            building = null;
            return false;
        }

        Transform IBuildingFunction.transform => transform;

        /// <summary>
        /// A null troop, or one with an escort target or an operator, is refused; every other troop
        /// gets true, whatever its captain's movement type.
        /// </summary>
        public bool CanInteract(Troop t)
        {
            if (null == t)
            {
                return false;
            }
            if (null != t.EscortTarget || null != t.Operator)
            {
                return false;
            }
            if (t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.FOOTMAN ||
                t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.CAVALRY ||
                t.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.GIANT)
            {
                t.ContainsProperty("CAN.NOT.ENTER.BUILDING");
                return true;
            }
            return true;

        }
    }
}
