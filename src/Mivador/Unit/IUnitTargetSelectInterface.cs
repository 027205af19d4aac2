/*
 * Picks between two game objects, returning a GameObject.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface IUnitTargetSelectInterface {
        GameObject Select(GameObject go1, GameObject go2);
    }
}
