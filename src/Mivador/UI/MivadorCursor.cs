/*
 * Swaps the hardware cursor while the pointer is over this UI element. Entering applies the
 * "Friend" mode of category "Relation" from CursorMgr. Leaving restores "Default"/"Default".
 * Either step does nothing when that entry was never registered, so the cursor then stays as it
 * was.
 */
using Mivador;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class MivadorCursor : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        void Start()
        {
            
        }

        void Update()
        {

        }

        public string ConfigureName = "Default";

        public void OnPointerEnter(PointerEventData eventData)
        {
            var cursorData = CursorMgr.shared.Cursor("Relation", "Friend");
            if (cursorData != null)
            {
                // CursorMode.Auto lets Unity use a hardware cursor where the platform supports
                // one.
                Cursor.SetCursor(cursorData.Cursor, cursorData.HotSpot, CursorMode.Auto);
            }
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            var cursorData = CursorMgr.shared.Cursor("Default", "Default");
            if (cursorData != null)
            {
                Cursor.SetCursor(cursorData.Cursor, cursorData.HotSpot, CursorMode.Auto);
            }
        }

        private void OnMouseOver()
        {
        }
    }
}
