/*
 * Displays a tooltip panel. ShowTip sets the text and activates the panel with alpha 0. A
 * coroutine then waits for layout, optionally caps the width, clamps the panel inside its parent
 * rect and only then makes it visible, so the frames in which the size is still settling stay
 * hidden. HideTip stops any pending placement and deactivates the panel, and a press or release on
 * the panel also hides it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Mivador.Unit;
using Mivador.Campaign;
namespace Mivador.UI {
    public class TroopAbilityTipsInstance : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

        public Vector3 TipOffset = Vector3.zero;

        public bool ControlXPos = true, ControlYPos = false;

        public Text TxtTitle, TxtContent;

        public LayoutElement Layout;

        private CanvasGroup canvasGroup;

        public bool LimitWidth;
        
        public float WidthValue;

        private void Awake() {
            canvasGroup = GetComponent<CanvasGroup>();
            if(canvasGroup) {
                // The panel does not intercept raycasts aimed at the UI beneath it.
                canvasGroup.blocksRaycasts = false;
            }
        }
        private void LateUpdate()
        {
        }
        public void ShowTip(string title, string content, Vector3 pos) {
            // Stopping all coroutines first means a second ShowTip replaces a placement that is
            // still running instead of running alongside it.
            StopLastShowTipCoroutine();

            UpdateText(title, content);

            if (canvasGroup)
            {
                canvasGroup.alpha = 0f;
            }
            gameObject.transform.localScale = Vector3.one;
            gameObject.SetActive(true);
            StartCoroutine(CoShowTip(pos));
        }

        public void UpdateText(string title, string desc) {
            TxtTitle.text = title;
            TxtTitle.gameObject.SetActive(!string.IsNullOrEmpty(title));
            TxtContent.text = desc;
            TxtContent.gameObject.SetActive(!string.IsNullOrEmpty(desc));
        }
        public static IEnumerator CoAdjustPosition(RectTransform rtSelf, RectTransform rtParent, Vector2 pos, bool controlXPos, bool controlYPos) {
            // pos arrives in world space, with z dropped by the Vector2 parameter, and is
            // converted to the parent's local space so it can be compared with rtParent.rect.
            pos = rtParent.InverseTransformPoint(pos);
            // Loops one frame at a time until the size stays the same across a frame end and fits
            // the parent along each controlled axis; it keeps waiting for as long as a controlled
            // axis is larger than the parent.
            while (true) {

                var size = rtSelf.rect.size;

                yield return new WaitForEndOfFrame();

                if (size != rtSelf.rect.size) {
                    continue;
                }

                if (controlXPos) {
                    if (size.x > rtParent.rect.width) {
                        continue;
                    }
                }

                if (!controlYPos) {
                    break;
                }
                else {
                    if (size.y <= rtParent.rect.height) {
                        break;
                    }
                }

            }

            var localPos = rtSelf.localPosition;
            if (controlXPos)
            {
                var fitsRight = true;//右边缘是否在右边界之内
                var fitsLeft = true;//左边缘是否在左边界之内
                // X is treated as the panel's center. Example: a 200-wide panel at x 450, in a
                // parent spanning -500 to 500, has its right edge at 550, which overflows, so x
                // becomes 500 - 100 = 400.
                if (pos.x + rtSelf.sizeDelta.x / 2 > rtParent.rect.xMax)
                {
                    fitsRight = false;
                }

                if (pos.x - rtSelf.sizeDelta.x / 2 < rtParent.rect.xMin)
                {
                    fitsLeft = false;
                }

                if (fitsLeft && fitsRight)
                {//在范围之内时
                    localPos.x = pos.x;
                }
                else //超出范围调整
                {
                    // When both edges overflow, x is taken from the parent's position rather than
                    // from its rect.
                    if (!fitsLeft && !fitsRight)
                    {
                        localPos.x = rtParent.position.x;
                    }
                    else if (!fitsLeft)
                    {
                        localPos.x = rtParent.rect.xMin + rtSelf.sizeDelta.x / 2;
                    }
                    else
                    {
                        localPos.x = rtParent.rect.xMax - rtSelf.sizeDelta.x / 2;
                    }
                }
            }

            if (controlYPos)
            {
                var fitsTop = true;//上边缘是否在屏幕上边界之内
                var fitsBottom = true;//下边缘是否在屏幕下边界之内
                // Y is treated as the bottom edge: the top test adds the full height and the
                // bottom test checks pos.y alone. An overflowing panel therefore gets its bottom
                // at yMin or its top at yMax.
                if (pos.y + rtSelf.sizeDelta.y > rtParent.rect.yMax)
                {
                    fitsTop = false;
                }
                if (pos.y < rtParent.rect.yMin)
                {
                    fitsBottom = false;
                }

                if (fitsTop && fitsBottom)
                {
                    localPos.y = pos.y;
                }
                else
                {
                    if (!fitsTop && !fitsBottom)
                    {
                        localPos.y = rtParent.position.y;
                    }
                    else if (!fitsBottom)
                    {
                        localPos.y = rtParent.rect.yMin;
                    }
                    else
                    {
                        localPos.y = rtParent.rect.yMax - rtSelf.sizeDelta.y;
                    }
                }
            }
            rtSelf.localPosition = localPos;
            
            yield break;
        }

        IEnumerator CoShowTip(Vector3 pos) {
			// The one-frame wait lets the newly activated panel and its text go through layout
			// before its rect is read.
			yield return null;

            var rtself = GetComponent<RectTransform>();
            var rtParent = transform.parent.GetComponent<RectTransform>();

            // The offset is added in world space, before CoAdjustPosition converts the position
            // into parent space.
            pos += TipOffset;

            // Adjust TextWidth to fit screen if LimitWidth is true
            var limited = false;
            // The width is capped only when the natural width exceeds WidthValue; otherwise the
            // LayoutElement is disabled so the content sets the width.
            if (LimitWidth)
            {
                if (rtself.rect.width > WidthValue)
                {
                    limited = true;
                    Layout.preferredWidth = WidthValue;
                }
            }
            Layout.enabled = limited;

            yield return StartCoroutine(CoAdjustPosition(rtself, rtParent, pos, ControlXPos, ControlYPos));

			gameObject.transform.localScale = Vector3.one;

			// One more frame passes so the new position takes effect before alpha goes back to 1.
			yield return null;

            if (canvasGroup)
            {
                canvasGroup.alpha = 1.0f;
            }

        }

        private void StopLastShowTipCoroutine() {
            // This stops every coroutine on this component, including the CoAdjustPosition that
            // CoShowTip started with StartCoroutine.
            StopAllCoroutines();
        }

        public void HideTip() {

            StopLastShowTipCoroutine();
            gameObject.SetActive(false);
            Layout.enabled = false;
        }

        public void OnPointerDown(PointerEventData eventData) {
            HideTip();
        }

        public void OnPointerUp(PointerEventData eventData) {
            HideTip();
        }
    }
}
