/*
 * One selectable entry in the list of predefined troops that can be placed on the map. Init builds
 * its label, portrait and unit-type icon from the troop config and enables unit counting for group
 * 0. A click hands the config to the parent UI_PreDefinedTroopPlacement; when unit counting
 * applies, a duplicate with a capped TroopCount is sent instead. WM_TROOP_ADD_REMOVE messages
 * whose "TroopID" property matches this config adjust RemainingCount, the controller's shared unit
 * pool and the static placed-troop total, then refresh the avatar color, button and count text.
 * While selected, Update pulses the twinkle image between two colors.
 */
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {

    public class UI_PreDefinedTroopItem : MonoBehaviour, IUITroopDefItem {
        /// <summary>
        /// Shared by all items. Each matching placement adds one and each matching removal takes
        /// one away, and OnDestroy subtracts this item's net placements.
        /// </summary>
        public static int GlobalTotalPlacedTroopCount = 0;

        public Button ButtonSelectItem;
        public GameObject ArmIcon;

        [Space(10)]
        public Image ImgTroopAvatar;

        public Image ImgTroopTwinkle;
        [Space(10)]
        public Text TextTroopInfo;
        public Color ColorAvatarNormal = Color.white;
        public Color ColorAvatarDisabled = new Color(1, 1, 1, 0.5f);


        public Color ColorSelected = Color.white;
        public Color ColorSelected2 = Color.white;
        public float Twinklespeed = 1f;


        public WFCTroopSpawnConfig _Config;
        public UI_PreDefinedTroopPlacement _Controller;
        /// <summary>
        /// Placements left for this troop. At zero or below, the avatar turns grey and the button
        /// is disabled.
        /// </summary>
        public int RemainingCount; 
        /// <summary>
        /// Baseline for OnDestroy's correction of the global count.
        /// </summary>
        private int _OriginalCount;
        [SerializeField]
        private Toggle toggleItem;
        public bool _UseUnitCount;
        public Text TxtRemainingCount;

        WFCTroopSpawnConfig IUITroopDefItem.TroopConfig {
            get => _Config;
        }

        /// <summary>
        /// The unit pool is held by the controller and shared. It reads as int.MaxValue when there
        /// is no controller or the controller does not count units, and writes are then dropped.
        /// </summary>
        public int RemainingUnitCount {
            get {
                if(_Controller == null) {
                    return int.MaxValue;
                }
                if(!_Controller.UseUnitCount) {
                    return int.MaxValue;
                }
                return _Controller.TotalUnitCount;
            }
            set {
                if(_Controller == null) {
                    return;
                }
                if(!_Controller.UseUnitCount) {
                    return;
                }
                _Controller.TotalUnitCount = value;
            }

        }
        /// <summary>
        /// With a controller present, both its flag and this item's flag must be true.
        /// </summary>
        public bool UseUnitCount {
            get {
                if(_Controller != null) {
                    return _Controller.UseUnitCount && _UseUnitCount;
                }
                return _UseUnitCount;
            }
            set {
                _UseUnitCount = value;
            }
        }
        bool _Selected = false;
        float _Offset;

        bool Selected {
            // Deselecting restores the avatar color from RemainingCount. The twinkle image is
            // toggled only when it is a separate image, because hiding it would otherwise hide the
            // avatar.
            set {
                _Selected = value;
                if(!value) {
                    if(ImgTroopAvatar != null) {
                        ImgTroopAvatar.color = (RemainingCount > 0) ? ColorAvatarNormal : ColorAvatarDisabled;
                    }
                }

                if(ImgTroopAvatar != ImgTroopTwinkle && ImgTroopTwinkle != null) {
                    ImgTroopTwinkle.gameObject.SetActive(value);
                }

                UpdateButtonState();
            }
        }

        /// <summary>
        /// The button is clickable only when the item is not selected and placements remain.
        /// </summary>
        void UpdateButtonState() {
            if(ButtonSelectItem) {
                ButtonSelectItem.interactable = !_Selected && RemainingCount > 0;
            }
        }

        private void Awake() {
            // The OnDestroy baseline is the count present at Awake, and Init(item) resets it
            // after setting MaxCount.
            _OriginalCount = RemainingCount;
            // Registration lets OnTroopAddRemove receive troop add and remove messages.
            Share<MessageCenter>.shared.Register(this);

            if(ButtonSelectItem != null) {
                ButtonSelectItem.onClick.AddListener(OnClickSelect);
            }

            if(toggleItem) {
                toggleItem.gameObject.SetActive(false);
            }

            _Selected = false;
        }

        /// <summary>
        /// Needs _Config and a controller; when none is set, the controller is looked up among the
        /// parents, and the method stops if that fails.
        /// </summary>
        public void Init() {
            if(_Config == null) {
                return;
            }
            if(_Controller == null) {
                _Controller = GetComponentInParent<UI_PreDefinedTroopPlacement>();
            }
            if(_Controller == null) {
                return;
            }

            var data = TroopDataMgr.current.TroopDataByName(_Config._TroopUnitPrefabID);
            if(data != null) {
                // The portrait edits further down apply to the objects returned by these Clone
                // calls, not to the ones TroopDataMgr returned.
                data = data.Clone();
                data.CustomizedPortrait = data.CustomizedPortrait.Clone();
            }

            if(TextTroopInfo != null) {
                // Name precedence is hero save data, then initialized unit override, then troop
                // data, then the editor's unit lookup. The label reads, for example, "Name\nCount:
                // 3".
                string name = "";
                if(_Config.OverrideHeroSaveData != null) {
                    name = _Config.OverrideHeroSaveData.CustomizedPortrait.CharacterName;
                } else if(_Config.OverrideUnitData != null && _Config.OverrideUnitData._Init) {
                    name = _Config.OverrideUnitData.CustomUnitName;
                } else if(data != null) {
                    name = data.CustomizedPortrait.CharacterName;
                } else {
                    var unitData = _Controller.MapEditor.GetUnit(_Config._TroopUnitPrefabID);
                    if(unitData != null) {
                        name = unitData.CustomUnitName;
                    }
                }
                TextTroopInfo.text = name + "\nCount: " + _Config.TroopCount;
            }

            if(ImgTroopAvatar != null) {
                // The body color comes from the troop's group. Override portraits are generated
                // only while TAvatar_Clear is null, so they are built once. Plain units lose their
                // helmet, hair and beard parts before generation.
                Color colBody = TroopColorMgr.current.TroopColorUI(_Config.GroupID);

                Texture2D avatar = null;
                if(_Config.OverrideHeroSaveData != null) {
                    if(_Config.OverrideHeroSaveData.CustomizedPortrait.TAvatar_Clear == null) {
                        _Config.OverrideHeroSaveData.CustomizedPortrait.ColorBody = colBody;
                        _Config.OverrideHeroSaveData.CustomizedPortrait.GeneratePortrait();
                    }
                    avatar = _Config.OverrideHeroSaveData.CustomizedPortrait.TAvatar_Clear;
                } else if(_Config.OverrideHeroData != null && _Config.OverrideHeroData._Init) {
                    if(_Config.OverrideHeroData.CustomizedPortrait.TAvatar_Clear == null) {
                        _Config.OverrideHeroData.CustomizedPortrait.ColorBody = colBody;
                        _Config.OverrideHeroData.CustomizedPortrait.GeneratePortrait();
                    }
                    avatar = _Config.OverrideHeroData.CustomizedPortrait.TAvatar_Clear;
                } else if(_Config.OverrideUnitData != null && _Config.OverrideUnitData._Init) {
                    if(_Config.OverrideUnitData.CustomizedPortrait.TAvatar_Clear == null) {
                        _Config.OverrideUnitData.CustomizedPortrait.DictParts.Dict.Remove("Helmet");
                        _Config.OverrideUnitData.CustomizedPortrait.DictParts.Dict.Remove("Hair");
                        _Config.OverrideUnitData.CustomizedPortrait.DictParts.Dict.Remove("Beard");
                        _Config.OverrideUnitData.CustomizedPortrait.ColorBody = colBody;
                        _Config.OverrideUnitData.CustomizedPortrait.GeneratePortrait();
                    }
                    avatar = _Config.OverrideUnitData.CustomizedPortrait.TAvatar_Clear;
                } else if(data != null) {
                    if(!_Config.HasHeroUnit) {
                        data.CustomizedPortrait.DictParts.Dict.Remove("Helmet");
                        data.CustomizedPortrait.DictParts.Dict.Remove("Hair");
                        data.CustomizedPortrait.DictParts.Dict.Remove("Beard");
                    }
                    data.CustomizedPortrait.ColorBody = colBody;
                    data.CustomizedPortrait.GeneratePortrait();
                    avatar = data.CustomizedPortrait.TAvatar_Clear;
                }
                MivadorTextureUtility.UpdateImage(ImgTroopAvatar, avatar, true);
            }

            if(ArmIcon != null) {
                string armType = _Config.UnitType;
                // Shows only the child whose name equals the config's UnitType.
                foreach(Transform t in ArmIcon.transform) {
                    t.gameObject.SetActive(t.name == armType);
                }
            }

            // Unit counting is enabled only for group 0.
            UseUnitCount = (_Config.GroupID == 0);

            // Null arguments change no counts; this call just refreshes the color, button and
            // count text.
            OnTroopAddRemove(null, null);
        }

        

        [OnMessage("WM_TROOP_ADD_REMOVE")]
        public void OnTroopAddRemove(object w, object l) {
            bool anyUpdate = false;

            if(w != null) {
                WFCTroopSpawnConfig config = w as WFCTroopSpawnConfig;
                if(config.GetCustomProperty("TroopID") ==
                    _Config.GetCustomProperty("TroopID")) {
                    
                    // A removal gives back one placement; a negative count is left as it is.
                    if(RemainingCount >= 0) {
                        RemainingCount++;
                    }
                    // The pool changes by TroopCount - 1, so removing a troop of 5 returns 4
                    // units.
                    if(UseUnitCount) {
                        RemainingUnitCount += (config.TroopCount - 1);
                    }
                    if(config.OverrideHeroSaveData != null) {
                        var heroData = config.OverrideHeroSaveData;
                        // Hero experience stats are reset on both removal and placement.
                        heroData.HeroStatisticExperience = 0;
                        heroData.UnitStatisticExperience = 0;
                    }

                    GlobalTotalPlacedTroopCount--;

                    anyUpdate = true;
                    // Removal sends true to the area highlight; placement below sends false.
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_HIGHLIGHT_AREA", true);
                }
            }

            if(l != null) {
                WFCTroopSpawnConfig config = l as WFCTroopSpawnConfig;
                if(config.GetCustomProperty("TroopID") ==
                    _Config.GetCustomProperty("TroopID")) {
                    
                    // Decrements stop at 0.
                    if(RemainingCount > 0) {
                        RemainingCount--;
                    }
                    if(UseUnitCount) {
                        RemainingUnitCount -= (config.TroopCount - 1);
                    }
                    if(config.OverrideHeroSaveData != null) {
                        var heroData = config.OverrideHeroSaveData;
                        heroData.HeroStatisticExperience = 0;
                        heroData.UnitStatisticExperience = 0;
                    }

                    GlobalTotalPlacedTroopCount++;

                    anyUpdate = true;
                    Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_HIGHLIGHT_AREA", false);
                }
            }

            if(RemainingCount > 0) {
                if(ImgTroopAvatar != null) {
                    ImgTroopAvatar.color = ColorAvatarNormal;
                }
            } else {
                if(ImgTroopAvatar != null) {
                    ImgTroopAvatar.color = ColorAvatarDisabled;
                }
            }

            UpdateButtonState();

            if(TxtRemainingCount != null) {
                TxtRemainingCount.text = RemainingCount.ToString();
            }

            // Only a matching change that leaves none remaining asks the editor to exit troop
            // creation; a plain refresh does not.
            if(RemainingCount < 1 && anyUpdate) {
                Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_EXIT_TROOP_CREATE");
            }

        }

        public void Init(PreDefinedTroopList.ItemDefinedTroop item) {
            RemainingCount = item.MaxCount;
            // Rebases the baseline after MaxCount, so OnDestroy only undoes placements made after
            // this Init.
            _OriginalCount = RemainingCount;
            _Config = item._Troop;
            Init();
        }

        public void OnClickSelect() {
            if(_Controller == null) {
                return;
            }
            var config = _Config;
            if(UseUnitCount) {
                // The duplicate keeps the template's TroopCount unchanged. With a pool of 2 and
                // TroopCount 5, it sends min(3, 5) = 3, and placing it takes 2 from the pool,
                // leaving 0.
                var config2 = _Config.Duplicate();
                config2.TroopCount = Mathf.Min(RemainingUnitCount + 1, config2.TroopCount);
                // An exhausted pool still yields one unit; with a pool of -1, min(0, 5) = 0
                // becomes 1.
                if(config2.TroopCount <= 0) {
                    config2.TroopCount = 1;
                }
                config = config2;
            }
            _Controller.OnPlaceTroop(config, this);
        }

        private void OnDestroy() {
            // Takes back this item's net placements; with a baseline of 3 and 1 remaining, the
            // total drops by 2.
            GlobalTotalPlacedTroopCount -= (_OriginalCount - RemainingCount);
            Share<MessageCenter>.shared.UnRegister(this);
        }

        void Update() {
            // The twinkle runs only while selected.
            if(!_Selected) {
                return;
            }
            TwinkleIcon();
        }

        public void OnCancelSelect() {
            // Clearing the highlight matches the false sent after a placement.
            Selected = false;
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_HIGHLIGHT_AREA", false);
        }

        public void OnSelect() {
            Selected = true;
            // Stores the start time so the twinkle phase begins at zero on selection.
            _Offset = Time.time;
        }

        public void OnModify() {

        }

        void TwinkleIcon() {
            // The phase runs from 0 to 1 over Twinklespeed seconds and is fed through a cosine. At
            // phase 0 the cosine is 1, giving pure ColorSelected2. With Twinklespeed 1, 0.25 s
            // later the cosine is 0, giving pure ColorSelected.
            float t = (Time.time - _Offset) % Twinklespeed / Twinklespeed;
            t = (float)Mathf.Cos(t * Mathf.PI * 2);
            Color color = ColorSelected * (1 - t) + ColorSelected2 * (t);
            if(ImgTroopTwinkle != null) {
                ImgTroopTwinkle.color = color;
            }
        }
    }
}
