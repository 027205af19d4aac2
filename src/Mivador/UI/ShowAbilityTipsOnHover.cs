/*
 * Shows a hover tooltip for a UI element. After the pointer enters, a coroutine waits Delay
 * seconds and then asks the assigned TipsInstance to show Title and Content at this element's
 * RectTransform position. Leaving the element or disabling the object hides the tip and cancels
 * any pending show. Refresh swaps the text and pushes it to the tip only while the pointer is
 * inside.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Mivador.UI {
public class ShowAbilityTipsOnHover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

        public string LocalizeTableTitle, Title, LocalizeTableContent;

        [TextArea]
        public string Content;

        public float Delay = 0.5f;

        public TroopAbilityTipsInstance TipsInstance;
        
        private Coroutine _coShowTip;

        private bool pointerInside;
        
        private void Awake() {
            // When a table name is set, the inspector text is passed to LocalizeUtil.GetLocalized
            // and replaced by its result once, before any hover can use it.
            if (!string.IsNullOrEmpty(LocalizeTableTitle))
            {
                Title = LocalizeUtil.GetLocalized(LocalizeTableTitle, LocalizeUtil.Suffix, "KeyText", Title);
            }
            if(!string.IsNullOrEmpty(LocalizeTableContent)) {
                Content = LocalizeUtil.GetLocalized(LocalizeTableContent, LocalizeUtil.Suffix, "KeyText", Content);
            }
        }

        public void OnPointerEnter(PointerEventData eventData) {
            // With nothing to show, no coroutine starts and pointerInside is left unchanged.
            if(string.IsNullOrEmpty(Title) && string.IsNullOrEmpty(Content)) {
                return;
            }
            // Restarting on each enter keeps at most one pending show at a time, so the delay is
            // counted from the latest enter.
            if(null != _coShowTip) {
                StopCoroutine(_coShowTip);
                _coShowTip = null;
            }
            _coShowTip = StartCoroutine(CoShowTip());
            pointerInside = true;
        }

        public void OnPointerExit(PointerEventData eventData) {
            if (TipsInstance != null) {
                TipsInstance.HideTip();
            }
            if(null != _coShowTip) {
                StopCoroutine(_coShowTip);
                _coShowTip = null;
            }
            pointerInside = false;
        }

        IEnumerator CoShowTip() {

            // The realtime wait keeps the delay working while Time.timeScale is zero; a zero or
            // negative Delay still waits one frame.
            if(Delay>0) {
                yield return new WaitForSecondsRealtime(Delay);
            } else {
                yield return null;
            }

            if(TipsInstance)
                TipsInstance.ShowTip(Title, Content, GetComponent<RectTransform>().position);
            // Clearing the handle here means a later exit does not try to stop a coroutine that
            // has already finished.
            _coShowTip = null;
        }
        
        // Call this to update the text in the popup. If not, we won't update when another show is triggered
        public void Refresh(string title, string desc)
        {
            Title = title;
            Content = desc;
            if (TipsInstance && pointerInside)
            {
                TipsInstance.UpdateText(title, desc);
            }
        }
        private void OnDisable()
        {
            if (null != TipsInstance) {
                TipsInstance.HideTip();
            }
        }
    }
}
