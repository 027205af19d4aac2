/*
 * Fits a UI Text into its rect by trimming characters from the end of DisplayText and appending
 * TruncateMark. It stops once the text's preferred width fits the rect width. UpdateText stores
 * new text and reruns the fit, and the context menu items run the fit or log the rect size from
 * the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Mivador.UI
{
    public class UI_TextWithLimitDisplayLength : MonoBehaviour
    {
        [Header("Component Reference")]
        [ContextMenuItem("Log Text Rect Size", "LogTextRectSize")]
        public Text TextRef;

        [Header("Runtime Parameters")]
        [TextArea]
        [ContextMenuItem("Limit Text by RectSize", "LimitTextByRectSize")]
        public string DisplayText;

        [Header("Settings")]
        public string TruncateMark = "...";

        public void LimitTextByRectSize()
        {
            string text_to_be_limited = this.DisplayText;
            this.TextRef.text = text_to_be_limited;

            Vector2 rectSize = this.TextRef.rectTransform.rect.size;
            TextGenerationSettings textGenerationSettings = this.TextRef.GetGenerationSettings(rectSize);
            this.TextRef.cachedTextGenerator.Populate(text_to_be_limited, textGenerationSettings);
            // A ratio below 1 means the text is wider than its rect. For example, a 200-wide rect
            // with a preferred width of 250 gives 0.8, so trimming starts.
            float widthRatio = rectSize.x / this.TextRef.preferredWidth;

            int truncate_mark_add_length = 0;
            int original_length = this.TextRef.text.Length;
            while (widthRatio < 1f)
            {
                truncate_mark_add_length += 1;
                // Stops once every character would be removed, leaving the last attempt of one
                // character plus the mark even if that still overflows. A one-character text exits
                // here untouched.
                if (truncate_mark_add_length >= original_length)
                {
                    break;
                }

                // Each pass cuts one more character from the full DisplayText, so a 20-character
                // text that fits at 14 takes 6 passes, each regenerating the layout.
                text_to_be_limited = DisplayText.Substring(0, original_length - truncate_mark_add_length);
                this.TextRef.text = text_to_be_limited + TruncateMark;

                rectSize = this.TextRef.rectTransform.rect.size;
                textGenerationSettings = this.TextRef.GetGenerationSettings(rectSize);
                this.TextRef.cachedTextGenerator.Populate(text_to_be_limited, textGenerationSettings);
                // The ratio is measured on the displayed string, which includes the mark, so the
                // mark's width counts toward the fit.
                widthRatio = rectSize.x / this.TextRef.preferredWidth;
            }
        }

        /// <summary>
        /// Logs the rect size, or a message when TextRef is missing. The vector it returns is zero
        /// in both branches.
        /// </summary>
        public Vector2 LogTextRectSize()
        {
            Vector2 result = Vector2.zero;
            if (this.TextRef == null)
            {
                Debug.Log("Text component references is missing on TextRef.");
                return result;
            }
            Debug.Log($"TextRef rect size is {this.TextRef.rectTransform.rect.size}");
            return result;
        }

        public void UpdateText(string text_val)
        {
            // DisplayText is stored first because every fit restarts from it, so repeated calls do
            // not trim an already trimmed string.
            this.DisplayText = text_val;
            LimitTextByRectSize();
        }
    }
}
