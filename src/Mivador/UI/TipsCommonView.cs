/*
 * Displays one tip with a title and a body, hiding either part when its text is empty. Show stops
 * any earlier layout pass, fills in the text, sets the scale to zero and activates the object. A
 * coroutine then waits one frame for layout, optionally caps the width through Layout, and waits
 * for TroopAbilityTipsInstance.CoAdjustPosition to place the tip. Only then does it restore scale
 * one, so the tip stays invisible until it is positioned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class TipsCommonView : MonoBehaviour
    {
        /// <summary>
        /// Set by whichever TipsCommon last took this view, so an earlier owner's exit does not
        /// hide it.
        /// </summary>
        [NonSerialized]
        public int OwnerInstanceID;

        public Text Title, Content;

        public LayoutElement Layout;

        public bool LimitWidth;

        public float WidthValue;

        private RectTransform _rect;
        
        /// <summary>
        /// Turning Layout off lets the next Show measure the unconstrained width.
        /// </summary>
        private void OnDisable()
        {
            Layout.enabled = false;
        }

        IEnumerator CoShowTip(Vector3 pos)
        {
            yield return null;

            if (_rect == null) {
                _rect = GetComponent<RectTransform>();
            }

            var applyWidth = false;

            if (LimitWidth) {
                // The width cap applies only if the natural width, measured after the one-frame
                // wait, reaches WidthValue.
                if (_rect.rect.width >= WidthValue) {
                    applyWidth = true;
                    Layout.preferredWidth = WidthValue;
                }
            }

            Layout.enabled = applyWidth;
            yield return StartCoroutine(TroopAbilityTipsInstance.CoAdjustPosition(_rect, _rect.parent.GetComponent<RectTransform>(), (Vector2)pos, true, true));
            gameObject.transform.localScale = Vector3.one;
        }

        void StopLastShowTipCoroutine()
        {
            StopAllCoroutines();
        }
        
        public void Show(string title, string content, Vector3 pos)
        {
            StopLastShowTipCoroutine();

            Title.text = title;
            Title.gameObject.SetActive(!string.IsNullOrEmpty(title));
            
            Content.text = content;
            Content.gameObject.SetActive(!string.IsNullOrEmpty(content));
    		
            transform.localScale = Vector3.zero;

            gameObject.SetActive(true);

            StartCoroutine(CoShowTip(pos));
        }
        
        public void SetPivot(float x,float y)
        {
            if (_rect == null)
            {
                _rect = GetComponent<RectTransform>();    
            }
            var pivot = _rect.pivot;
            pivot.x = x;
            pivot.y = y;
            _rect.pivot = pivot;
        }
    }
}
