/*
 * Lets a keyboard key stand in for clicking a button. Each frame it checks whether the chosen key
 * went down and, if so, fires the button's click listeners. Awake fills any unassigned references
 * from components on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using Mivador;

/// <summary>
/// GameObject上註冊Button相關資訊，當TargetKey按下時僅抓取第一個Button執行按下其Onclick Event
/// TriggerButtonSound使否需要觸發音效
/// (此方案為舊教學，推薦使用PointingAtTarget)
/// </summary>
public class ButtonHotkey : MonoBehaviour
{
    public KeyCode TargetKey;
    public Button TargetButton;
    public UI_ButtonPlaySound ButtonPlaySound;
    public bool TriggerButtonSound;

    private void Awake() {
        if(TargetButton == null) {
            TargetButton = GetComponent<Button>();
        }

        if(ButtonPlaySound == null) {
            ButtonPlaySound = GetComponent<UI_ButtonPlaySound>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(TargetKey))
        {
            if (TargetButton != null) {
                TargetButton.onClick.Invoke();
            }
            // The sound depends only on the sound component and the flag, not on whether a button
            // was found.
            if (ButtonPlaySound != null && TriggerButtonSound) {
                ButtonPlaySound.UIPlaySoundOnClick();
            }
        }
    }
}
