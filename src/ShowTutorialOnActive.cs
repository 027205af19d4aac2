/*
 * Each time the object is enabled, asks the shared UI_TutorialPanelMgr to show the tutorial for
 * TutorialKey; TriggerOnce limits this to the first enable.
 */
using UnityEngine;
using Mivador;
using Mivador.UI;

public class ShowTutorialOnActive : MonoBehaviour
{
    public string TutorialKey;

    public bool TriggerOnce = false;

    bool _triggered = false;

    void OnEnable()
    {
        if (TriggerOnce && _triggered) return;
        Share<UI_TutorialPanelMgr>.shared.ShowTutorial(TutorialKey);
        _triggered = true;
    }
}
