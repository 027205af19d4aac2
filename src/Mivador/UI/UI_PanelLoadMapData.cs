/*
 * Shows saved maps in a paged list and lets the user pick one to load into the editor, rename it
 * or delete it. Init gathers the editor's default data, when LoadTempData is set, plus every map
 * the save manager can read. It grows a pool of item views, lays them out across pages supplied by
 * UI_PageScroll, attaches callbacks and clears the selection. OnLoadData hands the selected map to
 * the editor and closes the panel once the editor reports that loading has finished. OpenPanel and
 * ClosePanel show and hide the root and register or remove the escape action under
 * "LOAD_PANEL_OPEN".
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Mivador.UI
{
    public class UI_PanelLoadMapData : UI_PageScroll
    {

        public Transform SaveDataContainer;


        /// <summary>
        /// Pooled item views that only grow; views past the current data count are kept but set
        /// inactive.
        /// </summary>
        public List<UI_MapEditSaveDataItem> ListSaveData;
        public Button BtnLoadData;

        public ToggleGroup TogGroup;
        public UI_Panel_ConfirmCancel PanelConfirmCancel;
        WFCTiledMapData _selectedMapData;

        public bool LoadTempData = true;

        public UnityEvent OnPanelClose;
        public UnityEvent OnLoadComplete;

        public override void Init()
        {
            var files = Singleton<MapEditSaveDataMgr>.shared.GetAllMapData();
            List<WFCTiledMapData> datas = new System.Collections.Generic.List<WFCTiledMapData>();
            // The editor's default data is put at index 0 with a fixed display name, so it always
            // comes before the saved files.
            if (LoadTempData)
            {
                var tempData = TestTiledMapEdit.current.GetDefaultData();
                if(tempData != null)
                {
                    tempData.MapDataName = "临时存档";
                    datas.Insert(0, tempData);
                }
                
            }

            foreach (var item in files)
            {
                var data = Singleton<MapEditSaveDataMgr>.shared.GetMapData(item);
                if (data != null)
                {
                    datas.Add(data);
                }
            }
            // Only missing views are created. The select callback set here is replaced for every
            // visible view in the layout loop below.
            while (ListSaveData.Count < datas.Count)
            {
                GameObject go = GameObject.Instantiate(PrefabBtn, SaveDataContainer);
                UI_MapEditSaveDataItem item = go.GetComponent<UI_MapEditSaveDataItem>();
                item.ActionOnDataSelected = OnSelectMapData;
                ListSaveData.Add(item);
            }

            // _page counts pages in use, and a new one opens whenever _countInPage is 0. For
            // example, with countPerPage 6 and eight views, views 0 to 5 fill page 1, the counter
            // resets after the sixth, and view 6 opens page 2, which CreatePage adds if pageCount
            // was 1.
            int _page = 0;
            {
                int _countInPage = 0;
                for (int i = 0; i < ListSaveData.Count; ++i)
                {
                    if (_countInPage == 0)
                    {
                        _page++;
                        if (_page > pageCount)
                        {

                            CreatePage(pageCount);
                            pageCount++;
                        }
                    }

                    var item = ListSaveData[i];
                    bool dataStatus = i < datas.Count;
                    item.gameObject.SetActive(dataStatus);
                    // Pages are children of the base class's container; _page starts at 1, so it
                    // is offset to a zero-based child index.
                    item.transform.SetParent(container.GetChild(_page - 1));
                    item.transform.localScale = Vector3.one;
                    if (dataStatus)
                    {
                        
                        // Only visible views count toward filling a page.
                        if (++_countInPage == countPerPage)
                        {

                            _countInPage = 0;
                        }
                        item.Init(datas[i]);
                        // The index is copied per view so each callback selects its own row in
                        // selGroup before recording the data.
                        int dataIdx = i;
                        item.ActionOnDataSelected = (WFCTiledMapData data) =>
                        {
                            selGroup.Select(dataIdx);
                            OnSelectMapData(data);
                        };
                        item.ActionOnDataDeleted = OnDeleteMapData;
                        item.ActionOnDataNameChanged = OnChangeMapDataName;
                    }
                }

                // The selection is cleared on every rebuild, so the load button stays disabled
                // until the user picks again.
                _selectedMapData = null;
                InitPageIndicator(pageCount);


                UpdateLoadButton();
            }
        }
        public void OnSelectMapData(WFCTiledMapData mapData)
        {
            _selectedMapData = mapData;

            UpdateLoadButton();
        }


        /// <summary>
        /// This does not load anything itself. It sets the editor's WFCSaveData and LoadData flag,
        /// and the completion callback closes the panel and fires OnLoadComplete.
        /// </summary>
        public void OnLoadData()
        {
            if (_selectedMapData == null)
            {
                return;
            }
            TestTiledMapEdit editor = TestTiledMapEdit.current;
            if (editor != null)
            {

                
                editor.WFCSaveData = _selectedMapData;
                editor.LoadData = true;

                editor.AddActionLoadComplete(() =>
                {
                    ClosePanel();
                    if(OnLoadComplete != null)
                    {
                        OnLoadComplete.Invoke();
                    }
                   
                });
            }

        }

        public void UpdateLoadButton()
        {
            if (BtnLoadData != null)
            {
                BtnLoadData.interactable = _selectedMapData != null;
            }
        }

        public void OnChangeMapDataName(WFCTiledMapData mapData, UI_MapEditSaveDataItem item)
        {
            // A rename is saved through the manager with no file argument, then the row is
            // refreshed and its selector toggle turned back on.
            Singleton<MapEditSaveDataMgr>.shared.SaveMapData(mapData, null);
            if (item != null)
            {

                item.Init(mapData);
                if (item.TogSelector != null)
                {
                    item.TogSelector.isOn = true;
                }
            }

        }

        public void OnDeleteMapData(WFCTiledMapData mapData)
        {
            if (mapData == null)
            {
                return;
            }

            // The localized confirm text is formatted with the map name. Without a confirm panel,
            // the map is deleted straight away.
            if (PanelConfirmCancel != null)
            {
                string text = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Editor_Msg_MapData_Confirm_Delete");
        
                PanelConfirmCancel.OnOpenPanel(() => { OnConfirmDeleteMapData(mapData); }, null,
                    string.Format( text,  mapData.MapDataName));
            }
            else
            {
                OnConfirmDeleteMapData(mapData);
            }
        }
        public void OnConfirmDeleteMapData(WFCTiledMapData mapData)
        {


            // The list is rebuilt only when the manager reports that the delete succeeded.
            if (Singleton<MapEditSaveDataMgr>.shared.DeleteMapData(mapData))
            {

                Init();
            }
        }

        public void OpenPanel()
        {
            if (GORoot != null)
            {
                GORoot.gameObject.SetActive(true);
            }
            Init();

            // Pressing escape while the panel is open calls ClosePanel, which removes this same
            // key.
            MapEditEscapeController.current.RegisterAction(ClosePanel, "LOAD_PANEL_OPEN");
        }

        public void ClosePanel()
        {
            if (GORoot != null)
            {
                GORoot.gameObject.SetActive(false);
            }
            if(OnPanelClose != null)
            {
                OnPanelClose.Invoke();
            }
            MapEditEscapeController.current.UnregisterAction("LOAD_PANEL_OPEN");

        }
    }
}
