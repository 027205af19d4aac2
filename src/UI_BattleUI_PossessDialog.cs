/*
 * Shows a command shout line in a text component and hides it after a delay. A new line stops the
 * previous hide timer, and CloseDialog hides the text at once. DefaultDelaySec exposes the
 * inspector delay to callers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_BattleUI_PossessDialog : MonoBehaviour
{
    [Header("指挥喊话文字组件")]
    [SerializeField]
    private Text dialog_UI_text;

    [Header("喊话文字停留时间")]
    [SerializeField]
    private float default_delay_sec;

    public float DefaultDelaySec => default_delay_sec;

    private IEnumerator current_dialog_timer;


    public void ShowDialog(string target_text, float target_delay_time = 0.0f)
    {
        dialog_UI_text.text = target_text;
        if(current_dialog_timer != null)
        {
            StopCoroutine(current_dialog_timer);
        }
        // A delay of exactly zero selects default_delay_sec; any other value is used as given.
        if(target_delay_time == 0)
        {
            current_dialog_timer = ClosingDialogWithDelay(this.default_delay_sec);
        }
        else
        {
            current_dialog_timer = ClosingDialogWithDelay(target_delay_time);
        }
        dialog_UI_text.enabled = true;
        StartCoroutine(current_dialog_timer);
    }

    private IEnumerator ClosingDialogWithDelay(float delay_sec)
    {
        yield return new WaitForSeconds(delay_sec);
        yield return null;
        dialog_UI_text.enabled = false;
    }

    public void CloseDialog()
    {
        // Stopping the timer keeps a pending hide from firing on a later dialog.
        if (current_dialog_timer != null)
        {
            StopCoroutine(current_dialog_timer);
        }
        dialog_UI_text.enabled = false;
    }


}
