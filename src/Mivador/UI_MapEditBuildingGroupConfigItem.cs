/*
 * Side panel for editing the building group name and troop group of the tile selected in the map
 * editor. Mode messages set _isActive, and only "Select" mode enables it. Info-panel messages show
 * it only when it is active and the selected tile, or the addition on it, is tagged "Building",
 * and they load the current group values from MapEditor. Edits in the input field and dropdown are
 * written back through MapEditor.UpdateBuildingGroup at SelectedPos. The _OnInit flag blocks those
 * writes while the panel fills its own controls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador
{
    public class UI_MapEditBuildingGroupConfigItem : MonoBehaviour
    {
        public TestTiledMapEdit MapEditor;

        public InputField InputFieldGroupName;

        public GameObject GOInputCheckWarning;

        public Dropdown DropdownTroopGroup;
        /// <summary>
        /// Maps each dropdown index to a troop group ID. Replaced by
        /// CrossSceneEnvironmentVariables' list whenever that is available.
        /// </summary>
        public List<int> ListTroopGroupID = new List<int>();

        public GameObject GOFilpButton;


        /// <summary>
        /// Tile position from the last shown update, used by every later edit and by the flip
        /// button.
        /// </summary>
        private Vector3Int SelectedPos;

        private bool _isActive = false;
        /// <summary>
        /// True only while OnPanelUpdate is writing into the controls.
        /// </summary>
        private bool _OnInit;

        private string _SelectedBuildingGroupName;
        private int _SelectedTroopGroup;

        public void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);
            gameObject.SetActive(false);
            if (InputFieldGroupName != null)
            {
                // onEndEdit fires once editing finishes, so group names are checked and saved per
                // edit, not per keystroke.
                InputFieldGroupName.onEndEdit.AddListener((s) => { this.OnGroupIDChange(s); });
            }
            if (DropdownTroopGroup != null)
            {
                DropdownTroopGroup.onValueChanged.AddListener((i) => { this.OnChangeGroupID(i); });
            }
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        /// <summary>
        /// w carries the WFCTile and l the TileSaveData. Both may be null, which hides the panel.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_UPDATE_INFO_PANEL")]
        public void OnPanelUpdate(object w, object l)
        {
            if (MapEditor == null)
            {
                return;
            }
            var _Tile = w as WFCTile;
            var _TileGroup = (w as WFCTile)?.TileGroup;
            var _Data = l as TileSaveData;

            bool _CanFlip = false;

            AdditionSaveData _AdditionData = null;
            if (_Data != null)
            {
                _AdditionData = MapEditor.GetAdditionByTile(_Data);
            }

            //INFO
            var _isBuilding = _Tile != null;
            var _isAdditionBuilding = _AdditionData != null;
            // _isBuilding first means "there is a tile" and is then narrowed to the "Building"
            // tag.
            if (_Tile != null)
            {
                _isBuilding = _Tile.Tags.Contains("Building");
                _CanFlip = _Tile.FlipInfo.CanFlip;
            }
            // When an addition is present, its tag and flip info decide, overriding the tile's
            // flip result.
            if (_isAdditionBuilding)
            {
                var _additionBasicData = MapEditor.AdditionSet[_AdditionData.AdditionID];
                _isAdditionBuilding = _additionBasicData.ListTags.Contains("Building");
                _CanFlip = _additionBasicData.FlipInfo.CanFlip;
            }

            if (this.GOInputCheckWarning != null)
            {
                this.GOInputCheckWarning.gameObject.SetActive(false);
            }

            if (_isActive && (_isBuilding || _isAdditionBuilding))
            {
                this.SelectedPos = (l as TileSaveData).Pos;
                this.gameObject.SetActive(true);

                // Only the first group entry at this position is used. A null entry gives an empty
                // name and troop group 1.
                var _data = this.MapEditor.GetItemBuildingGroup(this.SelectedPos, null)[0];
                // Setting Dropdown.value below raises onValueChanged, and this flag stops that
                // from being saved back as an edit.
                this._OnInit = true;
                this._SelectedBuildingGroupName = _data != null ? _data.BuildingGroupID : "";
                this._SelectedTroopGroup = _data != null ? _data.BuildingTroopGroup : 1;
                if (this.InputFieldGroupName != null)
                {
                    this.InputFieldGroupName.text = this._SelectedBuildingGroupName;
                }
                if (this.DropdownTroopGroup != null)
                {
                    if (CrossSceneEnvironmentVariables.Current != null)
                    {
                        this.ListTroopGroupID = new List<int>(CrossSceneEnvironmentVariables.Current.ListTroopGroup);
                    }
                    var _sList = new List<string>();
                    foreach (var gid in this.ListTroopGroupID)
                    {
                        _sList.Add(GameUtility.TroopGroupId2Name(gid, true));
                    }

                    this.DropdownTroopGroup.options.Clear();
                    this.DropdownTroopGroup.AddOptions(_sList);
                    // A group ID missing from the list gives IndexOf -1.
                    this.DropdownTroopGroup.value = ListTroopGroupID.IndexOf(this._SelectedTroopGroup);
                }
                if (this.GOFilpButton != null)
                {
                    this.GOFilpButton.SetActive(_CanFlip);
                }

                this._OnInit = false;

            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        [OnMessage("WM_MAP_EDITOR_MODE_CHANGE")]
        public void ToggleActivate(object w, object l)
        {
            var _mode = w as string;
            // Any mode other than "Select" deactivates the panel, though it stays visible until
            // the next panel update.
            this._isActive = _mode == "Select";
        }

        [OnMessage("WM_MAP_EDITOR_SELECT_OBJ")]
        private void OnMsgSelectObj(object w, object l)
        {
            // Selecting a tile enables the panel. Any other selection disables it and hides it at
            // once through a null update.
            bool _isTileCheck = w as string == "TILE";

            if (_isTileCheck)
            {
                ToggleActivate("Select", null);
            }
            else
            {
                ToggleActivate("", null);
                OnPanelUpdate(null, null);
            }
        }

        public void OnGroupIDChange(string s)
        {
            if (MapEditor == null)
            {
                return;
            }
            if (this._OnInit)
            {
                return;
            }

            // A true result rejects the name: the warning is shown and the previous name is put
            // back without re-raising onEndEdit.
            if (WordFilter.CheckStr(s, false))
            {
                if (this.GOInputCheckWarning != null)
                {
                    this.GOInputCheckWarning.gameObject.SetActive(true);
                }
                if (InputFieldGroupName != null)
                {
                    InputFieldGroupName.SetTextWithoutNotify(this._SelectedBuildingGroupName);
                    return;
                }
            }

            if (this.GOInputCheckWarning != null)
            {
                this.GOInputCheckWarning.gameObject.SetActive(false);
            }

            this._SelectedBuildingGroupName = s;
            // The new name is saved together with the currently selected troop group.
            this.MapEditor.UpdateBuildingGroup(this.SelectedPos, this._SelectedBuildingGroupName, this._SelectedTroopGroup, true);
        }

        public void OnClickFlipWall()
        {
            this.MapEditor.FlipSelectedWall(this.SelectedPos, true);
        }

        public void OnChangeGroupID(int i)
        {
            if (MapEditor == null)
            {
                return;
            }
            if (this._OnInit)
            {
                return;
            }
            // Converts the dropdown index to a group ID before saving it with the current name.
            this._SelectedTroopGroup = ListTroopGroupID[i];
            this.MapEditor.UpdateBuildingGroup(this.SelectedPos, this._SelectedBuildingGroupName, this._SelectedTroopGroup, true);
        }
    }
}
