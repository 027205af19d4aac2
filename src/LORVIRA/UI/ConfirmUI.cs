/*
 * Places a pair of confirm and cancel buttons near a screen or world point and controls their
 * visibility and interactivity. Active shows the buttons only when HasPreview is also true, and
 * reads back as the confirm button's active state. Positions are converted into the parent
 * RectTransform's local space, with the cancel button mirrored across the point on x. Callers
 * subscribe to OnConfirm and OnCancel, and Clear drops every subscriber at once.
 */
using System;
using Mivador;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    public class ConfirmUI : MonoBehaviour
    {
        [SerializeField]
        private Button prefab;

        [SerializeField]
        private Button prefabCancel;

        [SerializeField]
        private Vector2 offset;

        private Button btnConfirm;
        private Button btnCancel;

        private RectTransform parent;
        private CanvasGroup canvasGroup;

        private int? tweenId;

        public event Action OnConfirm;
        public event Action OnCancel;

        public bool Active
        {
            get
            {
                // Reports false whenever the confirm button reference is missing.
                return btnConfirm && btnConfirm.gameObject.activeSelf;
            }

            set
            {
                // Setting true shows nothing while HasPreview is false.
                var visible = value && HasPreview;
                if (btnConfirm)
                    btnConfirm.gameObject.SetActive(visible);

                if (btnCancel)
                    btnCancel.gameObject.SetActive(visible);
            }
        }

        public bool HasPreview {get;set;}

        void OnMsgHide(object w, object a)
        {
            Active = false;
        }

        public void Clear()
        {
            OnCancel = null;
            OnConfirm = null;
        }

        void SetScreenPos(Vector2 pos)
        {
            Vector2 localPos;
            if (parent &&
                RectTransformUtility.ScreenPointToLocalPointInRectangle(parent,
                    pos, null, out localPos)) {
                if (btnConfirm) {
                    btnConfirm.transform.localPosition = localPos + offset;
                }

                if (btnCancel) {
                    // Mirrors the offset on x: with offset (40, 20), confirm sits at +40, +20 and
                    // cancel at -40, +20 from the point.
                    btnCancel.transform.localPosition = localPos + new Vector2(-
                        offset.x, offset.y);
                }
            }
        }

        public void UpdatePosition()
        {
            SetScreenPos(Input.mousePosition);
        }

        public void SetVisible(bool visible)
        {
            if (canvasGroup) {
                // A running tween is cancelled first, so it can't overwrite the alpha set below.
                if (tweenId.HasValue)
                    LeanTween.cancel(tweenId.Value);

                canvasGroup.alpha = visible ? 1f : 0f;
                canvasGroup.interactable = visible;
            }
        }

        public void SetWorldPos(Vector3 worldPos)
        {
            // Uses Camera.main; the screen-space z is dropped when the point is passed on as a
            // Vector2.
            var screenPos = Camera.main.WorldToScreenPoint(worldPos);
            SetScreenPos(screenPos);
        }

        public void SetInteractive(bool interactive)
        {
            if (btnConfirm) {
                btnConfirm.interactable = interactive;
            }
        }

        public void EnableCancel(bool enable)
        {
            if (btnCancel)
                btnCancel.gameObject.SetActive(enable);
        }
    }
}
