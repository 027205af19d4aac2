/*
 * Shows a tile's position and group in a text label. The label refreshes whenever the message
 * center delivers the info-panel message, and the component is registered from Awake until
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_MapEditTileInfoVisualizer : MonoBehaviour
    {
        public Text TextInfo;

        public string TileInfoToStr(WFCTile tileInfo, TileSaveData tileData)
        {
            // When either argument is null, its part of the text is left empty after the label,
            // because concatenating null adds nothing.
            return "Position:" + (tileData != null ? tileData.Pos.ToString() : null) +
                "\nGroup:" + (tileInfo != null ? tileInfo.TileGroup: null) + "\n";
        }

        [OnMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL")]
        public void UpdateTileInfo(object w, object l)
        {
            // The `as` casts turn arguments of the wrong type into null instead of throwing.
            TextInfo.text = TileInfoToStr((w as WFCTile), (l as TileSaveData));
        }

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

    }
}
