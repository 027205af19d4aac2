/*
 * Building function with a group, an owner and a building; it checks grid overlap, checks
 * availability through an out result, and checks whether a troop can interact.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IBuildingFunction {
        int GroupID { get; }

        Transform transform { get; }
        Troop Owner { get; set; }
        TroopUnitBuilding Building { get; set; }

        bool IsOverlap(Vector3Int pos);
        bool IsAvailable(out IBuildingFunction building);
        bool CanInteract(Troop t);
    }

}
