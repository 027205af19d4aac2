/*
 * Exposes a unit's attack value as a read-only integer.
 */
using UnityEngine;
public interface IUnitAttack {
    int UnitAttack {
        get;
    }
}
