/*
 * Action run as a coroutine enumerator, with a sub-action flag and two untyped parameters.
 */
using System.Collections;

namespace Mivador.Unit {
    public interface ITroopUnitAction {
        IEnumerator DoAction(bool isSubAction, object wParam, object lParam);
    }

}
