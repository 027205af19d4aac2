/*
 * Receives begin-drag and end-drag callbacks, each passing the DragAndDrop controller.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LORVIRA.Mobile.UI
{
    public interface IDragEventReceiver
    {
        void BeginDrag(DragAndDrop ctrl);

        void EndDrag(DragAndDrop ctrl);
    }
}
