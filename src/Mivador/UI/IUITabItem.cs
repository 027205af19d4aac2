/*
 * Tab callbacks for activation and deactivation.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Mivador.UI {
    public interface IUITabItem {
        void OnTabActive();

        void OnTabDeactive();
    }
}
