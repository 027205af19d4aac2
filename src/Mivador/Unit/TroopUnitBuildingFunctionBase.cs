using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// A function of a building that a troop can use, such as a tent to enter. It registers with
    /// TroopUnitBuildingFunctionMgr while it lives, so a click on its cell finds it.
    /// </summary>
    public class TroopUnitBuildingFunctionBase : MonoBehaviour, IBuildingFunction
    {
        /// <summary>
        /// The group of the building's troop, or of the building; -1 without a building.
        /// </summary>
        public virtual int GroupID
        {
            get
            {
                if (null == Building)
                    return -1;
                if (null != Building.ParentTroop)
                    return Building.ParentTroop.GroupID;
                return Building.GroupID;
            }
        }

        public virtual Troop Owner { get; set; }

        public TroopUnitBuilding Building { get; set; }

        protected virtual void Awake()
        {
            Singleton<TroopUnitBuildingFunctionMgr>.shared.Register(this);
        }

        protected virtual void OnDestroy()
        {
            Singleton<TroopUnitBuildingFunctionMgr>.shared.UnRegister(this);
        }

        /// <summary>
        /// Whether the grid cell is the one this function stands on.
        /// </summary>
        public virtual bool IsOverlap(Vector3Int pos)
        {
            return GameUtility.Position2GridIndexV3(transform.position, false) == pos;
        }

        /// <summary>
        /// Free while nobody owns it.
        /// </summary>
        public virtual bool IsAvailable(out IBuildingFunction building)
        {
            building = this;
            return null == Owner;
        }

        public virtual bool CanInteract(Troop t)
        {
            return null != t;
        }
    }
}
