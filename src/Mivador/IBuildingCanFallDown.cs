/*
 * Buildings form a vertical chain through top and bottom links, and can register themselves and
 * fall by a Y offset.
 */
using UnityEngine;

namespace Mivador {
    public interface IBuildingCanFallDown {
        Transform transform { get; }
        int HeightGrid { get; }
        bool IsFalling { get; }

        IBuildingCanFallDown BuildingOnTop { get; set; }
        IBuildingCanFallDown BuildingOnBottom { get; set; }

        void Register();
        void Fall(float offsetY);
    }
}
