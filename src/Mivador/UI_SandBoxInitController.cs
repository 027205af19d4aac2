/*
 * Drives the sandbox start screen that prepares a map before the editor opens. Start localises and
 * fills the size, type and rule-set choices, wires the size fields and sliders to OnInputMapSize,
 * applies rule set 0 and the Small preset, and lists the bundled map templates. The player then
 * loads a selected template, generates a new map from the chosen size and rule set through the
 * loader, or loads saved data, which Update picks up. Templates are shown only when they match the
 * current rule set. Any size or rule-set change switches the template selection back to the
 * default item.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;
using Mivador.UI;

namespace Mivador
{
    public class UI_SandBoxInitController : MonoBehaviour
    {

        /// <summary>
        /// Order matters here: OnChangeMapSize casts the dropdown index to this enum, and each name
        /// becomes part of a localisation key.
        /// </summary>
        public enum EnumMapSize
        {
            Small,
            Medium,
            Large
        }

        /// <summary>
        /// Chooses what CheckSaveData inspects: the stored map list when true, the cross-scene save
        /// string when false.
        /// </summary>
        public bool useFileData = false;

        public MapEditLevelLoader Loader;
        public SandboxPlainMapGenerator Generator;
        public Button BtnLoadData;

        public InputField InputSizeX;
        public InputField InputSizeY;
        public InputField InputSizeZ;
        public UI_ScrollValueInput SliderValueX;
        public UI_ScrollValueInput SliderValueY;
        public UI_ScrollValueInput SliderValueZ;
        public Text TxtMapSize;

        public Transform MapTemplateContainer;
        public GameObject PrefabMapTemplateItem;
        public UI_MapEditSaveDataItem DefaultMapTemplate;
        /// <summary>
        /// Pool of template list items. It grows to the number of decoded templates, and items
        /// beyond the available data are initialised with null.
        /// </summary>
        List<UI_MapEditSaveDataItem> ListMapTemplateItem;
        int templateCount = 0;

        public GameObject GoCanvas;

        public List<GameObject> GOEditorObjects;

        [Header("RuleSet")]
        public Dropdown DropdownMapSize;
        public LORVIRA.UI.UI_Settings_Selection SelectionMapSize;
        public Dropdown DropdownMapType;
        public Dropdown DropdownRuleSet;
        public UI_MapEditTileSetSelector TileSetSelector;
        List<string> ListRuleSet;

        /// <summary>
        /// Name of the active rule set, compared against each template's AdjacencySynchronizeKey.
        /// </summary>
        string _currentRuleSet;
        /// <summary>
        /// Lower bound per axis that OnInputMapSize clamps typed or slid values up to. The presets
        /// below do not pass through this clamp.
        /// </summary>
        Vector3Int MiniumSize = new Vector3Int(4, 4, 4);
        /// <summary>
        /// Size shown in the UI. OnGenerate pads it before handing it to the generator.
        /// </summary>
        Vector3Int CurrentMapSize = new Vector3Int(4, 4, 4);
        /// <summary>
        /// Presets indexed by EnumMapSize through OnChangeMapSize.
        /// </summary>
        Vector3Int MapSizeSmall = new Vector3Int(12, 10, 12);
        Vector3Int MapSizeMedium = new Vector3Int(15, 10, 15);
        Vector3Int MapSizeLarge = new Vector3Int(18, 10, 18);

        // Start is called before the first frame update
        void Start()
        {

            if (GoCanvas == null)
            {
                GoCanvas = this.gameObject;
            }
            // When preferences are present they supply the slider ranges; otherwise the sliders
            // keep 2 to 30.
            MapEditPreferences pref = MapEditPreferencesBase<MapEditPreferences>.DefaultPreference;

            string[] mapSizeOptionNames = System.Enum.GetNames(typeof(EnumMapSize));

            for (int i = 0; i < mapSizeOptionNames.Length; ++i)
            {
                // For example, the name Small is looked up under the key
                // "SandBox_Init_MapType_Small".
                mapSizeOptionNames[i] = LocalizeUtil.GetLocalized("UI_Element",
                    LocalizeUtil.Suffix,
                    "KeyText",
                    "SandBox_Init_MapType_" + mapSizeOptionNames[i]
                    );
            }

            if (DropdownMapSize != null)
            {
                DropdownMapSize.ClearOptions();
                DropdownMapSize.AddOptions(new List<string>(mapSizeOptionNames));
                DropdownMapSize.onValueChanged.AddListener(OnChangeMapSize);
                // Start calls OnChangeMapSize(0) directly later, so the Small preset is applied
                // even if this assignment raises no change event.
                DropdownMapSize.value = 0;
            }
            if (SelectionMapSize != null)
            {
                SelectionMapSize.Configure(0, mapSizeOptionNames);
            }
            if (DropdownMapType != null)
            {
                DropdownMapType.ClearOptions();
                var names = System.Enum.GetNames(typeof(SandboxPlainMapGenerator.EnumMapType));
                for (int i = 0; i < names.Length; ++i)
                {
                    names[i] = LocalizeUtil.GetLocalized("UI_Element",
                        LocalizeUtil.Suffix,
                        "KeyText",
                        "SandBox_Init_MapType_" + names[i]
                        );
                }
                DropdownMapType.AddOptions(new List<string>(names));
                if (Generator != null)
                {
                    // Shows the generator's current type without calling OnChangeMapType.
                    DropdownMapType.SetValueWithoutNotify((int)Generator._Type);
                }
                DropdownMapType.onValueChanged.AddListener(OnChangeMapType);
            }
            if (DropdownRuleSet != null)
            {
                DropdownRuleSet.ClearOptions();
                ListRuleSet = new List<string>();
                if (Generator != null)
                {
                    ListRuleSet = WFCAdjacencyRuleSet.GetRuleNames();
                }
                // The dropdown is disabled when the rule names are missing or empty, but its
                // listener is still added.
                bool anyOption = ListRuleSet != null;
                if (anyOption)
                {
                    anyOption &= ListRuleSet.Count > 0;
                }
                DropdownRuleSet.interactable = anyOption;
                if (anyOption)
                {
                    DropdownRuleSet.AddOptions(WFCAdjacencyRuleSet.GetLocalizeRuleSet(ListRuleSet));
                }
                DropdownRuleSet.onValueChanged.AddListener(OnChangeRuleSet);
            }
            // The tile set selector is built from ListRuleSet in the same order, so its option i
            // maps to ListRuleSet[i], just like the dropdown.
            if (TileSetSelector != null)
            {
                ListRuleSet = new List<string>();
                if (Generator != null)
                {
                    ListRuleSet = WFCAdjacencyRuleSet.GetRuleNames();
                }
                TileSetSelector.OnValueChanged = OnChangeRuleSet;
                TileSetSelector.Init(WFCAdjacencyRuleSet.GetLocalizeRuleSet(ListRuleSet), WFCAdjacencyRuleSet.GetRuleSetThumbnail());
            }

            if (Generator != null)
            {
                // The map size is seeded from the generator's current custom size before the
                // fields are filled.
                CurrentMapSize = Generator.CustomMapSize;
            }

            if (InputSizeX != null)
            {
                InputSizeX.contentType = InputField.ContentType.IntegerNumber;
                // Removing the listeners before setting the text keeps this initial fill from
                // reaching OnInputMapSize, which would mark the size as custom and deselect the
                // template.
                InputSizeX.onValueChanged.RemoveAllListeners();
                InputSizeX.text = CurrentMapSize.x.ToString();
                // Text that does not parse as an integer, such as an empty field, is ignored.
                InputSizeX.onValueChanged.AddListener((string v) => { if (int.TryParse(v, out int n)) OnInputMapSize(n, 0); });
            }

            if (InputSizeY != null)
            {
                InputSizeY.contentType = InputField.ContentType.IntegerNumber;
                InputSizeY.onValueChanged.RemoveAllListeners();
                InputSizeY.text = CurrentMapSize.y.ToString();
                InputSizeY.onValueChanged.AddListener((string v) => { if (int.TryParse(v, out int n)) OnInputMapSize(n, 1); });
            }

            if (InputSizeZ != null)
            {
                InputSizeZ.contentType = InputField.ContentType.IntegerNumber;
                InputSizeZ.onValueChanged.RemoveAllListeners();
                InputSizeZ.text = CurrentMapSize.z.ToString();
                InputSizeZ.onValueChanged.AddListener((string v) => { if (int.TryParse(v, out int n)) OnInputMapSize(n, 2); });
            }

            if (SliderValueX != null)
            {
                var settings = new ScrollValueInputSetting();
                settings.IsInt = true;
                settings.LimitInputRange = true;
                // The range is limited to whole numbers, and the preference ranges replace this
                // default range.
                settings.Range = new Vector2(2f, 30f);
                if (pref != null)
                {
                    settings.Range = new Vector2(pref.MinMapScale.x, pref.MaxMapScale.x);
                }
                SliderValueX.SetSetting(settings);
                // Slider values are rounded before use; for example, 7.6 becomes 8.
                SliderValueX.OnValueChanged = (float v) => { OnInputMapSize(Mathf.RoundToInt(v), 0); };
            }

            if (SliderValueY != null)
            {
                var settings = new ScrollValueInputSetting();
                settings.IsInt = true;
                settings.LimitInputRange = true;
                settings.Range = new Vector2(2f, 30f);
                if (pref != null)
                {
                    settings.Range = new Vector2(pref.MinMapScale.y, pref.MaxMapScale.y);
                }
                SliderValueY.SetSetting(settings);
                SliderValueY.OnValueChanged = (float v) => { OnInputMapSize(Mathf.RoundToInt(v), 1); };
            }

            if (SliderValueZ != null)
            {
                var settings = new ScrollValueInputSetting();
                settings.IsInt = true;
                settings.LimitInputRange = true;
                settings.Range = new Vector2(2f, 30f);
                if (pref != null)
                {
                    settings.Range = new Vector2(pref.MinMapScale.z, pref.MaxMapScale.z);
                }
                SliderValueZ.SetSetting(settings);
                SliderValueZ.OnValueChanged = (float v) => { OnInputMapSize(Mathf.RoundToInt(v), 2); };
            }

            // Rule set 0 is applied first and the Small preset second. Both refresh the template
            // filter.
            OnChangeRuleSet(0);
            OnChangeMapSize(0);


            if (BtnLoadData != null)
            {
                // When a SelectableValidator is present, the button's state goes through
                // CheckSaveData via that validator; otherwise it is computed only once here.
                var validator = BtnLoadData.GetComponent<SelectableValidator>();
                if (validator)
                {
                    validator.Register(CheckSaveData);
                }
                else
                {
                    BtnLoadData.interactable = CheckSaveData();
                }

            }
            LoadMapTemplate();
        }

        // Update is called once every frame
        void Update()
        {

            if (Loader != null)
            {
                if (Loader.AllowLoad)
                {
                    // The load request is cleared first so the same request is handled once, not
                    // on every frame.
                    Loader.Load = false;
                    if (CrossSceneEnvironmentVariables.Current != null)
                    {
                        var mapSaveData = CrossSceneEnvironmentVariables.Current.MapEditSaveData;

                        var strMapData = CrossSceneEnvironmentVariables.Current.StrMapSaveData;
                        // The plain save string is preferred, and the encoded string of the save
                        // object is used only when that string is empty.
                        if (string.IsNullOrEmpty(strMapData) && mapSaveData != null)
                        {
                            strMapData = mapSaveData.StrEncodedSaveData;
                        }
                        Loader.MapEditor.LoadDataFromStr(strMapData, true, true);

                        Loader.MapEditor.LoadData = true;
                        GoCanvas.SetActive(false);
                    }
                }
            }

            // Inspector toggle that, once set, overwrites the test save key with an empty byte
            // array and then clears itself.
            if (TestClearSaveData)
            {
                TestClearSaveData = false;
                Singleton<GameSaveMgr>.shared.Storage.Save("TEST_MAP_EDITOR_SAVE_DATA", new byte[0]);
            }
        }

        public bool TestClearSaveData = false;
        public bool SaveDataChecked = false;
        bool _saveDataValid = false;
        /// <summary>
        /// The editor's default save is checked on every call, while the other result is cached
        /// once SaveDataChecked becomes true. In the cross-scene path, a missing environment leaves
        /// the flag false, so the check is retried on the next call. The method returns true if
        /// either source is valid.
        /// </summary>
        public bool CheckSaveData()
        {
            var editorSaveValid = TestTiledMapEdit.current.IsDefaultSaveDataValid();
            if (SaveDataChecked == false)
            {
                _saveDataValid = false;
                if (useFileData)
                {
                    _saveDataValid = Singleton<MapEditSaveDataMgr>.shared.GetAllMapData().Count > 0;
                    SaveDataChecked = true;
                }
                else
                {
                    if (CrossSceneEnvironmentVariables.Current != null)
                    {
                        var mapSaveData = CrossSceneEnvironmentVariables.Current.MapEditSaveData;

                        var strMapData = CrossSceneEnvironmentVariables.Current.StrMapSaveData;
                        if (string.IsNullOrEmpty(strMapData) && mapSaveData != null)
                        {
                            strMapData = mapSaveData.StrEncodedSaveData;
                        }
                        _saveDataValid = Loader.MapEditor.ValidateSaveDataStr(strMapData, true, true);

                        SaveDataChecked = true;
                    }
                }
            }
            
            return editorSaveValid || _saveDataValid;
        }

        /// <summary>
        /// This only requests a load; Update performs it once the loader reports AllowLoad.
        /// </summary>
        public void OnClickLoad()
        {
            if (Loader != null)
            {
                Loader.Load = true;
            }
        }

        /// <summary>
        /// A selected template takes precedence. The editor is given the template data and a load
        /// flag, and a completion callback hides the canvas and enables the editor objects. The
        /// method returns without running the generator.
        /// </summary>
        public void OnGenerate()
        {

            if (selectedTemplate != null)
            {
                var editor = TestTiledMapEdit.current;
                if (editor != null)
                {
                    editor.WFCSaveData = selectedTemplate;
                    editor.LoadData = true;
                    editor.AddActionLoadComplete(
                        new System.Action(
                            () =>
                            {
                                GoCanvas.SetActive(false);
                                foreach (var gO in GOEditorObjects)
                                {
                                    if (gO != null)
                                        gO.SetActive(true);
                                }
                            }
                            )
                        );
                }
                return;
            }


            if (Loader != null && Generator != null)
            {
                // Adds 2 to x and z and removes 1 from y. For example, (12,10,12) becomes
                // (14,9,14).
                Generator.CustomMapSize = (CurrentMapSize + Vector3Int.one.x0z() * 2) - Vector3Int.up;
                Loader.RunWFCAndLoadGeneratedMap(
                    new System.Action(
                        () =>
                        {
                            GoCanvas.SetActive(false);
                            foreach (var gO in GOEditorObjects)
                            {
                                if (gO != null)
                                    gO.SetActive(true);
                            }
                        }
                        )
                    );
            }
        }

        /// <summary>
        /// Does nothing without a generator. An index outside the enum leaves the size unchanged
        /// but still refreshes the fields and the template list.
        /// </summary>
        public void OnChangeMapSize(int i)
        {
            if (Generator == null) return;

            switch ((EnumMapSize)i)
            {
                case EnumMapSize.Small:
                    CurrentMapSize = MapSizeSmall;
                    break;
                case EnumMapSize.Medium:
                    CurrentMapSize = MapSizeMedium;
                    break;
                case EnumMapSize.Large:
                    CurrentMapSize = MapSizeLarge;
                    break;
            }
            UpdateMapSize();
            UpdateMapTemplate();

        }

        /// <summary>
        /// SetTextWithoutNotify updates the fields without firing their listeners, so a preset does
        /// not loop back into OnInputMapSize and mark the size as custom.
        /// </summary>
        void UpdateMapSize()
        {
            if (InputSizeX != null)
            {
                InputSizeX.SetTextWithoutNotify(CurrentMapSize.x.ToString());
            }
            if (SliderValueX != null)
            {
                SliderValueX.Value = CurrentMapSize.x;
            }
            if (InputSizeY != null)
            {
                InputSizeY.SetTextWithoutNotify(CurrentMapSize.y.ToString());
            }
            if (SliderValueY != null)
            {
                SliderValueY.Value = CurrentMapSize.y;
            }
            if (InputSizeZ != null)
            {
                InputSizeZ.SetTextWithoutNotify(CurrentMapSize.z.ToString());
            }
            if (SliderValueZ != null)
            {
                SliderValueZ.Value = CurrentMapSize.z;
            }
        }

        /// <summary>
        /// When set, OnGenerate loads this template instead of generating a new map.
        /// </summary>
        WFCTiledMapData selectedTemplate = null;

        public void SelectMapTemplate(WFCTiledMapData data)
        {
            if (data != null)
            {
                // The name is blanked on the passed object itself, and the fields take the
                // template's floor size. A null selection keeps the previous size.
                data.MapDataName = "";
                CurrentMapSize = data.FloorSize;
                UpdateMapSize();
                if (TxtMapSize != null)
                {
                    TxtMapSize.text = LocalizeUtil.GetLocalized("UI_Element",
                        LocalizeUtil.Suffix,
                        "KeyText",
                        "SandBox_Init_MapType_Custom"
                        );
                }
            }
            selectedTemplate = data;
        }

        public void LoadMapTemplate()
        {
            if (ListMapTemplateItem == null)
            {
                ListMapTemplateItem = new List<UI_MapEditSaveDataItem>();
            }

            // Loads every TestMapSaveData asset under a Resources "MapTemplate" folder. Entries
            // that do not decode are skipped.
            TestMapSaveData[] templateSaveData = Resources.LoadAll<TestMapSaveData>("MapTemplate");
            List<WFCTiledMapData> listMapSaves = new List<WFCTiledMapData>();
            foreach (var data in templateSaveData)
            {
                var mapData = TestTiledMapEdit.SaveDataFromStr(data.StrEncodedSaveData, true);
                if (mapData != null)
                {
                    listMapSaves.Add(mapData);
                }
            }
            while (ListMapTemplateItem.Count < listMapSaves.Count)
            {
                var obj = Instantiate<GameObject>(PrefabMapTemplateItem, MapTemplateContainer);
                var item = obj.GetComponent<UI_MapEditSaveDataItem>();
                // The selection callback is wired only once, when an item is created, because
                // items are reused on later calls.
                item.ActionOnDataSelected = SelectMapTemplate;
                ListMapTemplateItem.Add(item);
            }
            templateCount = templateSaveData.Length;
            // Every pooled item is re-initialised; those past the template count get null.
            for (int i = 0; i < ListMapTemplateItem.Count; ++i)
            {
                var templateItem = ListMapTemplateItem[i];
                if (i < templateCount)
                {
                    templateItem.Init(listMapSaves[i]);
                }
                else
                {
                    templateItem.Init(null);
                }
            }

            if (DefaultMapTemplate != null)
            {
                DefaultMapTemplate.ActionOnDataSelected = SelectMapTemplate;
            }

            UpdateMapTemplate();
        }

        public void UpdateMapTemplate()
        {
            // Before LoadMapTemplate has run there is no list to filter.
            if (ListMapTemplateItem == null) return;

            foreach (var templateItem in ListMapTemplateItem)
            {
                bool valid = false;
                if (templateItem.MapData != null)
                {
                    // A template is shown only when it was built for the current rule set. Items
                    // without data stay hidden.
                    valid = templateItem.MapData.AdjacencySynchronizeKey == _currentRuleSet;
                }
                templateItem.gameObject.SetActive(valid);
            }
            // The filter may have hidden the selected template, so the selection is reset.
            DeselectMapTemplate();
        }

        /// <summary>
        /// With a template selected, this switches the default item's toggle back on; with nothing
        /// selected, it does nothing.
        /// </summary>
        public void DeselectMapTemplate()
        {
            if (selectedTemplate == null)
            {
                return;
            }

            if (DefaultMapTemplate != null && DefaultMapTemplate.TogSelector != null)
            {
                DefaultMapTemplate.TogSelector.isOn = true;
            }
        }

        public void OnChangeMapType(int i)
        {
            if (Generator == null) return;
            
            // The dropdown options come from GetNames of this enum in declaration order, so the
            // index maps straight to the value.
            SandboxPlainMapGenerator.EnumMapType t = (SandboxPlainMapGenerator.EnumMapType)i;
            Generator._Type = t;
        }

        public void OnChangeRuleSet(int i)
        {
            if (Generator == null) return;
            // The index is an option position in the dropdown or the tile set selector, both built
            // from ListRuleSet in order.
            _currentRuleSet = ListRuleSet[i];
            Generator.SetRuleSet(ListRuleSet[i]);
            UpdateMapTemplate();
        }

        /// <summary>
        /// Replaces one axis, clamped up to the minimum of 4. For example, with (12,10,12), the
        /// value 2 on axis 0 gives (4,10,12). An axis outside 0 to 2 changes no size, but the size
        /// is still marked custom and the template is deselected.
        /// </summary>
        public void OnInputMapSize(int val, int axis)
        {
            if (axis == 0)
            {
                CurrentMapSize = CurrentMapSize._0yz() + new Vector3Int(Mathf.Max(val, MiniumSize.x), 0, 0);
            }
            if (axis == 1)
            {
                CurrentMapSize = CurrentMapSize.x0z() + new Vector3Int(0, Mathf.Max(val, MiniumSize.y), 0);
            }
            if (axis == 2)
            {
                CurrentMapSize = CurrentMapSize.xy0() + new Vector3Int(0, 0, Mathf.Max(val, MiniumSize.z));
            }
            if (DropdownMapSize != null)
            {
                // Only the caption changes to "Custom"; the dropdown's selected value stays as it
                // was.
                DropdownMapSize.captionText.text = "Custom";
            }
            if (TxtMapSize != null)
            {
                TxtMapSize.text = TxtMapSize.text = LocalizeUtil.GetLocalized("UI_Element",
                        LocalizeUtil.Suffix,
                        "KeyText",
                        "SandBox_Init_MapType_Custom"
                        );
            }
            // A template carries its own size, so a manual size change drops the template
            // selection.
            DeselectMapTemplate();
        }

        public void OnOptionQuit()
        {
            // Application.Quit has no effect when running inside the Unity editor.
            Application.Quit();
        }

    }
}
