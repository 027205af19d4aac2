/*
 * Walk, rush and brake vectors for cavalry in possess mode; rush is two-dimensional.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface ICavalryPossessMovement {
        Vector3 Walk { get; set; }
        Vector2 Rush { get; set; }
        Vector3 Brake { get; set; }
    }
}
