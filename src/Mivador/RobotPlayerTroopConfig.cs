/*
 * Manages the list of CPU troop rows on the troop page. It creates RobotPlayerTroopConfigItem rows
 * up to the manager's RobotPlayerMaxCount, and tracks which UI object has focus, highlighting it
 * through SetButtonSelected. It disables every child button while the unit selector is open and
 * restores them afterwards. On finish it writes each row's unit keys into
 * RobotPlayerConfigMgr.DictUnits, keyed by row index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class RobotPlayerTroopConfig : CurrentBaseT<RobotPlayerTroopConfig>
    {
        public GameObject PrefabTroopConfigItem;
        public Transform RootTroopConfigItem;
        public Text MapName;

        Object m_GoFocus;
        public void ClearFocus()
        {
            GoFocus = null;
            CurrentBaseT<RobotPlayerTroopUnitSelector>.current
                .Show(RobotPlayerTroopUnitSelector.RobotPlayerTroopUnitSelectorShowModeEnum.Nothing, string.Empty);
        }
        public Object GoFocus
        {
            get => m_GoFocus;
            // Deselects the previous focus before selecting the new one. Null or non-GameObject
            // values are stored but not highlighted.
            set
            {
                if (m_GoFocus is GameObject)
                    ((GameObject)m_GoFocus).SetButtonSelected(false);
                m_GoFocus = value;
                if (m_GoFocus is GameObject)
                    ((GameObject)m_GoFocus).SetButtonSelected(true);
            }
        }

        /// <summary>
        /// Only ever adds rows. Each new row takes the color stored for its index (white if none)
        /// and a name ending in its 1-based number, so the third row uses color key 2 and the
        /// suffix -3.
        /// </summary>
        public void SetCapacity(int capacity)
        {
            var strBuff = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "RobotPlayer_TroopConfig_CPU");
            while (m_items.Count < capacity)
            {
                var newItem = Instantiate(PrefabTroopConfigItem, RootTroopConfigItem).GetComponent<RobotPlayerTroopConfigItem>();
                if (!Singleton<RobotPlayerConfigMgr>.shared.DictUnitColor.TryGetValue(m_items.Count, out var colorBuff))
                {
                    colorBuff = Color.white;
                }
                newItem.SetColor(colorBuff);
                newItem.SetDisplayName($"{strBuff}-{m_items.Count + 1}");
                m_items.Add(newItem);
            }
        }

        public void DisableAllButtons()
        {
            foreach (var btn in GetComponentsInChildren<Button>(true))
            {
                // Records each button's earlier interactable state by instance ID, so
                // RestoreAllButtonsInteractable leaves already-disabled buttons disabled.
                m_dictBtninteractable[btn.gameObject.GetInstanceID()] = btn.interactable;
                btn.interactable = false;
            }
        }
        public void RestoreAllButtonsInteractable()
        {
            foreach (var btn in GetComponentsInChildren<Button>(true))
            {
                if (m_dictBtninteractable.TryGetValue(btn.gameObject.GetInstanceID(), out var interactableBuff))
                {
                    btn.interactable = interactableBuff;
                }
            }
        }
        /// <summary>
        /// Rows beyond count are hidden but kept. Shown rows are reset to unused with no unit keys.
        /// </summary>
        public void SetCount(int count)
        {
            SetCapacity(count);
            for (int i = 0; i < m_items.Count; i++)
            {
                var active = i < count;
                m_items[i].gameObject.SetActive(active);
                if (active)
                {
                    m_items[i].ResetToInitialStatus();
                }
            }
        }

        public void OnBtnFinishClicked()
        {
            var shared = Singleton<RobotPlayerConfigMgr>.shared;
            shared.DictUnits.Clear();
            // Copies the keys into new lists, so later edits to a row do not change the stored
            // result. Every created row is written, hidden ones included.
            for (int i = 0; i < m_items.Count; i++)
            {
                List<string> listBuff = new();
                listBuff.AddRange(m_items[i].UnitKeys);
                shared.DictUnits[i] = listBuff;
            }
        }

        protected void Awake()
        {
            base.Awake();
            MapName.text = Singleton<RobotPlayerConfigMgr>.shared.MapNameLocalized;
            SetCount(Singleton<RobotPlayerConfigMgr>.shared.RobotPlayerMaxCount);
        }

        Dictionary<int, bool> m_dictBtninteractable = new();
        List<RobotPlayerTroopConfigItem> m_items = new();
    }
}
