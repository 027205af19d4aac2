/*
 * Shows a text popup for a set time when "Network_PopupMsg_Show" arrives through MessageCenter,
 * but only while the component is enabled. The first argument is the text and the second is the
 * duration in seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class Network_PopupMsg : MonoBehaviour
    {
        public RectTransform RtDlg;
        public Text TxtContent;

        public const string Network_PopupMsg_Show = "Network_PopupMsg_Show";
        protected void OnEnable()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }
        protected void OnDisable()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessageAttribute(Network_PopupMsg_Show)]
        void OnMsg(object w, object l)
        {
            try
            {
                TxtContent.text = (string)w;
                if (null != m_lastCoroutine)
                {
                    StopCoroutine(m_lastCoroutine);
                }
                var seconds = Convert.ToSingle(l);
                m_lastCoroutine = StartCoroutine(CoDisplay(seconds));
            }
            catch
            {

            }

        }
        Coroutine m_lastCoroutine;
        /// <summary>
        /// Rebuilds the layout at once so the dialog fits the new text, and waits on real time so
        /// timeScale cannot stretch the display.
        /// </summary>
        IEnumerator CoDisplay(float duration)
        {
            RtDlg.gameObject.SetActive(true);
            LayoutRebuilder.ForceRebuildLayoutImmediate(RtDlg);
            yield return new WaitForSecondsRealtime(duration);
            RtDlg.gameObject.SetActive(false);
            m_lastCoroutine = null;
        }
    }
}
