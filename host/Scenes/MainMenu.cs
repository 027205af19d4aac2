// The main menu: the menu tree under UI_MainMenuController (title page, menu, campaign select, level select
// with its detail panel, settings), the changelog, the game settings and the cross-scene variables, with its
// music and loading bar.
using System.Collections.Generic;
using LORVIRA;
using LORVIRA.UI;
using Mivador;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Pairs the scene name MainMenu with BuildMainMenu, so the engine host can build this
        /// scene from code when the name is loaded.
        /// </summary>
        static void RegisterMainMenu()
        {
            EngineHost.RegisterScene(MainMenu, BuildMainMenu);
        }

        /// <summary>
        /// The order matters: the scene switcher must exist before the controller is filled,
        /// because the controller takes its ProgressBar. The switcher is also used by the level
        /// list and the map buttons. The GameSettings object made here is the one the settings
        /// panel at the end writes to.
        /// </summary>
        static void BuildMainMenu()
        {
            Build.Camera();
            Audio();
            var canvas = Build.Canvas("Canvas").transform;
            // The switcher is kept in a variable because the controller, the two scene-list
            // buttons and LevelSelect all use the same instance.
            var switcher = SceneSwitcher(canvas);
            Build.Object<CrossSceneEnvironmentVariables>("CrossSceneEnvironmentVariables");
            var settings = Build.Object<GameSettings>("GameSettings");

            var controller = canvas.gameObject.AddComponent<UI_MainMenuController>();
            controller.ProgressBar = switcher.ProgressBar;
            controller.SceneStartButton = "Camp";
            controller.SceneSandbox = "Sandbox";
            // The CriAtom is given to the controller as a prefab under the field name
            // "criAtomPrefab", together with the cue name on the next line, and not as a live
            // object.
            Build.Set(controller, "criAtomPrefab", Build.Prefab(() => Build.Object<CriAtom>("CriAtom").gameObject).GetComponent<CriAtom>());
            Build.Set(controller, "bgmCueName", "BGM_MainMenu");

            // The title page: any key opens the menu.
            var root = Build.UI<UI_MainMenuTreeRoot>("Title", canvas);
            root.Version = Build.Text("Version", root.transform);
            // Each View is created inactive, so at start only the title root is visible; the menu,
            // campaign, levels and settings views are reached through the child-view lists below.
            var menu = View("Menu", canvas);
            var campaign = View("Campaign", canvas);
            var levels = View("Levels", canvas);
            var options = View("Settings", canvas);
            // The tree runs title → "Menu" → "CAMPAIGN" / "SETTINGS", and campaign →
            // "LEVEL_SELECT". The keys "CAMPAIGN" and "SETTINGS" must match the strings the
            // Campaign and Settings buttons pass to OpenChildView.
            root.ListChildView = new List<UI_MainMenuTreeView.ItemChildView> { new UI_MainMenuTreeView.ItemChildView { Key = "Menu", View = menu } };
            menu.ListChildView = new List<UI_MainMenuTreeView.ItemChildView>
            {
                new UI_MainMenuTreeView.ItemChildView { Key = "CAMPAIGN", View = campaign },
                new UI_MainMenuTreeView.ItemChildView { Key = "SETTINGS", View = options },
            };
            campaign.ListChildView = new List<UI_MainMenuTreeView.ItemChildView> { new UI_MainMenuTreeView.ItemChildView { Key = "LEVEL_SELECT", View = levels } };
            // The controller starts on the title root, the only view left active by this builder.
            controller._CurrentView = root;

            // The Start button calls the controller's OnClickStart; SceneStartButton was set to
            // "Camp" above.
            Label(Build.Button("Start", menu.transform, controller.OnClickStart), "MainMenu_Start");
            Label(Build.Button("Campaign", menu.transform, () => menu.OpenChildView("CAMPAIGN")), "MainMenu_Campaign");
            // The sandbox button passes SceneSandbox ("Sandbox") to OnClickSandBox. It is built
            // non-interactable and is then handed to the controller under "sandbox".
            var sandbox = Build.Button("Sandbox", menu.transform, () => controller.OnClickSandBox(controller.SceneSandbox));
            Label(sandbox, "MainMenu_Sandbox");
            sandbox.interactable = false;
            Build.Set(controller, "sandbox", sandbox);
            // The menu view's MultiplayerSceneName is the constant Multiplayer ("UI"), which the
            // Multiplayer button's menu.Multiplayer handler uses.
            Build.Set(menu, "MultiplayerSceneName", Multiplayer);
            Label(Build.Button("Multiplayer", menu.transform, menu.Multiplayer), "MainMenu_Multiplayer");
            // The campaign map and mercenary mode: the switcher's scene list, one entry each.
            switcher.ListScenes = new List<string> { CampaignMap, Mercenary };
            // LoadSceneFromList takes an index into ListScenes, so 0 is CampaignMap and 1 is
            // Mercenary. Reordering that list swaps what these two buttons load. These captions
            // are fixed Text, not localized through Label.
            Build.Text("Text", Build.Button("CampaignMap", menu.transform, () => switcher.LoadSceneFromList(0)).transform, "Campaign map");
            Build.Text("Text", Build.Button("Mercenary", menu.transform, () => switcher.LoadSceneFromList(1)).transform, "Mercenary");
            Label(Build.Button("Settings", menu.transform, () => menu.OpenChildView("SETTINGS")), "MainMenu_Settings");
            Label(Build.Button("Exit", menu.transform, controller.OnClickExit), "MainMenu_Exit");
            // The changelog is parented to the menu view, so it shows and hides with the menu
            // rather than with the title or the other views.
            Changelog(menu.transform);

            // Each panel builder fills the view object made above. The settings panel also takes
            // the GameSettings instance, so the panel's listeners write to that object.
            CampaignSelect(campaign.transform);
            LevelSelect(levels.transform, switcher);
            SettingsPanel(options, settings);
        }

        /// <summary>
        /// Creates a tree view under the canvas and deactivates it before returning, so only the
        /// tree's current view is shown at start.
        /// </summary>
        static UI_MainMenuTreeView View(string name, Transform canvas)
        {
            var view = Build.UI<UI_MainMenuTreeView>(name, canvas);
            view.gameObject.SetActive(false);
            return view;
        }

        // A button's caption, by its key in the UI_Element table.
        static void Label(Selectable button, string key)
        {
            // The caption is a child named "Text". The LocalizedText component sits on the button
            // and pairs that text with the key, so the button text follows the game language
            // instead of a fixed string.
            var text = Build.Text("Text", button.transform);
            button.gameObject.AddComponent<LocalizedText>().AddTextGroup(text, key);
        }

        /// <summary>
        /// Builds a 4×4 texture named after the sprite and wraps it whole: the rect covers
        /// (0,0)–(4,4) and the pivot is the centre (0.5, 0.5).
        /// </summary>
        static Sprite Sprite(string name)
        {
            var texture = new Texture2D(4, 4) { name = name };
            return UnityEngine.Sprite.Create(texture, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        }

        // The changelog beside the menu: pages of five entries from sws.sqlite, more when scrolled in full view.
        static void Changelog(Transform parent)
        {
            // The panel is 400×300. Its Content child starts at height 300, the panel's height,
            // and holds the Log text. The panel receives the log text, its own rect and the
            // content rect by field name.
            var panel = Build.UI<ChangelogUI>("Changelog", parent);
            var rect = (RectTransform)panel.transform;
            rect.sizeDelta = new Vector2(400, 300);
            var content = Build.UI("Content", panel.transform).GetComponent<RectTransform>();
            content.sizeDelta = new Vector2(0, 300);
            Build.Set(panel, "log", Build.Text("Log", content));
            Build.Set(panel, "rect", rect);
            Build.Set(panel, "content", content);
        }

        // Campaign tiles in pages of four; choosing an unlocked one opens its levels.
        static void CampaignSelect(Transform view)
        {
            // The hierarchy is Scroll (CanvasGroup, ScrollRect) → Viewport → Pages. Pages becomes
            // the scroll content, with a ToggleGroup so only one campaign tile is on at a time. It
            // also has a horizontal layout, so pages sit side by side. Its ContentSizeFitter is
            // added disabled.
            var select = Build.UI("CampaignSelect", view);
            var scroll = Build.UI("Scroll", select.transform);
            scroll.AddComponent<CanvasGroup>();
            var scrollRect = scroll.AddComponent<ScrollRect>();
            scrollRect.viewport = Build.UI("Viewport", scroll.transform).GetComponent<RectTransform>();
            var pages = Build.UI("Pages", scrollRect.viewport);
            pages.AddComponent<ToggleGroup>();
            pages.AddComponent<HorizontalLayoutGroup>();
            pages.AddComponent<ContentSizeFitter>().enabled = false;
            scrollRect.content = pages.GetComponent<RectTransform>();

            // The level-list loader sits on the same object as the campaign controller; it is
            // reached only through the OnShowCampaignDetail event built at the end.
            var loader = select.AddComponent<UI_MainMenuLoadLevelList>();
            var controller = select.AddComponent<UI_MenuCampaignSelectController>();
            // Both profiles load from Resources by path; Resources.Load returns null for a path
            // with no asset of that type. With two profiles and countPerPage 4, both tiles land on
            // the first page.
            controller.ListCampaign = new List<MenuLevelSelect_CampaignProfile>
            {
                Resources.Load<MenuLevelSelect_CampaignProfile>("Menu/Campaign/Campaign_01"),
                Resources.Load<MenuLevelSelect_CampaignProfile>("Menu/Campaign/Campaign_02"),
            };
            controller.PrefabBtn = Build.Prefab(CampaignItem);
            Build.Set(controller, "container", scrollRect.content);
            // Each page is copied from this prefab, which has a GridLayoutGroup that arranges the
            // tiles inside it; pages are placed into the scroll content set as "container".
            Build.Set(controller, "pagePrefab", Build.Prefab(() =>
            {
                var page = Build.UI("Page", null);
                page.AddComponent<GridLayoutGroup>();
                return page;
            }).GetComponent<RectTransform>());
            Build.Set(controller, "countPerPage", 4);
            // The arrows step the selection by -1 and +1 through SelectNext on the same
            // controller.
            Build.Set(controller, "leftArrow", Build.Button("Left", select.transform, () => controller.SelectNext(-1)));
            Build.Set(controller, "rightArrow", Build.Button("Right", select.transform, () => controller.SelectNext(1)));
            Build.Set(controller, "descLabel", Build.Text("Description", select.transform));
            // A new UnityEvent is made here, with loader.OnLoadLevel as its only listener, so
            // showing a campaign's detail runs the level-list loader.
            var onShow = new UnityEngine.Events.UnityEvent();
            onShow.AddListener(loader.OnLoadLevel);
            Build.Set(controller, "OnShowCampaignDetail", onShow);
        }

        static GameObject CampaignItem()
        {
            // Each tile is 300×400, and its Toggle starts off, so no campaign is selected when the
            // tiles are made.
            var item = Build.UI("CampaignItem", null);
            item.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 400);
            item.AddComponent<Toggle>().isOn = false;
            var tile = item.AddComponent<UI_MenuCampaignItem>();
            tile.ImgThumbnail = Build.Image("Thumbnail", item.transform);
            tile.TitleBackground = Build.Image("TitleBackground", item.transform);
            // The title text is a child of its background image, so the two move together.
            tile.TxtCampaignTitle = Build.Text("Title", tile.TitleBackground.transform);
            tile.ImgLock = Build.Image("Lock", item.transform);
            // Selected and unselected styles: on is yellow text on black, off is white text on
            // grey.
            Build.Set(tile, "textOn", Color.yellow);
            Build.Set(tile, "textOff", Color.white);
            Build.Set(tile, "bgOn", Color.black);
            Build.Set(tile, "bgOff", Color.gray);
            return item;
        }

        // The levels of the chosen campaign, one chapter after another, and the detail panel that starts one.
        static void LevelSelect(Transform view, UI_SceneSwitcher switcher)
        {
            // The ToggleGroup on the list is the group each level item joins, so at most one level
            // is on at a time.
            var list = Build.UI<UI_MenuLevelSelectController>("List", view);
            list.gameObject.AddComponent<ToggleGroup>();
            Build.Set(list, "clearConfigurations", false);
            // The list gets the same switcher as the main menu, so a level started from here loads
            // through it and shows its progress bar.
            list.SceneSwitcher = switcher;

            // The item template is an inactive child, which the list keeps; the chapter title is a prefab.
            var item = Build.Toggle("LevelItem", list.transform);
            item.group = list.GetComponent<ToggleGroup>();
            var level = item.gameObject.AddComponent<UI_MenuLevelItem>();
            level.ImgLevelThumbnail = Build.Image("Thumbnail", item.transform);
            level.TxtLevelTitle = Build.Text("Title", item.transform);
            level.ImgLevelCompleted = Build.Image("Status", item.transform);
            Build.Set(level, "toggle", item);
            // The three status sprites are given in the order locked, open, completed.
            Build.Set(level, "levelStatus", new[] { Sprite("Level_Locked"), Sprite("Level_Open"), Sprite("Level_Completed") });
            item.gameObject.SetActive(false);
            list.UILevelItem = item.gameObject;
            list.UITitle = Build.Prefab(() =>
            {
                var title = Build.UI("ChapterTitle", null);
                Build.Text("Text", title.transform);
                return title;
            });

            // The detail frame is 640×360, and the thumbnail sits inside it; title, description
            // and both buttons hang off the detail root. No listeners are attached to Cancel or
            // Confirm here.
            var detail = Build.UI<UI_LevelDetailController>("Detail", view);
            var frame = Build.UI("Frame", detail.transform);
            frame.GetComponent<RectTransform>().sizeDelta = new Vector2(640, 360);
            detail.ImgLevelThumbnail = Build.Image("Thumbnail", frame.transform);
            detail.TxtLevelTitle = Build.Text("Title", detail.transform);
            detail.TxtLevelDescription = Build.Text("Description", detail.transform);
            detail.BtnCancel = Build.Button("Cancel", detail.transform);
            detail.BtnConfirm = Build.Button("Confirm", detail.transform);
            // The detail panel starts hidden; the list holds it as DetailPanel.
            detail.gameObject.SetActive(false);
            list.DetailPanel = detail;
        }

        // Language, resolution and window mode, v-sync, motion blur and low resolution, and the two volumes; each change is applied and saved.
        static void SettingsPanel(UI_MainMenuTreeView view, GameSettings settings)
        {
            // UI_Settings is added to the settings view itself, and its root is that view's
            // transform.
            var panel = view.gameObject.AddComponent<UI_Settings>();
            Build.Set(panel, "root", view.transform);

            var language = Build.Dropdown<Dropdown>("Language", view.transform);
            // The options are passed to SetLanguageByLanguageIndex by their position in this list,
            // so the order here is the index order: the first entry is 0 and the last is 10.
            // Inserting or reordering changes which language an index selects.
            language.AddOptions(new List<string> { "简体中文", "繁體中文", "English", "日本語", "한국어", "Français", "Русский", "Español", "Português", "Deutsch", "Italiano" });
            var languageSettings = language.gameObject.AddComponent<UI_languageSettings>();
            languageSettings.GameSettingsModel = settings;
            languageSettings.LanguageDropDownLabel = Build.Text("Label", language.transform);
            language.onValueChanged.AddListener(settings.SetLanguageByLanguageIndex);

            // ResolutionList starts empty. The two dropdowns are the size and the window mode.
            // Confirming a new size uses the message box prefab and the given message key.
            var resolution = Build.UI<UI_ResolustionSwitch>("Resolution", view.transform);
            resolution.ResolutionList = new List<Vector3Int>();
            resolution.DropdownResolution = Build.Dropdown<Dropdown>("Size", resolution.transform);
            resolution.DropdownFullScreenMde = Build.Dropdown<Dropdown>("WindowMode", resolution.transform);
            Build.Set(resolution, "resConfirmMessage", "MainMenu_Option_Resolution_Confirm");
            Build.Set(resolution, "messageBox", Build.Prefab(MessageBox).GetComponent<UI_MessageBox>());

            // The change callback writes the chosen index into the VSync setting's Index.
            var vsync = OnOffSetting<UI_Settings_VSync>("VSync", view.transform);
            OnChange(vsync, i => vsync.Index = i);
            OnOffSettings(view.transform);

            // The same row builder serves both volumes; only the bgm flag differs, true for music
            // and false for effects.
            Volume("BgmVolume", view.transform, true);
            Volume("SfxVolume", view.transform, false);
            // Back calls BackToPreviousView on the settings view.
            Label(Build.Button("Back", view.transform, view.BackToPreviousView), "MainMenu_Back");
        }

        static void Volume(string name, Transform parent, bool bgm)
        {
            // Each arrow moves the row's value by 0.1, the left one down and the right one up. The
            // slider is a child of the row, and the volume controller is told through the "bgm"
            // field which volume it drives.
            var row = Build.UI<UI_Settings_Slider>(name, parent);
            var slider = Build.UI<Slider>("Slider", row.transform);
            Build.Set(row, "btnL", Build.Button("Left", row.transform, () => row.ChangeValue(-0.1f)));
            Build.Set(row, "btnR", Build.Button("Right", row.transform, () => row.ChangeValue(0.1f)));
            var volume = row.gameObject.AddComponent<UI_VolumeChangeController>();
            volume.SliderSFXControl = slider;
            Build.Set(volume, "bgm", bgm);
        }

        // The box that asks to keep a new resolution; it counts down and then puts the old one back.
        static GameObject MessageBox()
        {
            // The prefab holds a text plus OK and Cancel buttons given to the box by field name.
            // No listeners are attached here, so the box wires its own behaviour.
            var box = Build.UI<UI_MessageBox>("MessageBox", null);
            Build.Text("Text", box.transform);
            Build.Set(box, "ok", Build.Button("OK", box.transform));
            Build.Set(box, "cancel", Build.Button("Cancel", box.transform));
            return box.gameObject;
        }
    }
}
