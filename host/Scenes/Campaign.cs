// The campaign node map ("NodeMap", named by the menu level profile Network/Profile/NodeMap_01): the
// map built by NodeMapInitializer from the campaign's saved map, the cursor and selector, the round,
// event, loot and result panels, and the graph that plays the enemy's turn and starts encounters.
// The campaign map ("CampaignMap", the main menu's Campaign map): the player walking the map, and the
// events its places hold; the camp's part of the scene answers what they ask for (level, market, tavern).
using System.Collections.Generic;
using System.Reflection;
using Mivador;
using Mivador.Campaign;
using Mivador.UI;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string NodeMap = "NodeMap";
        public const string CampaignMap = "CampaignMap";
        // The level of the node map's battles (Campaign_01's hill fort): the battle scene, whose
        // end goes back to the node map (Scenes/BattleHud.cs).
        public const string NodeBattle = "NodeBattle";

        /// <summary>
        /// Each scene name is paired with the method that builds it, and each prefab path with a
        /// factory, so `EngineHost` can build them when they are asked for. The `NodeBattle` scene
        /// reuses the shared `BuildBattle` builder.
        /// </summary>
        static void RegisterCampaign()
        {
            EngineHost.RegisterScene(NodeMap, BuildNodeMap);
            EngineHost.RegisterScene(CampaignMap, BuildCampaignMap);
            EngineHost.RegisterScene(NodeBattle, BuildBattle);
            EngineHost.RegisterPrefab("Game/CampaignMap/UI/EventPanel", CampaignMapEventPanel);
            // The selection button is built with no parent and gets one child `Text` named `Text`
            // for its label.
            EngineHost.RegisterPrefab("Game/CampaignMap/UI/SelectionButton", () =>
            {
                var button = Build.Button("SelectionButton", null);
                Build.Text("Text", button.transform);
                return button.gameObject;
            });
        }

        /// <summary>
        /// Builds the node-map scene in order. The initializer gets its campaign ID and four
        /// prefabs, and the graph is added after it. The UI panels are then added under one canvas,
        /// with their sub-objects assigned to fields.
        /// </summary>
        static void BuildNodeMap()
        {
            // The cross-scene variables object is the first object the node-map scene builds.
            Build.Object<CrossSceneEnvironmentVariables>("CrossSceneEnvironmentVariables");

            // The camera sits under the rig, 30 up and 20 back, pitched 56 degrees down, so it
            // looks ahead at the map. The `MainCamera` tag is what lets `Camera.main` find it.
            var rig = Build.Object<NodeMapCameraController>("CameraRig");
            var cam = Build.Object<Camera>("Main Camera", rig.transform);
            cam.gameObject.tag = "MainCamera";
            cam.transform.localPosition = new Vector3(0, 30, -20);
            cam.transform.localRotation = Quaternion.Euler(56, 0, 0);
            rig.Cam = cam;

            var canvas = Build.Canvas("Canvas").transform;
            // The switcher is kept in a local because the statistic panel's main-menu button calls
            // it later.
            var switcher = SceneSwitcher(canvas);

            var selector = Build.Object<MapNodeSelector>("Selector");
            // The selector's two cursors are its own children, and the select cursor starts
            // hidden.
            selector.GOCursor = Build.Object("Cursor", selector.transform);
            selector.GOSelectCursor = Build.Object("SelectCursor", selector.transform);
            selector.GOSelectCursor.SetActive(false);
            // The selector's link preview is a `MapNodeLink` from a link prefab built just for it.
            // The initializer gets its own link prefab.
            selector.PrefabLinkPreview = LinkPrefab().GetComponent<MapNodeLink>();
            var resource = Build.UI<UI_MapNodeChessResource>("ChessResource", canvas);
            resource.GORoot = Build.UI("Panel", resource.transform);
            resource.TxtUnit = Build.Text("Units", resource.GORoot.transform);
            // The selector holds the chess resource panel with its unit text.
            selector.ResourcePanel = resource;

            var init = Build.Object<NodeMapInitializer>("NodeMapInitializer");
            // The campaign ID is fixed here, so this scene only ever initializes `Campaign_01`.
            init.CampaignID = "Campaign_01";
            init.PrefabNode = NodePrefab();
            init.PrefabBlock = BlockPrefab();
            init.PrefabLink = LinkPrefab();
            init.PrefabChesspiece = ChesspiecePrefab();

            NodeMapGraph();

            var cursor = Build.UI<UI_MapNodeVirtualCursor>("VirtualCursor", canvas);
            cursor.RTCursor = Build.UI<RectTransform>("Cursor", cursor.transform);

            var resources = Build.UI<UI_MapNodeGlobalResources>("Resources", canvas);
            resources.TxtCoin = Build.Text("Coins", resources.transform);
            resources.TxtFood = Build.Text("Food", resources.transform);

            var round = Build.UI<UI_RoundIndicator>("Round", canvas);
            round.TxtRoundCount = Build.Text("Day", round.transform);
            round.BtnEndRound = Build.Button("EndRound", round.transform, round.EndRound);
            round.ListIconRoot = Build.UI("Icons", round.transform);
            // The loop runs i = 1..4, making the images `Day1` to `Day4` under `Icons`.
            for (int i = 1; i <= 4; i++) Build.Image("Day" + i, round.ListIconRoot.transform);

            var mode = Build.UI<UI_SelectorModeChange>("Mode", canvas);
            mode.TxtCurrentMode = Build.Text("Current", mode.transform);
            // The `Select` button fills the move-mode field and the `Deselect` button fills the
            // view-mode field; each calls its own handler.
            mode.BtnMoveMode = Build.Button("Select", mode.transform, mode.OnClickSelectChess);
            mode.BtnViewMode = Build.Button("Deselect", mode.transform, mode.OnClickDeselectChess);

            var detail = Build.UI<UI_MapNodeDetail>("NodeDetail", canvas);
            detail.TxtNodeTitle = Build.Text("Title", detail.transform);
            detail.TxtNodeDetail = Build.Text("Detail", detail.transform);
            detail.ImgNodeThumbnail = Build.Image("Thumbnail", detail.transform);

            var banner = Build.UI<UI_NodeMapRoundUpdateBanner>("RoundBanner", canvas);
            // The `Animator` is added to the banner object itself, while the banner content lives
            // under `GOBannerRoot`, which starts hidden.
            banner.BannerController = banner.gameObject.AddComponent<Animator>();
            banner.GOBannerRoot = Build.UI("Banner", banner.transform);
            banner.GOBannerRoot.SetActive(false);
            banner.GOTeamRoot = Build.UI("Team", banner.GOBannerRoot.transform);
            banner.TxtTeamName = Build.Text("Name", banner.GOTeamRoot.transform);
            banner.ImgTeamIcon = Build.Image("Icon", banner.GOTeamRoot.transform);
            banner.GONewRoundRoot = Build.UI("NewRound", banner.GOBannerRoot.transform);
            banner.TxtRoundCount = Build.Text("Day", banner.GONewRoundRoot.transform);

            // The choice a node's optional events offer: enter or pass by.
            var options = Build.UI<UI_MapNodeEventOption>("NodeOptions", canvas);
            options.PrefabOptionTemplate = OptionPrefab();
            // Two items, `Option_0` and `Option_1`, are prebuilt next to a template prefab made
            // from the same `Option` factory.
            options.ListOptions = new List<UI_MapNodeEventOptionItem> { Option("Option_0", options.transform), Option("Option_1", options.transform) };

            var dialog = Build.UI<UI_MapNodeEventDialog>("EventDialog", canvas);
            dialog.GOPanelRoot = Build.UI("Panel", dialog.transform);
            dialog.TxtEventTitle = Build.Text("Title", dialog.GOPanelRoot.transform);
            dialog.TxtEventContent = Build.Text("Content", dialog.GOPanelRoot.transform);
            dialog.ImgEventThumbnail = Build.Image("Thumbnail", dialog.GOPanelRoot.transform);
            dialog.GOOptionContainer = Build.UI("Options", dialog.GOPanelRoot.transform);
            dialog.PrefabOptionTemplate = OptionPrefab();
            dialog.ListOptions = new List<UI_MapNodeEventOptionItem>();
            // The dialog gets three prebuilt options, `Option_0` to `Option_2`, inside its option
            // container. The `Battle` button sits apart from them, directly on the panel.
            for (int i = 0; i < 3; i++) dialog.ListOptions.Add(Option("Option_" + i, dialog.GOOptionContainer.transform));
            dialog.BattleOption = Build.Button("Battle", dialog.GOPanelRoot.transform);
            Build.Text("Text", dialog.BattleOption.transform, "Battle");

            var loot = Build.UI<UI_NodeMapLootReveal>("LootReveal", canvas);
            loot.PanelController = loot.gameObject.AddComponent<Animator>();
            loot.ImgLootIcon = Build.Image("Icon", loot.transform);
            loot.TxtLootPrefix = Build.Text("Prefix", loot.transform);
            loot.TxtLootSuffix = Build.Text("Suffix", loot.transform);

            var statistic = Build.UI<UI_NodeMap_StatisticController>("Statistic", canvas);
            statistic.RootPanel = Build.UI("Panel", statistic.transform);
            // The statistic panel starts hidden, so every child added below stays hidden with it.
            statistic.RootPanel.SetActive(false);
            statistic.TxtTitle = Build.Text("Title", statistic.RootPanel.transform);
            statistic.ImgContent = Build.Image("Image", statistic.RootPanel.transform);
            statistic.TxtContent = Build.Text("Content", statistic.RootPanel.transform);
            statistic.BtnNextScene = Build.Button("Next", statistic.RootPanel.transform, statistic.NextScene);
            // The lambda captures the switcher from the start of this method.
            statistic.BtnMainMenu = Build.Button("MainMenu", statistic.RootPanel.transform, () => switcher.LoadMenuScene());
            // The main-menu button starts hidden inside the already hidden panel, so showing the
            // panel alone does not show it.
            statistic.BtnMainMenu.gameObject.SetActive(false);
            // Two entries are kept in this order, so the fort entry is at index 0 and the
            // campaign-over entry at index 1.
            statistic.ListStatisticEvent = new List<UI_NodeMap_StatisticController.StatisticEventItem>
            {
                new UI_NodeMap_StatisticController.StatisticEventItem { StrTitle = "The road is open", StrContent = "The hill fort has fallen." },
                new UI_NodeMap_StatisticController.StatisticEventItem { StrTitle = "Campaign over", StrContent = "The march is over." },
            };

            // Continue: loads the campaign kept in save slot 0.
            var saveLoad = Build.UI<UI_MapNodeSaveLoad>("SaveLoad", canvas);
            saveLoad.Initializer = init;
            // The lambda always passes slot 0 and calls the save/load component, which holds a
            // reference to the initializer.
            saveLoad.BtnLoadPanel = Build.Button("Continue", saveLoad.transform, () => saveLoad.GenerateLoader(0));
        }

        // The camp (its hub, tavern, market and level brief answer the map's events) and the map over it.
        static void BuildCampaignMap()
        {
            // `BuildCamp` must create a camera tagged `MainCamera` before the next line. Otherwise
            // `Camera.main` has nothing to return and the rotation step fails.
            BuildCamp();
            var cam = Camera.main;
            // A pitch of 90 degrees turns that camera to look straight down on the map.
            cam.transform.rotation = Quaternion.Euler(90, 0, 0);
            var canvas = Build.Canvas("Canvas").transform;
            // The switcher is built here but not kept, since nothing below calls it.
            SceneSwitcher(canvas);
            CampaignMapObjects(cam, canvas);
        }

        // The campaign map's part of a scene: the ground, the player and the camera following it, the
        // places whose events it meets, and the manager that opens their panels.
        public static void CampaignMapObjects(Camera cam, Transform canvas)
        {
            // The box is 100 x 1 x 100 with its center 0.5 down, so its top face lies at the
            // object's own height and the player walks on a flat 100-unit square.
            var ground = Build.Object<BoxCollider>("Ground");
            ground.size = new Vector3(100, 1, 100);
            ground.center = new Vector3(0, -0.5f, 0);

            var player = Build.Object<UnityEngine.AI.NavMeshAgent>("Player");
            player.gameObject.AddComponent<Game_CampaignMapPlayerInput>();
            var travel = player.gameObject.AddComponent<Game_CampaignMapNavigationWaPointsVisualization>();
            // The travel-time text goes on the canvas, while the component that uses it sits on
            // the player.
            travel.text = Build.Text("TravelTime", canvas);
            // The camera's follow component is given the player object.
            cam.gameObject.AddComponent<Game_CampaignMapCamera>().Player = player.gameObject;

            var events = Build.UI<Game_CampaignMapEventMgr>("Events", canvas);
            // The event manager is given the player object.
            events.PlayerObj = player.gameObject;
            // Two places are built: `Inn` at (10, 0, 0) and `Bandits` at (0, 0, -10). Each loads
            // its event from `Game/CampaignMap/Events/Event_` followed by its own name, such as
            // `Event_Inn`.
            foreach (var (name, pos) in new[] { ("Inn", new Vector3(10, 0, 0)), ("Bandits", new Vector3(0, 0, -10)) })
            {
                var place = Build.Object<Game_CampaignMapEventTrigger>(name);
                place.transform.position = pos;
                // Every place gets the same radius of 2.
                place.radius = 2f;
                place.MapEvent = Resources.Load<Game_CampaignMapEventBase>("Game/CampaignMap/Events/Event_" + name);
            }
        }

        /// <summary>
        /// The panel is built with no parent. A `Selections` child carries the selection loader,
        /// and `ButtonHeight` is set to -40.
        /// </summary>
        static GameObject CampaignMapEventPanel()
        {
            var panel = Build.UI<Game_CampaignMapEventLoader>("EventPanel", null);
            panel.TitleContainer = Build.Text("Title", panel.transform);
            panel.DialogueContainer = Build.Text("Dialogue", panel.transform);
            panel.illustrationContainer = Build.Image("Illustration", panel.transform);
            panel.ButtonHeight = -40;
            Build.UI<Game_CampaignMapEventSelectionLoader>("Selections", panel.transform);
            return panel.gameObject;
        }

        // The scene's graph: the enemy team passes its turn, and pieces that meet start the fort's battle event.
        static void NodeMapGraph()
        {
            // Two message receivers drive the graph. A round-start message runs the end-turn unit
            // for team 1. An encounter message passes its `WParam` to the info unit, and that
            // unit's chess list feeds the event trigger for the `Event_Enemy` key.
            var machine = Build.Object<ScriptMachine>("NodeMapGraph");

            var roundStart = new BoltMessageRecv { MsgID = "WM.NODEMAP.ROUND.START" };
            machine.AddUnit(roundStart);
            var endTurn = machine.AddUnit(new BoltNodeMapEndTurn());
            Inline(endTurn.TeamID, 1);
            roundStart.trigger.ConnectToValid(endTurn.Enter);

            var encounter = new BoltMessageRecv { MsgID = "WM.NODEMAP.CHESS.ENCOUNTER" };
            machine.AddUnit(encounter);
            // With `HasControlPort` false, this unit has no flow input; it only supplies values,
            // which the trigger reads when the encounter receiver enters it.
            var info = machine.AddUnit(new BoltExposeChessEncounterInfo { HasControlPort = false });
            encounter.WParam.ConnectToValid(info.EncounterInfo);
            var trigger = machine.AddUnit(new BoltNodeMapTriggerEventByKey());
            Inline(trigger.EventKey, "Event_Enemy");
            info.ChessList.ConnectToValid(trigger.EventChess);
            encounter.trigger.ConnectToValid(trigger.Enter);
        }

        // A port's inline value, as the graph asset holds it.
        public static void Inline(ValueInput port, object value) =>
            typeof(ValueInput).GetMethod("SetDefaultValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(port, new[] { value });

        /// <summary>
        /// Builds a button with a child `Text` and adds the option item to it. The item's title is
        /// the first `Text` found on the button or under it.
        /// </summary>
        static UI_MapNodeEventOptionItem Option(string name, Transform parent)
        {
            var button = Build.Button(name, parent);
            Build.Text("Text", button.transform);
            var item = button.gameObject.AddComponent<UI_MapNodeEventOptionItem>();
            item.BtnAction = button;
            item.TxtButtonTitle = button.GetComponentInChildren<Text>();
            return item;
        }

        /// <summary>
        /// Both the options panel and the dialog call this, each getting a template from the same
        /// factory.
        /// </summary>
        static GameObject OptionPrefab() => Build.Prefab(() => Option("Option", null).gameObject);

        static GameObject NodePrefab() => Build.Prefab(() =>
        {
            var node = Build.Object<MapNode>("MapNode");
            // The `Selectable` layer and the radius-2 sphere collider give each node a body on
            // that layer.
            node.gameObject.layer = Layers.Selectable;
            node.gameObject.AddComponent<SphereCollider>().radius = 2f;
            node.StateSwitch = Build.Object<NodeStateSwitch>("State", node.transform);
            // Five status children are built, each named by its enum value and listed with that
            // value. `EnumNodeStatus.None` also gets its own child.
            foreach (var state in new[] { EnumNodeStatus.None, EnumNodeStatus.Visited, EnumNodeStatus.Highlighted, EnumNodeStatus.Selected, EnumNodeStatus.Invalid })
                node.StateSwitch.ListStateObjects.Add(new NodeStateSwitch.ItemStateObject { State = state, TargetObject = Build.Object(state.ToString(), node.StateSwitch.transform) });
            node.EventMarker = Build.Object<MapNodeEventMarker>("Marker", node.transform);
            // One marker child is built per event type (`Boss`, `Battle`, `Force`, `Optional`),
            // named by its enum value.
            foreach (var type in new[] { EnumNodeEventType.Boss, EnumNodeEventType.Battle, EnumNodeEventType.Force, EnumNodeEventType.Optional })
                node.EventMarker.ListMarkers.Add(new MapNodeEventMarker.ItemEventMarker { EventType = type, GOMarker = Build.Object(type.ToString(), node.EventMarker.transform) });
            node.BlockIndicator = Build.Object<OppositeNodeIndicator>("Opposite", node.transform);
            return node.gameObject;
        });

        static GameObject BlockPrefab() => Build.Prefab(() =>
        {
            var block = Build.Object<MapNodeBlock>("MapBlock");
            block.GOCameraFocus = Build.Object("Focus", block.transform);
            block.GOBlock = Build.Object("Ground", block.transform);
            // The sprite renderer sits on the `Ground` child, not on the block root, and a
            // separate `Focus` child holds the camera focus.
            block.SprBlockImage = block.GOBlock.AddComponent<SpriteRenderer>();
            return block.gameObject;
        });

        static GameObject LinkPrefab() => Build.Prefab(() =>
        {
            var link = Build.Object<MapNodeLink>("MapLink");
            // Every link draws through a `LineRenderer` on its own root object.
            link.LR = link.gameObject.AddComponent<LineRenderer>();
            return link.gameObject;
        });

        static GameObject ChesspiecePrefab() => Build.Prefab(() =>
        {
            var chess = Build.Object<MapChesspiece>("Chesspiece");
            chess.MaxSpeed = 20f;
            chess.Acc = 40f;
            chess.Spr = Build.Object("Sprite", chess.transform);
            // The sprite renderer is on the `Sprite` child, and `chess.Spr` holds that child
            // object.
            chess.Spr.AddComponent<SpriteRenderer>();
            var ap = Build.Object<MapChessAPIndicator>("AP", chess.transform);
            // The AP indicator lays its points in one column, spaced 0.3 by 0.3. Each point comes
            // from a nested prefab with four children: valid, highlight, normal and invalid.
            ap.ColumnCount = 1;
            ap.Interval = new Vector2(0.3f, 0.3f);
            ap.PrefabItem = Build.Prefab(() =>
            {
                var item = Build.Object<MapChessApIndicatorItem>("Point");
                item.ItemValid = Build.Object("Valid", item.transform);
                item.ItemHighLight = Build.Object("Highlight", item.transform);
                item.BGNormal = Build.Object("Normal", item.transform);
                item.BGInvalid = Build.Object("Invalid", item.transform);
                return item.gameObject;
            });
            chess.APIndicator = ap;
            return chess.gameObject;
        });
    }
}
