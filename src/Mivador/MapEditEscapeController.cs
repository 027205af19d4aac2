/*
 * Keeps a stack of escape actions, with one list for the preparation phase and one for play;
 * ActiveState, set by the game start and reset messages, picks between them. Each entry carries
 * its own key and the key it was stacked on. Registering unwinds the stack to that parent before
 * pushing. Escape, read by a shared listener object, or the escape message pops and runs the top
 * entry and then plays a back sound. The static current points to the last instance woken.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditEscapeController : MonoBehaviour
    {
        public enum EnumActiveState
        {
            Prepare,
            Play
        }
        public EnumActiveState ActiveState;

        /// <summary>
        /// One stack entry: the callback, its own key, and the key it was registered under.
        /// </summary>
        public class ItemActionEscape
        {
            public Action ActionEscape;
            public string KeySelf;
            public string KeyParent;

            public void Invoke()
            {
                ActionEscape?.Invoke();
            }

            public ItemActionEscape(Action _action, string _keySelf, string _keyParent)
            {
                ActionEscape = _action;
                KeySelf = _keySelf;
                KeyParent = _keyParent;
            }
        }

        private List<ItemActionEscape> _ListActionPrepare;
        private List<ItemActionEscape> _ListActionPlay;

        /// <summary>
        /// Reads and writes go to the list for the current state; Prepare and any other value use
        /// the prepare list.
        /// </summary>
        private List<ItemActionEscape> _ListActionEscape
        {
            get
            {
                switch (ActiveState)
                {
                    case EnumActiveState.Play:
                        return _ListActionPlay;
                    case EnumActiveState.Prepare:
                    default:
                        return _ListActionPrepare;
                }
            }
            set
            {
                switch (ActiveState)
                {
                    case EnumActiveState.Play:
                        _ListActionPlay = value;
                        break;
                    case EnumActiveState.Prepare:
                    default:
                        _ListActionPrepare = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Static, so a single listener object is created once and re-pointed at whichever
        /// controller registered last.
        /// </summary>
        private static MapEditEscapeListenerInstance Listener;
        public bool DisableEscape = false;

        private void Awake()
        {
            current = this;

            // The play list is created only on game start.
            _ListActionPrepare = new List<ItemActionEscape>();

            Share<MessageCenter>.shared.Register(this, true);
        }

        private void OnDestroy()
        {
            if (current == this)
            {
                current = null;
            }

            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM.GAME.START")]
        private void OnMsgGameStart(object w, object l)
        {
            // Each game start replaces the play list with an empty one; a reset switches back to
            // the prepare list, which keeps its entries.
            _ListActionPlay = new List<ItemActionEscape>();
            ActiveState = EnumActiveState.Play;
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        private void OnMsgGameReset(object w, object l)
        {
            ActiveState = EnumActiveState.Prepare;
        }

        [OnMessage("WM.GAME.ESCAPE.PRESSED")]
        private void OnMsgBack(object w, object l)
        {
            OnCallAction();
        }

        public void OnCallAction()
        {
            if (DisableEscape)
            {
                Debug.Log($"Escape button disabled. Action aborted.");
                return;
            }

            // The entry is popped before it runs, so its action can push new entries without
            // removing them.
            var action = _PopAction();
            action?.Invoke();

            if (action != null)
            {
                // The back sound plays only when an entry was popped.
                AudioMgr.CriPlayUISound(CriCueSheet_OnBack, CriCueName_OnBack, false);
            }
            else
            {
                Debug.Log($"Action is not registered.");
            }
        }

        private ItemActionEscape _PopAction()
        {
            if (_ListActionEscape == null) return null;
            if (_ListActionEscape.Count < 1) return null;

            var action = _ListActionEscape[_ListActionEscape.Count - 1];
            Debug.Log($"Action {action.KeySelf} Level {_ListActionEscape.Count.ToString()} Poped");
            _ListActionEscape.Remove(action);

            return action;
        }

        private string _GetKeyTop()
        {
            if (_ListActionEscape == null) return null;
            // An empty stack reports "ROOT", so "ROOT" serves as the parent of bottom entries.
            if (_ListActionEscape.Count == 0) return "ROOT";

            return _ListActionEscape[_ListActionEscape.Count - 1].KeySelf;
        }

        public bool RegisterAction(Action a, string ks, string kp = null)
        {
            if (Listener == null)
            {
                var go = new GameObject("Escape Listener");
                Listener = go.AddComponent<MapEditEscapeListenerInstance>();
            }
            Listener.EscapeController = this;

            if (_ListActionEscape == null) return false;

            if (kp == null)
            {
                // Without a parent, the current top is used, so the new entry goes on top without
                // popping anything.
                kp = _GetKeyTop();
            }

            // For example, with the stack [A,B,C], registering D under A pops C and B, keeps A and
            // gives [A,D]. An unknown parent returns false and adds nothing.
            if (!UnregisterAction(kp, true)) return false;
            _ListActionEscape.Add(new ItemActionEscape(a, ks, kp));
            Debug.Log($"Action {ks} level{_ListActionEscape.Count.ToString()} Registered");

            return true;
        }

        public bool UnregisterAction(string key, bool keep = false)
        {
            if (_ListActionEscape == null) return false;

            // "ROOT" is accepted even though no entry carries it; unwinding to it empties the
            // stack.
            if (_ListActionEscape.FindAll(i => i.KeySelf == key).Count == 0 && key != "ROOT")
            {
                return false;
            }

            // The loop ends because the key is present or is "ROOT", which an empty stack reports.
            // With duplicate keys it stops at the topmost one.
            while (_GetKeyTop() != key)
            {
                _PopAction();
            }

            // Unless keep is set, the key's own entry is popped too; on an empty stack this does
            // nothing.
            if (!keep) _PopAction();

            return true;
        }

        public string CriCueName_OnBack = "UI_Com_Cancel";
        public string CriCueSheet_OnBack = "UI_Com";
        public static MapEditEscapeController current;
    }

    public class MapEditEscapeListenerInstance : MonoBehaviour
    {
        public MapEditEscapeController EscapeController;

        /// <summary>
        /// Polls the Escape key every frame on behalf of the controller.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (this.EscapeController != null) this.EscapeController.OnCallAction();
            }
        }
    }
}
