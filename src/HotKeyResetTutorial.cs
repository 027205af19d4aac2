/*
 * While left Ctrl, Alt, Shift and T are all held, resets the tutorial status through the shared
 * UI_TutorialPanelMgr instance.
 */
using UnityEngine;
using Mivador;
using Mivador.UI;

public class HotKeyResetTutorial : MonoBehaviour
{
    public void ResetTutorial()
    {
        Share<UI_TutorialPanelMgr>.shared.ResetTutorialStatus();
    }

    private void Update()
    {
        // GetKey rather than GetKeyDown, so the reset repeats on every frame the chord stays held.
        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.T))
        {
            ResetTutorial();
        }
    }
}
