/*
 * Shows and edits the troop parameters of the barrack tile selected in the map editor. A
 * mode-change message sets _isActive only for the "Select" mode. An info-panel message for a tile
 * in the "barrack" group then loads that barrack's settings by grid position. Edits go to a
 * duplicate of the stored barrack info, and ApplyBarrackChanges hands the stored info and the
 * duplicate to the map editor. It then reloads from the duplicate's grid position, which rebuilds
 * every parameter row. OnMVCReady must run before anything else, because it creates ListParamItem
 * and wires the buttons.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditBarrackConfigController : MonoBehaviour, IMVCCallback
    {
        [MVCMember] private UI_MapEditBarrackConfigView _view;
        public TestTiledMapEdit MapEditor;
        public List<WFCBuildingTroopParam> ListParam;
        /// <summary>
        /// Row GameObjects made by AddInfoParams, kept so ClearParams can destroy them before the
        /// next rebuild.
        /// </summary>
        private List<GameObject> ListParamItem;
        /// <summary>
        /// Barrack info as the map editor returned it; RotateBarrack takes its base rotation from
        /// here.
        /// </summary>
        private ItemBarrackInfo BarrackInfo;
        /// <summary>
        /// Editable copy of BarrackInfo; ListParam points at its troop list, so row edits change
        /// the copy until applied.
        /// </summary>
        private ItemBarrackInfo TempBarrackInfo;
        /// <summary>
        /// True only while the editor mode is "Select"; outside that mode, barrack selections hide
        /// the panel.
        /// </summary>
        private bool _isActive;

        // initialization when mvc objects become available
        public void OnMVCReady()
        {
            MapEditor = this._view.MapEditor;

            this._view.ButtonNewParam.onClick.AddListener(delegate { AddNewParam(); });
            this._view.ButtonRotateBarrackClockwise.onClick.AddListener(delegate { RotateBarrack(true); });
            this._view.ButtonRotateBarrackCounterClockwise.onClick.AddListener(delegate { RotateBarrack(false); });
            ListParamItem = new List<GameObject>();
            this._view.ButtonNewParam.gameObject.SetActive(false);
            this._view.GOButtonRotateContainer.gameObject.SetActive(false);
            // The panel starts hidden with both buttons off and appears only once a barrack is
            // loaded.
            gameObject.SetActive(false);
        }

        [OnMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL")]
        public void OnPanelUpdate(object w, object l)
        {
            // The ?. yields null when w is not a WFCTile, so any other tile, or a barrack outside
            // select mode, takes the hide branch.
            if ((w as WFCTile)?.TileGroup == "barrack" && _isActive)
            {
                TryGetBarrackConfig((l as TileSaveData).Pos);
            }
            else
            {
                this._view.ButtonNewParam.gameObject.SetActive(false);
                this._view.GOButtonRotateContainer.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void ToggleActivate(object w, object l)
        {
            string str = w as string;
            _isActive = str == "Select";
        }

        public void TryGetBarrackConfig(Vector3Int pos)
        {
            // Both fields are cleared first, so a failed lookup leaves no stale barrack. The early
            // return then leaves the panel's visibility as it was.
            BarrackInfo = null;
            TempBarrackInfo = null;
            if (!MapEditor.TryGetBarrackInfo(ref BarrackInfo, pos))
                return;

            TempBarrackInfo = BarrackInfo.Duplicate();
            ListParam = TempBarrackInfo.ListTroopParam;
            // Old rows are destroyed before new ones are built; without this each reload would
            // stack another full set of rows.
            ClearParams();
            AddInfoParams(TempBarrackInfo);

            gameObject.SetActive(true);
            this._view.ButtonNewParam.gameObject.SetActive(true);
            this._view.GOButtonRotateContainer.gameObject.SetActive(true);
        }

        public void AddNewParam()
        {
            if (ListParam == null)
                return;

            var param = new WFCBuildingTroopParam();
            ListParam.Add(param);
            ApplyBarrackChanges();
        }

        public void AddInfoParams(ItemBarrackInfo bc)
        {
            foreach (var item in ListParam)
            {
                var instance = GameObject.Instantiate(_view.PrefabConfigItem);
                var contrl = instance.GetComponent<UI_MapEditBarrackConfigItem>();
                if (contrl == null)
                    return;

                contrl.Controller = this;
                contrl.MapEditor = MapEditor;
                // Param is assigned last because its setter runs Init, which returns early unless
                // MapEditor is already set.
                contrl.Param = item;
                instance.transform.SetParent(_view.transform);
                instance.SetActive(true);
                ListParamItem.Add(instance);
            }
        }

        public void ClearParams()
        {
            foreach (var item in ListParamItem)
            {
                Destroy(item);
            }

            ListParamItem.Clear();
        }

        public void RotateBarrack(bool clockwise)
        {
            var rot = BarrackInfo.Rotation;
            // Worked example: stored rotation 3 turned clockwise gives 4, and (4 + 4) % 4 = 0.
            // Stored rotation 0 turned counter-clockwise gives -1, and (-1 + 4) % 4 = 3. This
            // keeps rotation in 0..3.
            rot += clockwise ? 1 : -1;
            rot = (rot + 4) % 4;
            TempBarrackInfo.Rotation = rot;

            ApplyBarrackChanges();
        }

        public void ApplyBarrackChanges()
        {
            MapEditor.UpdateBarrackInfo(BarrackInfo, TempBarrackInfo, true);
            // Reloading from the copy's grid position builds fresh BarrackInfo, TempBarrackInfo
            // and rows, so the next edit starts from the applied state.
            TryGetBarrackConfig(TempBarrackInfo.GridPos);
        }
    }
}
