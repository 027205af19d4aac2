/*
 * Takes a mask and a caller-supplied collider array, and returns an int.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IDetectionProvider {

        int DetectDamage(int mask, Collider[] results);
    }
}
