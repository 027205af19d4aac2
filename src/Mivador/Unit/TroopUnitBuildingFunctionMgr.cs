using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    /// <summary>
    /// Keeps the building functions of the scene, to find the one under the pointer.
    /// </summary>
    public class TroopUnitBuildingFunctionMgr : Singleton<TroopUnitBuildingFunctionMgr>
    {
        private readonly List<IBuildingFunction> _listFunctions = new List<IBuildingFunction>();

        private TroopUnitBuildingFunctionMgr()
        {
        }

        public void Register(IBuildingFunction function)
        {
            if (null != function && !_listFunctions.Contains(function))
                _listFunctions.Add(function);
        }

        public void UnRegister(IBuildingFunction function)
        {
            _listFunctions.Remove(function);
        }

        /// <summary>
        /// Finds a registered function on the grid cell of the position (height included) that
        /// has room, and gives the one to use; functions destroyed without unregistering are
        /// skipped.
        /// </summary>
        public bool IsPointerOverAvailableBuilding(Vector3 pos, out IBuildingFunction building)
        {
            var cell = GameUtility.Position2GridIndexV3(pos, false);
            foreach (var function in _listFunctions)
            {
                if (function is Object obj && obj == null)
                    continue;
                if (function.IsOverlap(cell) && function.IsAvailable(out building) && null != building)
                    return true;
            }
            building = null;
            return false;
        }
    }
}
