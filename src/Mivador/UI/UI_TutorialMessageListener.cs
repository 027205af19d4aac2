/*
 * Closes the tutorial panel when a WM_MAP_EDITOR_TUTORIAL_MESSAGE message carries text equal to
 * Msg, ignoring case and surrounding whitespace.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_TutorialMessageListener : MonoBehaviour, ITutorialPanel
    {        
        public string Msg;
      
        public Action ActionOnClosePanel
        {
            get; set;
        }
        void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }
        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        [OnMessage("WM_MAP_EDITOR_TUTORIAL_MESSAGE")]
        void OnMsgReceived(object w, object l)
        {
            var msg = "";
            // A null w leaves msg null, so it never matches; a non-string w leaves msg empty, so
            // it matches only a blank Msg.
            try
            {
                msg = (string)w;
                msg = msg.Trim();
                msg = msg.ToUpper();
            }
            catch
            {
            }
            bool act = Msg.Trim().ToUpper() == msg;
            
            // No effect while the object is inactive in the hierarchy.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            if (act)
            {
                ActionOnClosePanel?.Invoke();
            }
        }
    }
}
