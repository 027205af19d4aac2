/*
 * Assigns a toggle's group, doing nothing when the toggle itself is null; a null group is still
 * assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador {
    public static class MivadorExtensions {
        public static void SetGroup(this Toggle t, ToggleGroup g) {
            if(null != t) {
                t.group = g;
            }
        }
    }
}
