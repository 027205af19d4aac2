using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    /// <summary>
    /// One saved map in a list: its name and thumbnail, a toggle to select it, a field to rename it
    /// and a button to delete it. The owner decides what each action does.
    /// </summary>
    public class UI_MapEditSaveDataItem : MonoBehaviour
    {
        public WFCTiledMapData MapData { get; private set; }

        public Text TxtMapName;
        public Image ImgThumbnail;
        public Toggle TogSelector;
        public InputField InputMapName;
        public Button BtnDelete;

        public Action<WFCTiledMapData> ActionOnDataSelected;
        public Action<WFCTiledMapData> ActionOnDataDeleted;
        public Action<WFCTiledMapData, UI_MapEditSaveDataItem> ActionOnDataNameChanged;

        private void Awake()
        {
            if (TogSelector == null)
            {
                TogSelector = GetComponentInChildren<Toggle>();
            }
            if (TogSelector != null)
            {
                TogSelector.onValueChanged.AddListener(OnToggleSelect);
            }
            if (InputMapName != null)
            {
                InputMapName.onEndEdit.AddListener(OnEndEditName);
            }
            if (BtnDelete != null)
            {
                BtnDelete.onClick.AddListener(OnClickDelete);
            }
        }

        /// <summary>
        /// Null data leaves the item empty; its owner hides it.
        /// </summary>
        public void Init(WFCTiledMapData data)
        {
            MapData = data;
            string mapName = data != null ? data.MapDataName : "";
            if (TxtMapName != null)
            {
                TxtMapName.text = mapName;
            }
            if (InputMapName != null)
            {
                InputMapName.SetTextWithoutNotify(mapName);
            }
            if (ImgThumbnail != null)
            {
                ImgThumbnail.sprite = data != null && data.TexThumbnail != null ? data.TexThumbnail.Spr : null;
            }
        }

        /// <summary>
        /// Reacts only to switching on, so a toggle group turning off the previous item does not
        /// report it.
        /// </summary>
        private void OnToggleSelect(bool isOn)
        {
            if (isOn)
            {
                ActionOnDataSelected?.Invoke(MapData);
            }
        }

        private void OnClickDelete()
        {
            ActionOnDataDeleted?.Invoke(MapData);
        }

        /// <summary>
        /// An empty or unchanged name is put back rather than reported.
        /// </summary>
        private void OnEndEditName(string newName)
        {
            if (MapData == null || string.IsNullOrWhiteSpace(newName) || newName == MapData.MapDataName)
            {
                Init(MapData);
                return;
            }
            MapData.MapDataName = newName;
            ActionOnDataNameChanged?.Invoke(MapData, this);
        }
    }
}
