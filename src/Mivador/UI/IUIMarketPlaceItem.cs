/*
 * Market item widget holding an ID, cost and original cost, a write-only budget, a count, an icon
 * and a game object, plus drag listeners and a drag cancel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Mivador.UI {
    public interface IUIMarketPlaceItem {
        string ID { get; set; }

        int Cost { get; set; }
        int OrgCost { get; set; }

        /// <summary>
        /// Write-only, so callers push the budget in.
        /// </summary>
        int Budget { set; }

        int Count { get; set; }
        Image Icon { get; }
        GameObject Go { get; }

        void AddDragEndListener(System.Action<PointerEventData> callbackFunc);
        void AddDragBeginListener(System.Action<PointerEventData> callbackFunc);
        void AddDragListener(System.Action<PointerEventData> callbackFunc);

        void CancelDrag();
    }
}
