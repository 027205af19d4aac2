/*
 * Keeps a set of toggles in step with the map editor mode through MessageCenter. Turning a toggle
 * on broadcasts WM_MAP_EDITOR_MODE_CHANGE with its key. That message, from here or elsewhere, sets
 * each toggle's isOn to match the new mode. _OnModeChange stops those isOn writes from
 * broadcasting again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_MapEditModeSelector : MonoBehaviour
    {
        [System.Serializable]
        public class SelectorItem
        {
            public string ModeKey;
            public Toggle TogItem;
        }

        public List<SelectorItem> ListSelector;

        public Dictionary<string, SelectorItem> _dictCache;

        private bool _OnModeChange;

        private string _CurrentMode;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);

            this._dictCache = new Dictionary<string, SelectorItem>();
            foreach (var _item in this.ListSelector)
            {
                var _Key = _item.ModeKey;
                // With a duplicate ModeKey, the later item replaces the earlier one in the
                // dictionary, but both toggles still get listeners.
                this._dictCache[_Key] = _item;
                if (_item.TogItem != null)
                {
                    _item.TogItem.onValueChanged.AddListener((isOn) =>
                    {
                        // Turning off the toggle for the current mode re-sends that mode, and the
                        // handler then switches the toggle back on.
                        if(isOn || this._CurrentMode == _Key)
                        {
                            this.UpdateMode(_Key);
                        }
                    });
                }
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        private void UpdateMode(string mode)
        {
            // Set while the handler writes isOn, so toggle events raised by that sync are dropped.
            if (this._OnModeChange)
            {
                return;
            }
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_MODE_CHANGE", mode, null);
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        private void OnMsgModeChange(object w, object l)
        {
            bool _new = true;
            // Only an explicit false in l skips the update. A null or non-bool l counts as a new
            // mode.
            if (l != null && l is bool i)
            {
                _new = i;
            }
            if (!_new)
            {
                return;
            }

            this._OnModeChange = true;
            this._CurrentMode = w as string;
            foreach (var _item in this.ListSelector)
            {
                if (_item.TogItem != null)
                {
                    bool _AimState = _item.ModeKey == this._CurrentMode;
                    _item.TogItem.isOn = _AimState;
                }
            }

            this._OnModeChange = false;
        }
    }
}
