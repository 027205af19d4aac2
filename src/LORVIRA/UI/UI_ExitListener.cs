/*
 * Calls an exit callback when Escape is pressed, or when a click, touch or right-click lands
 * outside a given rectangle; Detect checks only the current frame's input.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace LORVIRA.UI
{
    public class UI_ExitListener
    {
        private readonly System.Action exit;
        public UI_ExitListener(System.Action callback) => exit = callback;

        public void Detect(RectTransform rect)
        {
            if (exit == null)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                exit?.Invoke();
                return;
            }

            // A right-click counts only while no troop is selected. Touches are tested at
            // Input.mousePosition, not at the touch's own position.
            if (Input.GetMouseButtonDown(0)
                || (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
                || (Input.GetMouseButtonDown(1) && !TroopMgr.shared.TroopSelected)
                )
            {
                var pos = Input.mousePosition;
                if (!RectTransformUtility.RectangleContainsScreenPoint(rect, pos))
                {
                    exit?.Invoke();
                }
            }
        }
    }
}
