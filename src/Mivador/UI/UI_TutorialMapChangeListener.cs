/*
 * Closes the tutorial panel when the map editor reports a change of the watched kind: additions
 * when CheckAdd is set, removals when CheckRemove is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_TutorialMapChangeListener : MonoBehaviour, ITutorialPanel
    {
        
        public bool CheckAdd = true;
        public bool CheckRemove = false;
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
        [OnMessage("WM_MAP_EDITOR_MAP_CHANGE")]
        void OnMapChanged(object w, object l)
        {
            bool add = false;
            try
            {
                // A null or non-bool l fails the cast and counts as a removal.
                add = (bool)l;
            }
            catch
            {
            }
            bool act = (add && CheckAdd) || (!add && CheckRemove);
           
            // Messages are ignored while the object is inactive in the hierarchy.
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
