/*
 * Shows only the child icon whose name matches the "Body" part of the selected local troop's
 * customized portrait, and hides the rest. Children are cached by name in Awake, and the
 * selection-changed message drives UpdateIcon.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_BattleUI_ArmsIcon : MonoBehaviour
    {
        protected System.Collections.Generic.Dictionary<string, Transform> _dictCache = new System.Collections.Generic.Dictionary<string, Transform>();

        void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
            foreach (Transform child in transform)
            {
                // Keyed by child name so UpdateIcon can compare directly with the Body value; a
                // later child with the same name overwrites an earlier one.
                _dictCache[child.name] = child;
            }
            // With no troop, body stays empty, so all icons start hidden.
            UpdateIcon(null);
        }
        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        void UpdateIcon(Mivador.Unit.Troop t)
        {
            string body = string.Empty;
            if (t != null && null != t.Data && t.Data.CustomizedPortrait != null)
                t.Data.CustomizedPortrait.DictParts.Dict.TryGetValue("Body", out body);
            foreach (System.Collections.Generic.KeyValuePair<string, Transform> pair in _dictCache)
            {
                pair.Value.gameObject.SetActive(pair.Key == body);
            }
        }

        [OnMessageAttribute("WM.TROOP.SELECTCHANGED")]
        void OnMsgSelectChanged(object w, object l)
        {
            Troop SelectTroop = w as Troop;
            // Clears the icon only when nothing is selected at all; selecting a non-local troop
            // returns early and leaves the previous icon shown.
            if (SelectTroop == null && Singleton<TroopMgr>.shared.TroopSelected == null)
            {
                UpdateIcon(null);
                return;
            }
            if (!Singleton<TroopMgr>.shared.IsLocalTroop(SelectTroop)) return;
            UpdateIcon(SelectTroop);
        }
    }
}
