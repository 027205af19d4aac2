/*
 * Shows and hides a panel object; while it is open the minimap is hidden and, optionally, the
 * world canvas too, and closing restores both. Panels with hasLock set send an input-lock message
 * when they open and the matching unlock message when they close, and both carry the object's hash
 * code. Opening a panel that is already active closes it instead, so OpenPanel works as a toggle.
 * Destroying a panel runs the close path.
 */
using UnityEngine;

namespace Mivador.UI
{
    /// <summary>
    /// 可开关面板的基类
    /// </summary>
    public abstract class PanelBaseView : MonoBehaviour
    {
        /// <summary>
        /// When false, the panel opens and closes without sending the input lock and unlock
        /// messages.
        /// </summary>
        public bool hasLock = true;

        protected virtual void OnDestroy()
        {
            ClosePanel();
        }

        public virtual void OpenPanel(bool effect_world_canvas = true)
        {
            if (gameObject.activeSelf)
            {
                ClosePanel();
                return;
            }
            if (hasLock)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_LOCK_INPUT", gameObject.GetHashCode(), null);
            }
            gameObject.SetActive(true);
            SetMiniMapActive(false);
            if (effect_world_canvas)
            {
                SetWorldCanvasActive(false);
            }
        }

        /// <summary>
        /// A call with no arguments binds to this overload rather than the one above, because C#
        /// prefers a candidate that fills no optional parameters; this version always hides the
        /// world canvas.
        /// </summary>
        public virtual void OpenPanel()
        {
            if (gameObject.activeSelf)
            {
                ClosePanel();
                return;
            }
            if (hasLock)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_LOCK_INPUT", gameObject.GetHashCode(), null);
            }
            gameObject.SetActive(true);
            SetMiniMapActive(false);
            SetWorldCanvasActive(false);
        }

        public virtual void ClosePanel(bool effect_world_canvas = true)
        {
            if (hasLock)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_UNLOCK_INPUT", gameObject.GetHashCode(), null);
            }
            gameObject.SetActive(false);
            SetMiniMapActive(true);
            if (effect_world_canvas)
            {
                SetWorldCanvasActive(true);
            }
        }

        public virtual void ClosePanel()
        {
            if (hasLock)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_UNLOCK_INPUT", gameObject.GetHashCode(), null);
            }
            gameObject.SetActive(false);
            SetMiniMapActive(true);
            SetWorldCanvasActive(true);
        }

        private static void SetMiniMapActive(bool active)
        {
            var miniMap = MiniMapV2.current;
            if (null != miniMap && null != miniMap.gameObject)
            {
                miniMap.gameObject.SetActive(active);
            }
        }

        private static void SetWorldCanvasActive(bool active)
        {
            CurrentBaseT<WorldCanvasCurrent>.current?.gameObject.SetActive(active);
        }
    }
}
