/*
 * Decides whether a DragAndDrop controller may drop at a 2D position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LORVIRA.Mobile.UI
{
    public interface IDropAcceptor
    {
        bool AcceptDrop(DragAndDrop ctrl, Vector2 pos);
    }
}
