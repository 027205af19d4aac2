/*
 * Extends IUnitAttack with ranged data: range and distribution vectors, projectile speed, windage,
 * and shot computation.
 */
using UnityEngine;
namespace Mivador.Unit { 
    public interface IUnitAttackRange : IUnitAttack {
        Vector2 UnitAttack_Range { get; }
        Vector2 UnitAttack_Distribution { get; }
        float UnitAttack_CalDistribution(Vector3 target_pos);
        float UnitAttack_ProjectileSpeed { get; }
        /// <summary>
        /// Returns a vector and also outputs the shoot position.
        /// </summary>
        Vector3 UnitAttack_ShootInformation(Vector3 tgtPosition, Vector3 attackPosition, out Vector3 shootPosition);
        float UnitAttack_Windage { get; }
    }

}
