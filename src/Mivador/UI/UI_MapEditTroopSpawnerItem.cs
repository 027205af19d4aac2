/*
 * Shows one spawner row in the group list and turns its toggle into selection callbacks. Init
 * stores the row's index and fills name, timer and type icon from the save data. Toggle changes
 * call ActionOnSpawnerSelected with that index when on or -1 when off, and OnDeleteItem calls
 * ActionOnSpawnerDelete with it. A re-entry flag lets SetItemIsOn change the toggle with or
 * without firing the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditTroopSpawnerItem : MonoBehaviour
    {
        /// <summary>
        /// Position in the group's spawner list; both callbacks report this value.
        /// </summary>
        public int SpawnerIndex;
        public Text TxtSpawnerItemName;
        public Text TxtSpawnerItemNameInverse;
        public Text TxtSpawnerItemTimer;
        public Text TxtSpawnerItemTimerInverse;

        public Toggle TogItem;
        /// <summary>
        /// While true, toggle changes are not forwarded to ActionOnSpawnerSelected.
        /// </summary>
        private bool _isSpawnerSelect = false;

        [Serializable]
        public class ItemSpawnerItemTypeIcon
        {
            public MapEditTroopSpawnerSaveData.EnumSpawnerType SpawnerType;
            public GameObject Icon;
        }

        public List<ItemSpawnerItemTypeIcon> ListTriggerIcon;

        public Action<int> ActionOnSpawnerSelected;

        public Action<int> ActionOnSpawnerDelete;

        void Awake()
        {
            if (TogItem == null)
            {
                TogItem = GetComponentInChildren<Toggle>();
            }

            if (TogItem != null)
            {
                TogItem.onValueChanged.AddListener(OnSelect);
            }
        }


        public void Init(MapEditTroopSpawnerSaveData data,int idx)
        {
            SpawnerIndex = idx;

            // The index is stored even for null data, so callbacks still report it while the texts
            // keep their old values.
            if (data == null) return;

            if (TxtSpawnerItemName != null)
            {
                TxtSpawnerItemName.text = data.SpawnerName;
            }
            if (TxtSpawnerItemNameInverse != null)
            {
                TxtSpawnerItemNameInverse.text = data.SpawnerName;
            }
            if (TxtSpawnerItemTimer != null)
            {
                TxtSpawnerItemTimer.text = data.Timer.ToString() + "秒";
            }
            if (TxtSpawnerItemTimerInverse != null)
            {
                TxtSpawnerItemTimerInverse.text = data.Timer.ToString() + "秒";
            }

            // Only the icon whose type matches the spawner stays active; with no match all are
            // hidden.
            foreach (var typeIcon in ListTriggerIcon)
            {
                if (typeIcon.Icon != null)
                {
                    typeIcon.Icon.SetActive(data.SpawnerType == typeIcon.SpawnerType);
                }
            }
        }

        public void OnSelect(bool isOn)
        {
            if (_isSpawnerSelect) return;
            _isSpawnerSelect = true;
            OnSelectItem(isOn);
            _isSpawnerSelect = false;
        }

        /// <summary>
        /// notify false sets the flag so OnSelect drops the change. Restoring the previous value,
        /// not false, keeps an outer OnSelect's guard in place after this call returns.
        /// </summary>
        public void SetItemIsOn(bool isOn, bool notify)
        {
            var previousSpawnerSelect = _isSpawnerSelect;
            _isSpawnerSelect = !notify;
            if (TogItem != null)
            {
                TogItem.isOn = isOn;
            }
            _isSpawnerSelect = previousSpawnerSelect;
        }

        public void OnSelectItem(bool isOn)
        {
            if(ActionOnSpawnerSelected != null)
            {
                // With SpawnerIndex 2, turning on sends 2 and turning off sends -1.
                ActionOnSpawnerSelected(isOn?SpawnerIndex:-1);
            }
        }

        public void OnDeleteItem()
        {
            if(ActionOnSpawnerDelete != null)
            {
                ActionOnSpawnerDelete(SpawnerIndex);
            }
        }
    }
}
