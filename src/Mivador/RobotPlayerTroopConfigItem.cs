/*
 * Represents one CPU row and its ordered list of up to MaxCount unit keys. Slot objects are
 * created once in Awake and reused; UpdateData rebuilds their order under RootTroopUnitItem from
 * m_listUnitKeys. Clicking the add button or a filled slot records the index being edited in
 * CurrentOperationItemIndex, points the shared RobotPlayerTroopUnitSelector at this row, opens it
 * and moves focus. The selector later calls AddUnitKey with that index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class RobotPlayerTroopConfigItem : MonoBehaviour
    {
        public int CurrentOperationItemIndex { get; set; }
        public IReadOnlyList<string> UnitKeys => m_listUnitKeys;

        public GameObject Inuse;
        public GameObject Unuse;
        public GameObject GoBtnAdd;
        public Image Background;
        public Image Flag;
        public Text TxtRobotPlayerName;
        public Transform RootTroopUnitItem;
        public GameObject PrefabTroopUnitItem;

        public const int MaxCount = 6;

        public void OnBtnAddClicked()
        {
            // Pointing one past the last key makes the selector's Apply append a key rather than
            // replace one.
            CurrentOperationItemIndex = this.m_listUnitKeys.Count;
            CurrentBaseT<RobotPlayerTroopUnitSelector>.current.CurrentTroopConfigItem = this;
            CurrentBaseT<RobotPlayerTroopUnitSelector>.current
                .Show(RobotPlayerTroopUnitSelector.RobotPlayerTroopUnitSelectorShowModeEnum.AllUnits, string.Empty);
            CurrentBaseT<RobotPlayerTroopConfig>.current.GoFocus = GoBtnAdd;
        }

        public void OnBtnTrashCanClicked()
        {
            CurrentBaseT<RobotPlayerTroopConfig>.current.ClearFocus();
            SetUseStatus(false);
        }
        public void OnBtnSwapClicked()
        {
            CurrentBaseT<RobotPlayerTroopConfig>.current.ClearFocus();
        }
        public void OnBtnUseThis()
        {
            SetUseStatus(true);
            CurrentBaseT<RobotPlayerTroopConfig>.current.ClearFocus();
        }

        public void SetColor(Color c)
        {
            // Keeps each image's own alpha and takes only the RGB of the given color.
            this.Background.color = new Color(c.r, c.g, c.b, this.Background.color.a);
            this.Flag.color = new Color(c.r, c.g, c.b, this.Flag.color.a);
        }
        public void SetDisplayName(string name)
        {
            TxtRobotPlayerName.text = name;
        }

        /// <summary>
        /// A null or empty key, which the selector sends when its clear option is applied, removes
        /// the key at index instead. An index at or past the end appends, so index 2 on a list of 2
        /// adds a third key.
        /// </summary>
        public void AddUnitKey(int index, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                RemoveUnitKey(index);
                return;
            }
            if (index >= m_listUnitKeys.Count)
            {
                m_listUnitKeys.Add(key);
            }
            else
            {
                m_listUnitKeys[index] = key;
            }

            UpdateData();
        }
        public void RemoveUnitKey(int index)
        {
            // Out-of-range indices change nothing, but the view is still rebuilt.
            if (index >= 0 && index < m_listUnitKeys.Count)
                m_listUnitKeys.RemoveAt(index);

            UpdateData();
        }

        List<RobotPlayerTroopUnitSelectorItem> m_items = new();
        List<string> m_listUnitKeys = new();
        public void SetCapacity(int capacity)
        {
            while (m_items.Count < capacity)
            {
                var go = Instantiate(PrefabTroopUnitItem, RootTroopUnitItem);
                var item = go.GetComponent<RobotPlayerTroopUnitSelectorItem>();
                // The index is copied per slot, so each click handler edits its own position and
                // preselects that slot's current key in the selector.
                item.Index4UI = m_items.Count;
                int index = m_items.Count;
                go.SetActive(false);
                go.GetComponentInChildren<Button>(true)
                    .onClick.AddListener(() =>
                    {
                        this.CurrentOperationItemIndex = index;
                        CurrentBaseT<RobotPlayerTroopUnitSelector>.current.CurrentTroopConfigItem = this;
                        CurrentBaseT<RobotPlayerTroopUnitSelector>.current
                            .Show(RobotPlayerTroopUnitSelector.RobotPlayerTroopUnitSelectorShowModeEnum.AllUnits, item.Key);
                        CurrentBaseT<RobotPlayerTroopConfig>.current.GoFocus = go;
                    });
                m_items.Add(item);
            }
        }
        public void SetCount(int count)
        {
            SetCapacity(count);
            for (int i = 0; i < m_items.Count; i++)
            {
                var status = i < count;
                m_items[i].gameObject.SetActive(status);
            }
        }

        public void ResetToInitialStatus()
        {
            SetUseStatus(false);
            m_listUnitKeys.Clear();
            UpdateData();
        }

        /// <summary>
        /// Switching into use starts from an empty key list. Switching out keeps the keys.
        /// </summary>
        public void SetUseStatus(bool inuse)
        {
            Inuse.SetActive(inuse);
            Unuse.SetActive(!inuse);
            if (inuse)
            {
                m_listUnitKeys.Clear();
                UpdateData();
            }
        }

        /// <summary>
        /// Detaching every child first lets the loops below re-add them in display order: filled
        /// slots, then the add button while there are fewer than MaxCount keys, then empty
        /// placeholders up to index 4. With 2 keys this gives filled slots 0-1, the add button and
        /// empty slots 2-4, six entries in all.
        /// </summary>
        public void UpdateData()
        {
            while (RootTroopUnitItem.childCount > 0)
            {
                var childBuff = RootTroopUnitItem.GetChild(0);
                childBuff.gameObject.SetActive(false);
                childBuff.SetParent(null);
            }

            for (int i = 0; i < m_listUnitKeys.Count; i++)
            {
                m_items[i].transform.SetParent(RootTroopUnitItem);
                m_items[i].UpdateData(m_listUnitKeys[i]);
                m_items[i].ShowBtn(true);
                m_items[i].gameObject.SetActive(true);
            }
            if (m_listUnitKeys.Count < MaxCount)
            {
                GoBtnAdd.transform.SetParent(RootTroopUnitItem);
                GoBtnAdd.SetActive(true);
            }

            for (int i = m_listUnitKeys.Count; i < 5; i++)
            {
                m_items[i].transform.SetParent(RootTroopUnitItem);
                m_items[i].ShowBtn(false);
                m_items[i].gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// Creates all slots before the first rebuild, because UpdateData indexes m_items directly.
        /// </summary>
        void Awake()
        {
            SetCapacity(MaxCount);
            UpdateData();
        }
    }
}
