/*
 * Closes its tutorial panel when the map editor's info panel shows a chosen tile group or
 * addition. It handles the WM_MAP_EDITOR_UPDATE_INFO_PANEL message, works out the name being shown
 * and, on a case-insensitive match with TargetTileGroup, invokes ActionOnClosePanel.
 */
using System;
using UnityEngine;

namespace Mivador.UI
{
    // 指定 地塬編輯面板 - 「區塊那行字」是指定的 AdditionID 或 TileGroup
    // 當事件觸發的時候讓 Panel 關閉。
    // ☆記得使用時要讓其他同時時間會發送 WM_MAP_EDITOR_UPDATE_INFO_PANEL vwMessage 的
    // ☆物件 IActiveWhenTutorial 換成 IIgnoreActiveWhenTutorial。
    public class UI_TutorialSelectTileGroup : MonoBehaviour, ITutorialPanel
    {
        public string TargetTileGroup;
        public Action ActionOnClosePanel { get; set; }

        private TestTiledMapEdit MapEditor;

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL")]
        private void OnPanelUpdate(object w, object l)
        {
            if (this.MapEditor == null)
            {
                // The editor is looked up lazily and cached once found.
                this.MapEditor = TestTiledMapEdit.current;
            }

            if (this.MapEditor == null)
            {
                return;
            }

            // Only an instance active in the hierarchy reacts, so hidden pages of the same
            // tutorial ignore the message.
            if (!this.gameObject.activeInHierarchy)
            {
                return;
            }

            // The tile's group is the default name, and an addition found for the tile data
            // overrides it. Example: TargetTileGroup "abc" matches a shown name "ABC".
            var defaultName = (w as WFCTile)?.TileGroup;
            TileSaveData tileSaveData = l as TileSaveData;
            AdditionSaveData additionSaveData = null;

            if (tileSaveData != null)
            {
                additionSaveData = MapEditor.GetAdditionByTile(tileSaveData);
            }

            if (additionSaveData != null)
            {
                defaultName = additionSaveData.AdditionID;
            }

            if (!string.IsNullOrEmpty(defaultName) &&
                defaultName.ToUpper() == this.TargetTileGroup.ToUpper())
            {
                this.ActionOnClosePanel?.Invoke();
            }
        }
    }
}
