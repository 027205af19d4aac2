/*
 * Target detection with a range, an interval and a unit type filter; UpdateTargets returns the
 * found units as a list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnitTargetDetection {
        bool IsTargetValid { get; }
        Vector2 DetectionRange { get; set; }
        float DetectionInterval { get; set; }

        TroopUnit.TroopUnitTypeEnum DetectionUnitType { get; set; }

        IList<IUnit> UpdateTargets();
    }
}
