/*
 * Builds the process list from the current map's ListProcessSaveData, creating one category per
 * trigger ID on first use and one row per process inside it. Editing a row records it as
 * _CurrentItem so UpdateCurrentItem can refresh it later. Removing a row deletes its data from the
 * map as well as the row itself.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;

namespace Mivador.UI
{
public class UI_MapEditProcessList : MonoBehaviour
{
    public GameObject PrefabCategoryItem;
    public GameObject PrefabProcessItem;

    public GameObject GOProcessContainer;

    public UI_MapEditLogicBuilderController _Controller;

    public LogicTriggerSet TriggerSet { get { return _Controller.TriggerSet; } }
    public TestTiledMapEdit MapEditor { get { return _Controller.MapEditor; } }

    public UI_MapEditProcessItem _CurrentItem;

    public Dictionary<string, UI_MapEditProcessCategoryItem> ListCategories;

    public void Init()
    {
        // Existing categories and their rows are destroyed before reloading so that rows are not
        // duplicated.
        Clear();
        LoadProcessList();
    }

    public void Clear()
    {
        if(ListCategories != null)
        {
            foreach (var categ in ListCategories.Values)
            {
                categ.RemoveCategory();
            }
        }

        ListCategories = new Dictionary<string, UI_MapEditProcessCategoryItem>();
    }

    public void LoadProcessList()
    {
        if (MapEditor == null)
        {
            return;
        }

        foreach (var unit in MapEditor.CurrentMapData.ListProcessSaveData)
        {
            AddItem(unit);
        }

        // Loading drops any selection, so UpdateCurrentItem needs an OnEditProcess call first.
        ResetSelection();

    }

    public void AddItem(LogicUnitProcessSaveData data)
    {
        if (!ListCategories.ContainsKey(data.ProcessTrigger.TriggerID))
        {
            ListCategories.Add(data.ProcessTrigger.TriggerID, AddCategory(data.ProcessTrigger.TriggerID));
        }

        // The row is created under the container and then moved before its category's tail. _List
        // is set before Init so that the row's clicks reach this list.
        var item = Instantiate(PrefabProcessItem, GOProcessContainer.transform).GetComponent<UI_MapEditProcessItem>();

        ListCategories[data.ProcessTrigger.TriggerID].AddItem(item);

        item._List = this;

        item.Init(data);

    }

    public void UpdateCurrentItem(LogicUnitProcessSaveData data)
    {
        _CurrentItem.Init(data);
    }

    public void ResetSelection()
    {
        _CurrentItem = null;
    }

    public UI_MapEditProcessCategoryItem AddCategory(string triggerID)
    {
        var go = Instantiate(PrefabCategoryItem, GOProcessContainer.transform);

        // The tail is created after the header, so it starts as the last child, and rows inserted
        // before it stay grouped under this header.
        var tail = new GameObject("tail");
        tail.transform.SetParent(GOProcessContainer.transform);

        var item = go.GetComponent<UI_MapEditProcessCategoryItem>();
        item.GOCategoryTail = tail;

        item.Init(TriggerSet[triggerID]);

        return item;
    }

    public void OnEditProcess(UI_MapEditProcessItem item)
    {
        _CurrentItem = item;

        _Controller.LoadProcess(item.Data);
    }

    public void OnRemoveProcess(UI_MapEditProcessItem item)
    {
        var data = item.Data;
        ListCategories[data.ProcessTrigger.TriggerID].RemoveItem(item);
        MapEditor.CurrentMapData.ListProcessSaveData.Remove(item.Data);
        Destroy(item.gameObject);
    }
}
}
