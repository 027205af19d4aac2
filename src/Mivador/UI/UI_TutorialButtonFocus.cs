/*
 * Points a tutorial step at a registered button. On start it looks up the target by TargetKey,
 * becomes that target's current focus, and moves the inverse mask and focus marker onto it. When
 * no target is registered, the step completes at once as if clicked. Completion runs the inspector
 * event, then the close-panel callback.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

namespace Mivador.UI
{
    using UnityEngine.Events;

    public class UI_TutorialButtonFocus : MonoBehaviour, ITutorialPanel
    {
        public string TargetKey;
        public string ParamW;
        public string ParamL;
        public UnityEvent ActionOnBtnClicked;
        public UI_InverseMask InverseMask;
        public RectTransform RTFocus;

        public Action ActionOnClosePanel
        {
            get; set;
        }
        // Start is called before the first frame update
        void Start()
        {
            var targetRT = Share<UI_TutorialPanelMgr>.shared.GetButtonTarget(TargetKey);
            if(targetRT!=null)
            {
                targetRT.CurrentFocus = this;
                UpdateFocus(targetRT.targetRT);
            }
            else
            {
                UpdateFocus(null);
            }
        }

        public void UpdateFocus(RectTransform targetRT)
        {
            if(targetRT==null)
            {
                OnButtonClicked();
                return;
            }
            if(InverseMask!=null)
            {
                InverseMask.UpdateMask(targetRT);
            }
            if(RTFocus!=null)
            {
                // Only the anchored position is copied, so the marker lines up only when both
                // share the same anchoring.
                RTFocus.anchoredPosition = targetRT.anchoredPosition;
                RTFocus.gameObject.SetActive(true);
            }
        }

        public void OnButtonClicked()
        {
            ActionOnBtnClicked?.Invoke();
            ActionOnClosePanel?.Invoke();
        }
    }
}
