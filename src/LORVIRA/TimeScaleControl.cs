/*
 * Lets the player step a time-scale multiplier up or down within a clamp range, then briefly shows
 * the resulting percentage on screen. Named time-scale requests are forwarded to
 * MivadorTimeScaleMgr. The multiplier is written both there and to timeScaleFix, so the displayed
 * value matches what was applied.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Mivador;
namespace LORVIRA
{
    public class TimeScaleControl : CurrentBaseT<TimeScaleControl>
    {
        //======= SetScaleFix Sys==================
        public Vector2 TimeScaleFixClamp;
        float timeScaleFix = 1;
        float delta = 0.1f;
        [SerializeField] Text timeScaleFixText;
        [SerializeField] float textPresentingTime;
        IEnumerator currentCoroutine;
        public IEnumerator ShowTimeScaleFixTextWithTimeLimit(float presentingTime)
        {
            var percentageStr = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "BattlePanel_Message_GameSpeed");
            // Rounded to a whole percent, e.g. a multiplier of 1.1 shows 110%.
            timeScaleFixText.text = percentageStr +  $"{Mathf.Round(100*timeScaleFix)}%";
            timeScaleFixText.enabled = true;
            // Waits in real time, so a time-scale change does not stretch or shorten how long the
            // text stays visible.
            yield return new WaitForSecondsRealtime(presentingTime);
            timeScaleFixText.enabled = false;
            StopCoroutine(currentCoroutine);
            yield return null;
        }
        public void ShowTimeScaleFixText()
        {
            // Stopping the running timer first lets repeated presses restart the full display
            // time, instead of an earlier timer hiding the new text.
            if (currentCoroutine != null)
                StopCoroutine(currentCoroutine);
            currentCoroutine = ShowTimeScaleFixTextWithTimeLimit(textPresentingTime);
            StartCoroutine(currentCoroutine);
        }
        public void AddScaleControl(string control_ID, float ideal_time_scale, float duration = -1, int priority = 50)
        {
            Mivador.MivadorTimeScaleMgr.shared.SetTimeScale(control_ID, ideal_time_scale, duration, priority);
        }

        public void RemoveScaleControl(string control_ID)
        {
            Mivador.MivadorTimeScaleMgr.shared.Remove(control_ID);
        }


        public void SetFixedTimeScaleWithFix(float newFixValue)
        {
            Mivador.MivadorTimeScaleMgr.shared.TimeScaleMultiplier = newFixValue;
            this.timeScaleFix = newFixValue;
        }

        public void ChangeScaleFix(float value)
        {
            // Only the sign of value matters, and zero counts as a decrease; e.g. 1.0 becomes 1.1
            // for any positive value.
            float scaleValue = value >0 ? timeScaleFix + delta : timeScaleFix - delta;
            // x is the lower bound and y the upper, so with a range of 0.5 to 2 a step up from 2
            // stays 2.
            scaleValue = Mathf.Clamp(scaleValue, TimeScaleFixClamp.x, TimeScaleFixClamp.y);
            SetFixedTimeScaleWithFix(scaleValue);
            ShowTimeScaleFixText();
        }
        public void ResetTimeScale()
        {
            Mivador.MivadorTimeScaleMgr.shared.TimeScaleMultiplier = 1;
            this.timeScaleFix = 1f;
        }
        
        public void ResetTimeScaleManually()
        {
            this.ResetTimeScale();
            ShowTimeScaleFixText();
        }
    }

}
