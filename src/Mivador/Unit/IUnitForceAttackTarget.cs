/*
 * Forced attack toggle with a target position and an indicator object.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnitForceAttackTarget {
        bool ForceAttack { get; set; }
        Vector3 TargetPos { get; set; }
        GameObject TargetPosIndicator { get; set; }
    }

}
