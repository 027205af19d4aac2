/*
 * Sets the string or colour of a UI text, with each call skipped without error when the text
 * reference is null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador {
    public static class MivadorExtensionsUIText {
        public static void SetText(this Text t, string value) {
            if(null != t) {
                t.text = value;
            }
        }

        public static void SetColor(this Text t, Color c) {
            if(null != t) {
                t.color = c;
            }
        }
    }
}
