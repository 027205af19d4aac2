/*
 * Tutorials expose a key, an ActiveTutorial method and an end callback; panels expose a close
 * callback.
 */
using System;
using UnityEngine;

namespace Mivador.UI {
    public interface ITutorial {
        string TutorialKey { get; }
        Action ActionOnTutorialEnd { get; set; }
        void ActiveTutorial();
    }

    public interface ITutorialPanel {
        Action ActionOnClosePanel { get; set; }
    }
}
