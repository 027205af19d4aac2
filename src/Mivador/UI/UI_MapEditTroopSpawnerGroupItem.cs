/*
 * One row of the troop spawner group list. Init fills the name, spawner count and trigger
 * description, mirroring each into an Inverse text, and shows the icon matching the trigger type.
 * The row reports selection and deletion to its owner by GroupIndex through two callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections.Generic;
using System;

namespace Mivador.UI
{
public class UI_MapEditTroopSpawnerGroupItem : MonoBehaviour
{
    /// <summary>
    /// The position passed to both callbacks; Init updates it.
    /// </summary>
    public int GroupIndex = 0;

    public Toggle TogItem;
    public Button BtnDeleteItem;

    public Text SpawnerGroupName;
    public Text SpawnerGroupNameInverse;

    public Text SpawnerCount;
    public Text SpawnerCountInverse;

    public Text SpawnerGroupTriggerDescrip;
    public Text SpawnerGroupTriggerDescripInverse;

    private bool _isSetSelect = false;

    /// <summary>
    /// Pairs a trigger type with the icon shown for it.
    /// </summary>
    [System.Serializable]
    public class ItemSpawnerGroupTriggerTypeIcon
    {
        public MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType TriggerType;
        public GameObject Icon;

    }


    public List<ItemSpawnerGroupTriggerTypeIcon> ListTriggerIcon;

    public System.Action<int> ActionOnGroupSelected;
    public System.Action<int> ActionOnGroupDelete;

    private void Awake()
    {
        if(TogItem == null)
        {
            TogItem = GetComponentInChildren<Toggle>();
        }

        if(TogItem != null)
        {
            TogItem.onValueChanged.AddListener(OnSelect);
        }


        if(BtnDeleteItem != null)
        {
            BtnDeleteItem.onClick.AddListener(OnDeleteItem);
        }
    }

    public void Init(MapEditTroopSpawnerGroupSaveData data, int idx)
    {
        // The index is stored before the null check, so a null group still updates the index but
        // leaves all texts unchanged.
        GroupIndex = idx;

        if(data == null)
            return;

        int spawnerCount = data.ListSpawners.Count;

        if(SpawnerCount != null)
        {
            // The count gets an x prefix: 3 spawners gives x3.
            SpawnerCount.text = "x" + spawnerCount.ToString();
        }

        if(SpawnerCountInverse != null)
        {
            SpawnerCountInverse.text = "x" + spawnerCount.ToString();
        }

        if(SpawnerGroupName != null)
        {
            SpawnerGroupName.text = data.SpawnerGroupName;
        }
        if(SpawnerGroupNameInverse != null)
        {
            SpawnerGroupNameInverse.text = data.SpawnerGroupName;
        }


        if(SpawnerGroupTriggerDescrip != null)
        {
            // TIMER shows the timer value with a suffix (5 gives "5 秒"), and AREA shows the area
            // key. Any other type leaves the text as it was.
            switch (data.TriggerType)
            {
                case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.TIMER:
                    SpawnerGroupTriggerDescrip.text = data.Timer.ToString() + " 秒";
                    break;
                case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.AREA:
                    SpawnerGroupTriggerDescrip.text = data.TriggerAreaKey;
                    break;
            }
                
        }

        if(SpawnerGroupTriggerDescripInverse != null)
        {
            switch (data.TriggerType)
            {
                case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.TIMER:
                    SpawnerGroupTriggerDescripInverse.text = data.Timer.ToString() + " 秒";
                    break;
                case MapEditTroopSpawnerGroupSaveData.EnumSpawnerGtoupTriggerType.AREA:
                    SpawnerGroupTriggerDescripInverse.text = data.TriggerAreaKey;
                    break;
            }
        }

        foreach (var icon in ListTriggerIcon)
        {
            // Only the icon whose type equals the group's trigger type stays active; entries with
            // a null icon are skipped.
            if (icon.Icon != null)
            {
                icon.Icon.SetActive(data.TriggerType == icon.TriggerType);
            }
        }
    }

    /// <summary>
    /// Setting isOn raises the toggle's change event when the value differs, so this also reaches
    /// OnSelect and the selection callback.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if(TogItem != null)
        {
            TogItem.isOn = selected;
        }
    }

    public void OnSelect(bool isOn)
    {
        // If a callback changes this toggle again during the call, the nested call returns here
        // instead of recursing.
        if(_isSetSelect)
            return;

        _isSetSelect = true;

        OnSelectItem(isOn);

        _isSetSelect = false;


    }

    public void OnSelectItem(bool isOn)
    {
        if (isOn)
        {
            ActionOnGroupSelected?.Invoke(GroupIndex);
        }
        else
        {
            // Deselecting reports -1 rather than the index.
            ActionOnGroupSelected?.Invoke(-1);
        }
    }

    public void OnDeleteItem()
    {
        ActionOnGroupDelete?.Invoke(GroupIndex);
    }
}
}
