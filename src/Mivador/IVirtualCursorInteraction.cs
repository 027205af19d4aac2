/*
 * Targets for a virtual cursor: attach position, an active flag, and a click handler that returns
 * a bool.
 */
using UnityEngine;

namespace Mivador {
    public interface IVirtualCursorInteraction {
        Vector3 AttachPos {get;}
        bool IsActive {get;}
        bool OnClick();
    }
}
