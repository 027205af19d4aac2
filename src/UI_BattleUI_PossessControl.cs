/*
 * Shows a possession message in a text component and hides it after a delay. Each new message
 * stops the previous hide timer, so only the latest message's delay counts.
 */
using Mivador;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_BattleUI_PossessControl : CurrentBaseT<UI_BattleUI_PossessControl>
{
    [Header("附身文字提示组件")]
    [SerializeField]
    private Text possess_message;

    [Header("文字提示默认停留时间")]
    [SerializeField]
    private float default_delay_sec;

    private IEnumerator current_dialog_timer;

    public void ShowMessage(string target_text, float target_delay_time = 0.0f)
    {
        possess_message.text = target_text;
        if(current_dialog_timer != null)
        {
            StopCoroutine(current_dialog_timer);
        }
        // Exactly zero means the inspector default, e.g. ShowMessage("x") hides after
        // default_delay_sec, while 2 hides after two seconds.
        if(target_delay_time == 0)
        {
            current_dialog_timer = ClosingDialogWithDelay(this.default_delay_sec);
        }
        else
        {
            current_dialog_timer = ClosingDialogWithDelay(target_delay_time);
        }
        possess_message.enabled = true;
        StartCoroutine(current_dialog_timer);
    }

    private IEnumerator ClosingDialogWithDelay(float delay_sec)
    {
        yield return new WaitForSeconds(delay_sec);
        // One more frame passes after the wait before the text is hidden.
        yield return null;
        possess_message.enabled = false;
    }

    private new void Awake()
    {
        base.Awake();
    }
}
