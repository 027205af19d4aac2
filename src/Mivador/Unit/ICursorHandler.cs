/*
 * Sets the cursor, returning a bool.
 */
using UnityEngine;
using Mivador.Unit;
namespace Mivador.Unit {
    public interface ICursorHandler {
        bool OnSetCursor();
    }
}
