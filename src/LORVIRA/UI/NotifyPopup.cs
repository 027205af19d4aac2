/*
 * A popup that shows a text line and optional extra info, then plays its hide animation after a
 * timeout or on click. Show stores the id and text and activates the object. Activation runs
 * OnEnable, which resets state and triggers the show animation, and Show then starts the timeout.
 * The clicked flag ensures the hide trigger fires once, whether by click, timeout or Hide. Recycle
 * deactivates the object so Notification can reuse it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

using UnityEngine.UI;

namespace LORVIRA.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Animator))]
    public class NotifyPopup : MonoBehaviour, IPointerClickHandler
    {
        private const string animInShow = "Show";
        private const string animOutShow = "Hide";

        [SerializeField] private Text label;
        [SerializeField] private NotifyPopup_AdditionalMsg AdditionalMsg;

        private Animator animator;

        private bool clicked;
        private string uniqueId;
        
        public string Id
        {
            get => uniqueId;
        }

        private void OnEnable()
        {
            clicked = false;
            if (!animator)
            {
                animator = GetComponent<Animator>();
            }
            // Both triggers are cleared first so a trigger left from a previous use cannot fire on
            // reuse.
            animator.ResetTrigger(animInShow);
            animator.ResetTrigger(animOutShow);
            animator.SetTrigger(animInShow);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if(!clicked)
            {
                // Stopping coroutines cancels the pending timeout, since the click starts the hide
                // itself.
                StopAllCoroutines();
                clicked = true;
                animator.SetTrigger(animOutShow);
            }

            // The event is marked used on every click, including clicks after the first.
            eventData.Use();
        }

        public void Show(string text, float duration, string id, PopupAdditionalMsg msg = null)
        {
            uniqueId = id;
            label.text = text;
            if (AdditionalMsg != null)
                AdditionalMsg.ShowAdditionalMsg(msg);
            // Activation must come before StartCoroutine, which fails on an inactive object.
            gameObject.SetActive(true);
            StartCoroutine(CoHide(duration));
        }

        private IEnumerator CoHide(float duration)
        {
            yield return new WaitForSeconds(duration);
            // A click during the wait has already started the hide animation.
            if (clicked)
            {
                yield break;
            }
            Hide();
        }

        public void Hide()
        {
            if (clicked)
            {
                return;
            }
            clicked = true;
            animator.SetTrigger(animOutShow);
        }

        public void Recycle()
        {
            gameObject.SetActive(false);
        }
    }
}
