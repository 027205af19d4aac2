/*
 * Gives the RectTransform that a button focus should point to.
 */
using UnityEngine;

namespace Mivador.UI {
    public interface IButtonFocusTarget {
        RectTransform targetRT { get; }
    }
}
