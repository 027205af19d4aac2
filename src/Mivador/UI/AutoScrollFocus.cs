/*
 * Works out how far a ScrollRect's content must move so that an element lies fully inside the
 * viewport on one axis, and animates a RectTransform toward an anchored position. Calculate
 * compares world-space corners of the nearest parent ScrollRect's viewport and of the element,
 * pads the result by half the content layout's spacing, and returns it in the content's local
 * space. The result is zero when no ScrollRect is found or the element already fits.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class AutoScrollFocus
    {
        public static Vector2 Calculate(RectTransform ui, bool vertical)
        {
            var result = Vector2.zero;
            var scroll = ui.GetComponentInParent<ScrollRect>();

            if (!scroll)
            {
                return result;
            }

            var corners = new Vector3[4];
            scroll.viewport.GetWorldCorners(corners);
            // GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so corners 0
            // and 2 are the viewport's min and max.
            var rect = Rect.MinMaxRect(corners[0].x, corners[0].y, corners[2].x, corners[2].y);

            ui.GetWorldCorners(corners);

            var extra = 0f;
            var layout = scroll.content.GetComponent<HorizontalOrVerticalLayoutGroup>();

            if (layout)
            {
                extra = CalcSpacing(scroll, layout);   
            }

            if (vertical)
            {
                result.y = CalcVertical(rect, corners[0].y, corners[1].y, extra);
            }
            else
            {
                result.x = CalcHorizontal(rect, corners[0].x, corners[3].x, extra);
            }

            result = scroll.content.InverseTransformVector(result);

            return result;
        }

        /// <summary>
        /// The below-the-viewport case wins, so an element taller than the viewport gets aligned by
        /// its bottom. Example: viewport yMin 0, element yMin -30, extra 5 gives +35; element yMax
        /// 120 against viewport yMax 100 with extra 5 gives -25.
        /// </summary>
        private static float CalcVertical(Rect rect, float yMin, float yMax, float extra)
        {
            var offset = 0f;

            if (yMin < rect.yMin)
            {
                offset = rect.yMin - yMin + extra;
            }
            else if (yMax > rect.yMax)
            {
                offset = rect.yMax - yMax - extra;
            }

            return offset;
        }

        private static float CalcHorizontal(Rect rect, float xMin, float xMax, float extra)
        {
            var offset = 0f;

            if (xMin < rect.xMin)
            {
                offset = rect.xMin - xMin + extra;
            }
            else if (xMax > rect.xMax)
            {
                offset = rect.xMax - xMax - extra;
            }

            return offset;
        }

        private static float CalcSpacing(ScrollRect scroll, HorizontalOrVerticalLayoutGroup layout)
        {
            var half = layout.spacing * 0.5f;
            var spacing = new Vector2(half, 0);

            spacing = scroll.content.TransformVector(spacing);

            return spacing.x;
        }

        public static System.Collections.IEnumerator CoScrollTo(RectTransform rect, Vector2 anchoredPos, float duration = 0.3f)
        {
            float t = 0f;
            var start = rect.anchoredPosition;

            while (t < duration)
            {
                // With duration 0.3 and steady 0.1 s frames the fraction runs 1/3, 2/3, 1; Lerp
                // clamps anything past 1.
                t += Time.deltaTime;
                var pos = Vector2.Lerp(start, anchoredPos, t / duration);

                rect.anchoredPosition = pos;

                yield return null;
            }

            // Snaps exactly to the target after the loop, and is the only assignment when duration
            // is 0 or less.
            rect.anchoredPosition = anchoredPos;
        }
    }
}
