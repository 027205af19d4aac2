/*
 * Ends a tutorial step when a troop is added or removed in the map editor. On start it takes over
 * the cross-scene ForcePlaceTroop flag and turns it off. When a matching WM_TROOP_ADD_REMOVE
 * message arrives while the object is active, it closes the panel, restores the saved flag and
 * sends the exit message.
 */
using Mivador.Unit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_TutorialEditorTroopPlace : MonoBehaviour, ITutorialPanel
    {

        public bool ListenAdd = true;
        public bool ListenRemove = true;
        bool _forcePlacement;
        public System.Action ActionOnClosePanel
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
        private void Start()
        {
            if (CrossSceneEnvironmentVariables.Current != null)
            {
                _forcePlacement = CrossSceneEnvironmentVariables.Current.ForcePlaceTroop;
                CrossSceneEnvironmentVariables.Current.ForcePlaceTroop = false;
            }
        }
        [OnMessage("WM_TROOP_ADD_REMOVE")]
        void OnTroopModified(object w, object l)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            // w is paired with ListenRemove and l with ListenAdd; a message with both null never
            // closes the step.
            if ((w != null && ListenRemove) || (l != null && ListenAdd))
            {
                ActionOnClosePanel?.Invoke();
                if (CrossSceneEnvironmentVariables.Current != null)
                {
                    CrossSceneEnvironmentVariables.Current.ForcePlaceTroop = _forcePlacement;
                }
                // 退出部队创建模式
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_EXIT_TROOP_CREATE", null);

            }
        }

    }
}
