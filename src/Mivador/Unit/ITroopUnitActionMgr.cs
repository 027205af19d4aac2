/*
 * Starts a command's action and returns the Unity Coroutine handle.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface ITroopUnitActionMgr {
        Coroutine DoAction(TroopCommandEnum action, bool isSubAction, object wParam, object lParam);
    }
}
