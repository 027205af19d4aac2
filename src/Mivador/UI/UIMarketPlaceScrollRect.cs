/*
 * A ScrollRect whose drag handlers do nothing, so dragging on the list leaves the drag to the
 * tiles instead of scrolling. The controller uses it as the drop zone for tiles dragged from the
 * other list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    public class UIMarketPlaceScrollRect : ScrollRect
    {
        public override void OnBeginDrag(PointerEventData eventData)
        {
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
        }

        public override void OnDrag(PointerEventData eventData)
        {
        }
    }
}
