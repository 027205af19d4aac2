/*
 * Shows or hides a config tab's visual state by editor mode. On each mode-change message, the mode
 * string in the payload is looked up in ListKeyWords, and the result is passed to the target
 * toggle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_MapEditConfigTabToggleByMode : MonoBehaviour
    {
        public List<string> ListKeyWords;
        
        public UI_ConfigTabToggle TargetToggle;

        /// <summary>
        /// Falls back to a toggle on the same object, and registers so that OnModeChange receives
        /// messages until OnDestroy.
        /// </summary>
        private void Awake()
        {
            if (TargetToggle == null)
            {
                TargetToggle = GetComponent<UI_ConfigTabToggle>();
            }
            
            Share<MessageCenter>.shared.Register(this);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        private void OnModeChange(object w, object l)
        {
            if(TargetToggle == null) return;
            
            var mode = w as string;
            
            TargetToggle._ToggleVisualize(ListKeyWords.Contains(mode));
        }
        
    }
}
