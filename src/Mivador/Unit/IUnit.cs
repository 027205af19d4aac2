/*
 * Core unit data for detection and damage; TakeDamage takes a source and a post-death velocity and
 * returns a bool.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnit {
        Vector3 UnitPosition { get; }
        float UnitRadius { get; }
        Transform UnitTransform { get; }

        bool CanBeDetected { get; }

        bool TakeDamage(float damage, Transform damageSource, Vector3 velocityAfterDeath);
    }

}
