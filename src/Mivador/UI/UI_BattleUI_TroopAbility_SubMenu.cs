/*
 * Shows a sub-menu of buttons for the abilities of the local selected troop, whenever that troop's
 * current ability list is a different list object from its base list. Troop-selection and
 * ability-update messages both go through OnMsgUpdateTroopAbility. It resolves escorts and then
 * either hides the menu or fills one pooled button per ability. The troop being shown is kept in
 * _lastTroop, so button clicks and the per-frame hot-key check act on it. Buttons are created on
 * demand and are only hidden, never destroyed.
 */
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_BattleUI_TroopAbility_SubMenu : MonoBehaviour
    {
        [Header("prefab to create sub-menu item")] public GameObject PrefabSubMenuItem;

        private List<UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem> m_list = new();

        protected Troop _lastTroop;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
            // The menu starts hidden. Only a troop message with a usable ability list activates
            // it.
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        private void Update()
        {
            // The != compares list references, so hot keys are polled only while the troop uses a
            // list other than its base one. The return stops after the first ability triggered in
            // this frame.
            if (_lastTroop && _lastTroop.CurrentListAbility != _lastTroop.ListAbility)
                foreach (ITroopAbility tAbility in _lastTroop.CurrentListAbility.EmptyIfNull())
                {
                    if (Input.GetKeyDown(tAbility.HotKey))
                    {
                        _lastTroop.TriggerAbility(tAbility);
                        return;
                    }
                }
        }

        private void EnsureSufficientSubMenuItem(List<ITroopAbility> la)
        {
            if (la == null || la.Count == 0)
                return;
            while (m_list.Count < la.Count)
            {
                var go = Instantiate(PrefabSubMenuItem);
                go.transform.SetParent(transform);
                var item = go.GetComponent<UI_BattleUI_TroopAbility_AdvancedCommand_BtnItem>();
                m_list.Add(item);
                var btn = item.Btn;
                // Copied into a local so that each listener keeps its own slot number instead of
                // sharing the growing list count.
                var index = m_list.Count - 1;
                btn.onClick.AddListener(() =>
                {
                    if (_lastTroop == null) return;
                    // The ability is looked up at click time, so slot i always triggers the
                    // troop's current ability i. The count check covers a list that shrank after
                    // the buttons were built, and passive abilities are ignored.
                    var ab = _lastTroop.CurrentListAbility;
                    if (ab.Count <= index) return;
                    var tAbility = ab[index];
                    if (tAbility.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility) return;
                    _lastTroop.TriggerAbility(tAbility);
                });
            }
        }

        [OnMessage("WM.TROOP.SELECTCHANGED")]
        private void OnMsgTroop(object w, object l)
        {
            // A selection change is handled exactly like an explicit ability-list update.
            OnMsgUpdateTroopAbility(w, l);
        }

        [OnMessage("WM.UI.UPDATETROOPABILITY")]
        private void OnMsgUpdateTroopAbility(object w, object l)
        {
            var t = w as Troop;
            // A non-local troop leaves the menu as it is, while a null troop hides it.
            if (null != t && !t.IsLocalTroop)
                return;
            if (t == null)
            {
                gameObject.SetActive(false);
                return;
            }

            // An escorting troop shows its escort target's abilities instead. The target must
            // itself be local.
            if (null != t.EscortTarget)
                t = t.EscortTarget;
            // The menu is hidden when the current list is the same object as the base list, or
            // when it is empty.
            if (!t.IsLocalTroop || t.ListAbility == t.CurrentListAbility || t.CurrentListAbility.Count == 0)
            {
                gameObject.SetActive(false);
                return;
            }

            _lastTroop = t;
            gameObject.SetActive(true);
            EnsureSufficientSubMenuItem(t.CurrentListAbility);
            int i = 0;
            for (i = 0; i < t.CurrentListAbility.Count; i++)
            {
                var item = m_list[i];
                item.Normal.sprite = t.CurrentListAbility[i].UIIcon;
                // The pressed and disabled sprites fall back to the normal icon when they are not
                // set.
                item.Pressed.sprite = t.CurrentListAbility[i].UIIconPressed == null
                    ? t.CurrentListAbility[i].UIIcon
                    : t.CurrentListAbility[i].UIIconPressed;
                item.Disable.sprite = t.CurrentListAbility[i].UIIconDisabled == null
                    ? t.CurrentListAbility[i].UIIcon
                    : t.CurrentListAbility[i].UIIconDisabled;
                item.TextHotKey.text = t.CurrentListAbility[i].HotKey.ToString();

                item.TipsTitle = t.CurrentListAbility[i].Title;
                item.TipsDescription = t.CurrentListAbility[i].Description;

                item.gameObject.SetActive(true);
            }

            // i continues from the ability count, so only the pooled buttons past that count are
            // hidden.
            for (; i < m_list.Count; i++)
            {
                m_list[i].gameObject.SetActive(false);
            }
        }
    }
}
