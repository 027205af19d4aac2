using Rewired;

namespace Rewired.Integration.UnityUI {

    /// <summary>
    /// The mouse or touch.
    /// </summary>
    public enum PointerEventType {
        /// <summary>
        /// Explicit values keep the numbers fixed if the order is changed.
        /// </summary>
        Mouse = 0,
        Touch = 1
    }
}
