// The multiplayer scene "UI": the lobby with its server list, the game-mode page, map selection,
// the room list, join by room ID, the room page with its team and player rows, and the chat and
// player list; the robot opponent pages hang off the game-mode page.
using System.Collections.Generic;
using System.Linq;
using LORVIRA.Network;
using LORVIRA.UI;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The name UI_MainMenuTreeRoot loads for an invite; the main menu's Multiplayer button loads it too.
        public const string Multiplayer = "UI";
        // The level the official maps (Network/Official) play on: the battle scene laid out for a
        // match (Scenes/BattleHud.cs adds its end and exit).
        public const string FieldBattle = "FieldBattle";
        // The group of the level's own troops in a match: the first after the largest map's four
        // player slots (a player's group is its slot), so it is nobody's and its team is its own.
        public const int ComputerGroup = 4;

        /// <summary>
        /// The lobby scene and the match level are both registered here. The match level uses
        /// BuildBattle, and the lobby uses BuildMultiplayer.
        /// </summary>
        static void RegisterNetwork()
        {
            EngineHost.RegisterScene(Multiplayer, BuildMultiplayer);
            EngineHost.RegisterScene(FieldBattle, BuildBattle);
        }

        // What a match's level holds in place of a level's own conditions: its enemy in the
        // computer's group, and no catapult (in a match it would be the first slot's and keep that
        // team on the field); each of the maps' two teams wins when its troops are the last on the
        // field (a condition for a match); a team whose troops are all gone is out and loses
        // (NetworkGameWinLost, which then hides the exit button); the exit button, and the result
        // screen's main menu button, leave the match for the lobby (Network_ExitBattle).
        static void MatchLevel(Transform canvas, Transform conditions)
        {
            // GameObject.Find only returns active objects, and it returns null when there is none.
            // The level therefore needs an active "EnemySpawn" with a TroopSpawn, or this line
            // throws.
            GameObject.Find("EnemySpawn").GetComponent<TroopSpawn>().GroupID = ComputerGroup;
            MatchSpawnPoints();
            // DestroyImmediate removes the catapult spawn at once rather than at the end of the
            // frame, so nothing built after this point sees it.
            Object.DestroyImmediate(GameObject.Find("CatapultSpawn"));
            // Two teams, 0 and 1, give two conditions named "Team0Stands" and "Team1Stands". Each
            // is marked SupportMultiplayer.
            for (int team = 0; team < 2; team++)
            {
                var last = Build.Object<GameWinLost_LastGroupSurvive>("Team" + team + "Stands", conditions);
                last.ConditionTroopTeam = team;
                last.SupportMultiplayer = true;
            }

            // One "Match" object carries both the exit handler and NetworkGameWinLost. The exit
            // button is wired both as a click listener and as the handler's BtnExitGame field.
            var match = Build.Object<Network_ExitBattle>("Match");
            match.MainMenuName = Multiplayer;
            var exit = Build.Button("ExitGame", canvas, match.OnExitNetworkBattle);
            Build.Set(match, "BtnExitGame", exit);
            match.gameObject.AddComponent<NetworkGameWinLost>();
        }

        /// <summary>
        /// The camera, canvas, switcher and team colours come first; then the lobby and its pages.
        /// The robot page is parented to the canvas, not the lobby.
        /// </summary>
        static void BuildMultiplayer()
        {
            Build.Camera();
            var canvas = Build.Canvas("Canvas").transform;
            SceneSwitcher(canvas);
            TeamColors(canvas);

            var lobby = Build.UI<NetworkLobby>("Lobby", canvas);
            lobby.DropdownServerList = Choice("Server", lobby.transform);
            // The status line is a Network_UpdateClientState with a Text added beside it on the
            // same object.
            Build.UI<Network_UpdateClientState>("Status", lobby.transform).gameObject.AddComponent<Text>();
            LobbyHelpers(lobby.transform);

            var mode = Build.UI<UI_NetworkScene_GameMode_Selection>("GameMode", lobby.transform);
            var mapPage = Build.UI<Network_Select_Map>("MapSelect", lobby.transform);
            var roomPage = Build.UI<Network_Room>("Room", lobby.transform);
            var listPage = Build.UI<Network_RoomListV2>("RoomList", lobby.transform);
            var joinPage = Build.UI<Network_JoinRoom>("JoinRoom", lobby.transform);
            var invite = Build.UI<Network_InviteToRoom>("Invite", lobby.transform);
            var robots = Build.UI<RobotPlayerSettings>("Robots", canvas);
            // Every page except the game-mode page starts inactive, so the lobby opens on the mode
            // page.
            foreach (var page in new Component[] { mapPage, roomPage, listPage, joinPage, invite, robots })
                page.gameObject.SetActive(false);
            // An accepted invite moves on to the room page. The lobby holds the invite page as its
            // Invite.
            invite.NextPage = roomPage.gameObject;
            lobby.Invite = invite;

            // Return on the mode page goes back to the MainMenu scene. Create, Room list and Join
            // each point the mode page at the matching page object.
            Build.Set(mode, "MainMenuSceneName", MainMenu);
            Build.Set(mode, "Network_Lobby", lobby);
            Build.Set(mode, "NextPage", mapPage.gameObject);
            Build.Set(mode, "RoomListPage", listPage.gameObject);
            Build.Set(mode, "JoinRoomPage", joinPage.gameObject);
            Build.Set(mode, "BtnCreateGame", Build.Button("Create", mode.transform, mode.OnBtnClick_CreateGame));
            // The Join button is given to the mode page without a listener here.
            Build.Set(mode, "BtnJoinGame", Build.Button("Join", mode.transform));
            // Quick match only hides the page in the code; its button stays off.
            var quick = Build.Button("QuickMatch", mode.transform);
            quick.interactable = false;
            Build.Set(mode, "BtnQuickMatch", quick);
            Build.Set(mode, "BtnReturn", Build.Button("Return", mode.transform, mode.OnBtnClick_Return));
            // This button does not go through the mode page; it hides the mode page and shows the
            // robot page directly.
            Build.Button("Robots", mode.transform, () => { mode.gameObject.SetActive(false); robots.gameObject.SetActive(true); });

            // Page links: map select goes back to mode and on to the room. The room goes back to
            // map select or to the room list. The room list goes back to mode, on to the room, or
            // to the join page for search. The join page goes back to the list and on to the room.
            MapSelectPage(mapPage, mode.gameObject, roomPage.gameObject);
            RoomPage(roomPage, mapPage.gameObject, listPage.gameObject);
            RoomListPage(listPage, mode.gameObject, roomPage.gameObject, joinPage.gameObject);
            JoinRoomPage(joinPage, listPage.gameObject, roomPage.gameObject);
            RobotPages(canvas, robots, mode.gameObject);
            // The social canvas is built last and handed to the room page, which holds it while it
            // stays inactive.
            roomPage.Social = Social();
        }

        // The colours players choose from in a room (one a slot of the largest map), as the scene's
        // TroopColorMgr holds them.
        static void TeamColors(Transform canvas)
        {
            // Four colours for group IDs 0–3: 0 red, 1 blue, 2 green, 3 yellow. The UI colour
            // equals the troop colour. ComputerGroup 4 is outside this list.
            var colors = Build.Object<TroopColorMgr>("TroopColorMgr", canvas);
            var list = new[] { Color.red, Color.blue, Color.green, Color.yellow };
            for (int i = 0; i < list.Length; i++)
                colors.ListColorData.Add(new TroopColorData { GroupID = i, GroupColor = list[i], GroupUIColor = list[i] });
        }

        /// <summary>
        /// Map type toggles carry indexes 0 Coop, 1 Campaign and 2 PVP, with Coop on at start. The
        /// Official/Custom pair carries 0 and 1, with Official on. Both the groups and the toggle
        /// lists go to the page by field name.
        /// </summary>
        static void MapSelectPage(Network_Select_Map page, GameObject prePage, GameObject nextPage)
        {
            var t = page.transform;
            page.PrePage = prePage;
            page.NextPage = nextPage;
            var types = Build.UI<ToggleGroup>("Types", t);
            var typeToggles = new List<Toggle>();
            foreach (var (name, index) in new[] { ("Coop", 0), ("Campaign", 1), ("PVP", 2) })
                typeToggles.Add(IndexToggle(name, types, index, index == 0));
            var official = Build.UI<ToggleGroup>("Official", t);
            var officialToggles = new List<Toggle> { IndexToggle("Official", official, 0, true), IndexToggle("Custom", official, 1, false) };
            Build.Set(page, "TGMapType", types);
            Build.Set(page, "TGOfficialMap", official);
            Build.Set(page, "ListToggleMapType", typeToggles);
            Build.Set(page, "ListToggleOfficialMap", officialToggles);

            var maps = Build.UI<Network_MapList>("Maps", t);
            // The map list's Root is its own RectTransform, the parent for map items copied from
            // the prefab below.
            Build.Set(maps, "Root", maps.GetComponent<RectTransform>());
            maps.PrefabMapItem = Build.Prefab(() =>
            {
                var item = Build.UI<Network_MapList_Item>("MapItem", null);
                item.gameObject.AddComponent<Toggle>();
                Build.Set(item, "Title", Build.Text("Title", item.transform));
                return item.gameObject;
            });
            page.UIMapList = maps;
            Build.Set(page, "Detail", MapDetail("Detail", t));

            // The search control has an Animator and two mouse-event children for fade in and fade
            // out. Its input field is the same object the page uses as SearchField.
            var search = Build.UI<Network_SearchButton>("Search", t);
            search.gameObject.AddComponent<Animator>();
            search.FadeIn = Build.UI<Network_SearchButton_MouseEvent>("FadeIn", search.transform);
            search.FadeOut = Build.UI<Network_SearchButton_MouseEvent>("FadeOut", search.transform);
            search.SearchInputField = NetInput("Field", search.transform);
            page.SearchButton = search;
            page.SearchField = search.SearchInputField;

            // The password, allow-observer toggle and the two buttons are given without listeners
            // here.
            page.InputFieldPassword = NetInput("Password", t);
            page.AllowObserver = NetToggle("AllowObserver", t);
            page.BtnConfirm = Build.Button("Confirm", t);
            page.BtnGoBack = Build.Button("Back", t);
        }

        static void RoomPage(Network_Room room, GameObject prePage, GameObject roomListPage)
        {
            // Teams are copied from PrefabTeam into TeamContainer. Each team copy gets its title
            // and a Players root, and the rows come from PlayerRow.
            var t = room.transform;
            room.PrePage = prePage;
            room.RoomListPage = roomListPage;
            room.MapDetail = MapDetail("Detail", t);
            room.TeamContainer = Build.UI("Teams", t).transform;
            room.InputFieldPasswordInRoom = NetInput("Password", t);
            room.BtnStartGame = Build.Button("Start", t);
            room.BtnGoBack = Build.Button("Back", t);
            room.PrefabTeam = Build.Prefab(() =>
            {
                var team = Build.UI<Network_Team>("Team", null);
                Build.Set(team, "TeamTitle", Build.Text("Title", team.transform));
                Build.Set(team, "RootPlayerList", Build.UI("Players", team.transform).GetComponent<RectTransform>());
                return team.gameObject;
            }).GetComponent<Network_Team>();
            room.PrefabPlayerItem = Build.Prefab(PlayerRow).GetComponent<Network_PlayerItem_InRoom>();
            // Invites go to friends of the platform's social service; without one the list removes itself.
            Build.UI<UI_SocialNetworking_InviteFriend>("InviteFriend", t).gameObject.AddComponent<Dropdown>();
        }

        // One row of the room: a player slot with its team, colour, ready and open/closed controls.
        static GameObject PlayerRow()
        {
            // The row's controls are given by field name. A team dropdown and a colour dropdown,
            // the ready and slot toggles, the masks, and the local and remote indicators are all
            // children of the row.
            var row = Build.UI<Network_PlayerItem_InRoom>("Player", null);
            var t = row.transform;
            Build.Set(row, "TextPlayName", Build.Text("Name", t));
            // The team list's rows tell the dropdown of a click; the colour list's rows show their colour.
            var team = Build.Dropdown<UINetwork_TeamDropdownV2>("Team", t);
            // The parent of itemText is the template item that each dropdown option is copied
            // from. Adding the item component there gives every listed team option its own copy,
            // with white for normal and yellow for hover.
            var teamItem = team.itemText.transform.parent.gameObject.AddComponent<UINetwork_TeamDropdownItemV2>();
            Build.Set(teamItem, "Label", team.itemText);
            Build.Set(teamItem, "Normal", Color.white);
            Build.Set(teamItem, "Hover", Color.yellow);
            // The closed dropdown's look (caption, border, arrow) is a separate component on the
            // dropdown itself.
            var teamView = team.gameObject.AddComponent<UINetwork_TeamItemV2>();
            Build.Set(teamView, "Label", team.captionText);
            Build.Set(teamView, "Border", Build.Image("Border", team.transform));
            Build.Set(teamView, "DropdownArrow", Build.Image("Arrow", team.transform));
            Build.Set(row, "DropdownTeam", team);
            var color = Choice("Color", t);
            // The colour swatch goes on the colour dropdown's template item, so each listed colour
            // gets its own swatch image.
            var colorItem = color.itemText.transform.parent.gameObject.AddComponent<UI_Network_TeamColorItem>();
            Build.Set(colorItem, "ImgColor", Build.Image("Swatch", colorItem.transform));
            Build.Set(row, "DropdownTeamColor", color);
            // The ready toggle has a label, an Animator and UINetwork_ReadyInteraction on the same
            // object.
            var ready = NetToggle("Ready", t);
            Build.Text("Label", ready.transform);
            ready.gameObject.AddComponent<Animator>();
            ready.gameObject.AddComponent<UINetwork_ReadyInteraction>();
            Build.Set(row, "ToggleReady", ready);
            // The slot toggle's status component switches between the Open and Closed children and
            // marks the Mark image.
            var slot = NetToggle("Slot", t);
            var status = slot.gameObject.AddComponent<UI_ToggleSlotStatus>();
            status.target = Build.Image("Mark", slot.transform);
            status.GoON = Build.UI("Open", slot.transform);
            status.GoOFF = Build.UI("Closed", slot.transform);
            Build.Set(row, "ToggleSlotAvailable", slot);
            Build.Set(row, "ImageTeamColor", Build.Image("TeamColor", t));
            Build.Set(row, "MaskAfterReady", Build.UI("MaskReady", t));
            Build.Set(row, "MaskAfterReadyOther", Build.UI("MaskReadyOther", t));
            // Only the game-start mask, the placeholder and the closed-slot indicator are passed
            // through Inactive; the two ready masks are not.
            Build.Set(row, "MaskAfterGameStart", Inactive(Build.UI("MaskGameStart", t)));
            row.LocalPlaceHolder = Inactive(Build.UI("PlaceHolder", t));
            row.ClosedSlot_Indicator = Inactive(Build.UI("ClosedSlot", t));
            Build.Set(row, "LocalPlayerIndicator", Build.UI("Local", t));
            // The remote group holds a team text and a state text, given to the row by field name.
            var remote = Build.UI("Remote", t);
            Build.Set(row, "remoteGroup", remote);
            Build.Set(row, "remoteTeam", Build.Text("Team", remote.transform));
            Build.Set(row, "remoteState", Build.Text("State", remote.transform));
            return row.gameObject;
        }

        static void RoomListPage(Network_RoomListV2 list, GameObject modePage, GameObject roomPage, GameObject searchPage)
        {
            // The three column headers are sort toggles for creator, map and player count. Room
            // items are copied under the Rooms ToggleGroup.
            var t = list.transform;
            list.GameModePage = modePage;
            list.RoomPage = roomPage;
            list.SearchRoomPage = searchPage;
            Build.Set(list, "headerCreator", SortHeader("Creator", t));
            Build.Set(list, "headerRoom", SortHeader("Map", t));
            Build.Set(list, "headerPlayer", SortHeader("Players", t));
            list.BtnLockStatus = Build.Button("Locked", t);
            list.BtnLockStatusOn = Build.UI("LockedOn", list.BtnLockStatus.transform);
            var rooms = Build.UI<ToggleGroup>("Rooms", t);
            list.RTRootRoomItems = rooms.GetComponent<RectTransform>();
            list.PrefabRoomItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_Network_RoomList_Item>("Room", null);
                // Each room item's Toggle is stored on the item, its texts are map, players and
                // creator, and its Lock object is IconLock.
                item.Toggle = item.gameObject.AddComponent<Toggle>();
                item.RoomName = Build.Text("Map", item.transform);
                item.PlayerCount = Build.Text("Players", item.transform);
                item.PlayerName = Build.Text("Creator", item.transform);
                item.IconLock = Build.UI("Lock", item.transform);
                var latency = Build.UI<Network_UI_RoomList_Latency>("Latency", item.transform);
                latency.m_Text = latency.gameObject.AddComponent<Text>();
                // Two latency thresholds in rising order: ping 100 goes with green and ping 300
                // with red.
                latency.Cfgs = new[] { new Network_UI_RoomList_Latency.Item { ping = 100, C = Color.green }, new Network_UI_RoomList_Latency.Item { ping = 300, C = Color.red } };
                item.m_Latency = latency;
                // The observer root holds a Count text for the room's observers.
                item.ObserverRoot = Build.UI("Observers", item.transform);
                Build.Text("Count", item.ObserverRoot.transform);
                return item.gameObject;
            });
            list.BtnJoinGame = Build.Button("Join", t);
            list.BtnReturn = Build.Button("Return", t);
            list.BtnSearchRoom = Build.Button("Search", t);
            list.WaitForOperationMask = Build.UI("Wait", t);
            list.MapDetailInfo = MapDetail("Detail", t);

            // The password dialog has its own input, Confirm and Return buttons, and an
            // "Incorrect" object for a wrong password. The list holds it as InputPassword.
            var password = Build.UI<UI_Network_InputPassword>("Password", t);
            password.InputFieldPassword = NetInput("Input", password.transform);
            password.BtnConfirm = Build.Button("Confirm", password.transform);
            password.BtnReturn = Build.Button("Return", password.transform);
            password.IncorrectPasswordTips = Build.UI("Incorrect", password.transform);
            list.InputPassword = password;
        }

        static void JoinRoomPage(Network_JoinRoom page, GameObject prePage, GameObject nextPage)
        {
            // Every field of the join page is set by name: the previous and next pages, the room
            // ID and password inputs, an info text, and the two buttons.
            var t = page.transform;
            Build.Set(page, "PrePage", prePage);
            Build.Set(page, "NextPage", nextPage);
            Build.Set(page, "RoomID", NetInput("RoomID", t));
            Build.Set(page, "RoomPassword", NetInput("Password", t));
            Build.Set(page, "TextInfo", Build.Text("Info", t));
            Build.Set(page, "BtnConfirm", Build.Button("Confirm", t));
            Build.Set(page, "BtnGoBack", Build.Button("Back", t));
        }

        // The chat and the player list (Tab) of the match; one canvas holds both, asleep until the
        // room starts the match.
        static SocialUI Social()
        {
            // Deactivating the root first keeps the chat and the player list off until something
            // activates this canvas.
            var root = Build.Canvas("Social").transform;
            root.gameObject.SetActive(false);
            var chat = Build.UI<Chat>("Chat", root);
            Build.Set(chat, "input", NetInput("Input", chat.transform));
            var scroll = Build.UI<ScrollRect>("History", chat.transform);
            Build.Set(chat, "display", Build.Text("Text", scroll.transform));
            var preview = Build.UI<CanvasGroup>("Preview", chat.transform);
            Build.Set(chat, "preview", preview.gameObject.AddComponent<Text>());
            Build.Set(chat, "previewGroup", preview);
            // The chat's open toggle passes its bool to chat.FocusInput.
            Build.Set(chat, "toggle", NetToggle("Open", chat.transform, chat.FocusInput));
            var filter = Choice("Filter", chat.transform);
            // Filter index 0 is "All" and 1 is "Team". FilterMessage receives that index, and
            // optionKeys lists the localization keys in the same order, so the three must stay
            // aligned.
            filter.AddOptions(new List<string> { "All", "Team" });
            filter.onValueChanged.AddListener(chat.FilterMessage);
            Build.Set(chat, "teamFilter", filter);
            Build.Set(chat, "suggestion", Choice("Suggestion", chat.transform));
            Build.Set(chat, "optionKeys", new[] { "Chat_Filter_All", "Chat_Filter_Team" });

            // The player list's SocialUI is the object returned and given to the room page. Its
            // toggle sits on the root, and teams and players are copied from the two small
            // prefabs.
            var players = Build.UI<SocialUI>("Players", root);
            Build.Set(players, "toggle", NetToggle("Show", root));
            Build.Set(players, "teamPrefab", Build.Prefab(() => { var team = Build.UI("Team", null); Build.Text("Title", team.transform); return team; }));
            Build.Set(players, "playerPrefab", Build.Prefab(() => { var p = Build.UI("Player", null); Build.Image("Color", p.transform); Build.Text("Name", p.transform); return p; }));
            return players;
        }

        // The robot opponents: options for the match, then each robot's use and units.
        static void RobotPages(Transform canvas, RobotPlayerSettings settings, GameObject prePage)
        {
            // The setup page is a sibling under the canvas, hidden at start. Next on the options
            // page goes to it through NextPage.
            var t = settings.transform;
            var setup = Build.UI("RobotSetup", canvas);
            setup.SetActive(false);
            var troops = Build.UI<RobotPlayerTroopConfig>("Troops", setup.transform);
            settings.NextPage = setup;
            settings.TextMapName = Build.Text("Map", t);
            settings.RootOptions = Build.UI("Options", t).transform;
            settings.PrefabHorizontalSeparator = Build.Prefab(() => Build.UI("Separator", null));
            // Each option is copied from this prefab: a localized title and a
            // UI_Settings_Selection with left and right buttons. Bound ties those buttons to the
            // copy's own selection, so they step it by -1 and +1.
            settings.PrefabOption = Build.Prefab(() =>
            {
                var option = Build.UI<LocalizedText>("Option", null);
                option.AddTextGroup(Build.Text("Title", option.transform), "");
                var selection = Build.UI<UI_Settings_Selection>("Selection", option.transform);
                Build.Set(selection, "label", Build.Text("Value", selection.transform));
                Build.Set(selection, "btnL", Build.Button("Left", selection.transform, Bound<UI_Settings_Selection>(selection, SelectPrevious)));
                Build.Set(selection, "btnR", Build.Button("Right", selection.transform, Bound<UI_Settings_Selection>(selection, SelectNext)));
                Build.Set(selection, "onValueChanged", new UnityEvent<int>());
                return option.gameObject;
            });
            RobotPlayerSettings.OptionContent Content(string key) => new RobotPlayerSettings.OptionContent { OptionKey = key };
            // Both option items start at index 1, Normal, out of three choices.
            settings.OptionItems = new[]
            {
                new RobotPlayerSettings.OptionItem { OptionTitleKey = "RobotPlayer_Option_Difficulty", InitialOptionIndex = 1,
                    Options = new[] { Content("RobotPlayer_Easy"), Content("RobotPlayer_Normal"), Content("RobotPlayer_Hard") } },
                null,
                new RobotPlayerSettings.OptionItem { OptionTitleKey = "RobotPlayer_Option_Resources", InitialOptionIndex = 1,
                    Options = new[] { Content("RobotPlayer_Low"), Content("RobotPlayer_Normal"), Content("RobotPlayer_High") } },
            };
            // Hard robots start rich.
            settings.PresetValues = new[]
            {
                new RobotPlayerSettings.PresetValue { OptionTitleKey = "RobotPlayer_Option_Difficulty", Value = 2,
                    OtherOptionValues = new[] { new RobotPlayerSettings.PresetOptionValue { OptionTitleKey = "RobotPlayer_Option_Resources", Value = 2 } } },
            };
            // Back first calls OnBtnPre, then hides the robot page and shows the mode page passed
            // in as prePage.
            Build.Button("Next", t, settings.OnBtnNext);
            Build.Button("Back", t, () => { settings.OnBtnPre(); settings.gameObject.SetActive(false); prePage.SetActive(true); });

            var tt = troops.transform;
            troops.MapName = Build.Text("Map", tt);
            troops.RootTroopConfigItem = Build.UI("Robots", tt).transform;
            // The unit config is on the setup page and offers four unit keys, each wrapped in its
            // own config item.
            var units = setup.AddComponent<RobotPlayerTroopUnitConfig>();
            units.UnitItems = new[] { "Troop_Knight", "Troop_Shield", "Troop_Bow", "Troop_Spear" }
                .Select(key => new RobotPlayerTroopUnitConfig.RobotPlayerTroopUnitConfigItem { Key = key }).ToArray();
            // One slot prefab is used for both the robots' unit rows and the unit picker.
            var slotPrefab = Build.Prefab(() =>
            {
                var slot = Build.UI<RobotPlayerTroopUnitSelectorItem>("Unit", null);
                slot.GoEmpty = Build.UI("Empty", slot.transform);
                var toggle = NetToggle("Unit", slot.transform);
                slot.GoToggleUnit = toggle.gameObject;
                slot.UnitIcon = Build.Image("Icon", toggle.transform);
                Build.UI<Button>("Pick", toggle.transform);
                return slot.gameObject;
            });
            troops.PrefabTroopConfigItem = Build.Prefab(() =>
            {
                // A robot row has an Unused part with a Use button and an InUse part with a Trash
                // button. The InUse part also holds the unit root, and the Add button lives inside
                // that unit root.
                var item = Build.UI<RobotPlayerTroopConfigItem>("Robot", null);
                var it = item.transform;
                item.Background = Build.Image("Background", it);
                item.Flag = Build.Image("Flag", it);
                item.TxtRobotPlayerName = Build.Text("Name", it);
                item.Unuse = Build.UI("Unused", it);
                Build.Button("Use", item.Unuse.transform, item.OnBtnUseThis);
                item.Inuse = Build.UI("InUse", it);
                Build.Button("Trash", item.Inuse.transform, item.OnBtnTrashCanClicked);
                item.RootTroopUnitItem = Build.UI("Units", item.Inuse.transform).transform;
                item.GoBtnAdd = Build.Button("Add", item.RootTroopUnitItem, item.OnBtnAddClicked).gameObject;
                item.PrefabTroopUnitItem = slotPrefab;
                return item.gameObject;
            });
            // The unit picker stays usable while it locks the robots' buttons.
            var selector = Build.UI<RobotPlayerTroopUnitSelector>("Selector", setup.transform);
            // The picker's ToggleGroup groups the unit toggles. Clear, Apply and Cancel are
            // separate children, with Apply and Cancel wired to the picker's handlers.
            selector.gameObject.AddComponent<ToggleGroup>();
            selector.RootUnitSelectorItem = Build.UI("Units", selector.transform).transform;
            selector.PrefabUnitSelectorItem = slotPrefab;
            selector.GoClear = Build.UI("Clear", selector.transform);
            NetToggle("Toggle", selector.GoClear.transform);
            selector.GoBtnApply = Build.Button("Apply", selector.transform, selector.OnBtnApplyClicked).gameObject;
            selector.GoBtnCancel = Build.Button("Cancel", selector.transform, selector.OnBtnCancelClicked).gameObject;
            // Finish is on the troops page and calls its OnBtnFinishClicked.
            Build.Button("Finish", tt, troops.OnBtnFinishClicked);
        }

        /// <summary>
        /// These are static methods whose first parameter is the selection, so Bound can close them
        /// over one selection.
        /// </summary>
        static void SelectPrevious(UI_Settings_Selection selection) => selection.Select(-1);
        static void SelectNext(UI_Settings_Selection selection) => selection.Select(1);

        // A prefab's listener calling a method with a fixed argument on one of its own objects, as a
        // persistent listener holds it: bound to that object, so each copy calls its own.
        static UnityAction Bound<T>(T target, System.Action<T> method) where T : Object =>
            (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), target, method.Method);

        /// <summary>
        /// One detail panel layout (preview, title, description, player count) serves map select,
        /// the room and the room list.
        /// </summary>
        static Network_UI_Map_DetailInfo MapDetail(string name, Transform parent)
        {
            var detail = Build.UI<Network_UI_Map_DetailInfo>(name, parent);
            detail.MapPreview = Build.Image("Preview", detail.transform);
            detail.TextTitle = Build.Text("Title", detail.transform);
            detail.TextDescription = Build.Text("Description", detail.transform);
            detail.PlayerCount = Build.Text("Players", detail.transform);
            return detail;
        }

        /// <summary>
        /// A sort header is a button with an Animator; the UI_Sort_Toggle added beside them is what
        /// the room list is given.
        /// </summary>
        static UI_Sort_Toggle SortHeader(string name, Transform parent)
        {
            var header = Build.Button(name, parent);
            header.gameObject.AddComponent<Animator>();
            return header.gameObject.AddComponent<UI_Sort_Toggle>();
        }

        static Toggle IndexToggle(string name, ToggleGroup group, int index, bool on)
        {
            // SetIsOnWithoutNotify sets the starting state without calling onValueChanged
            // listeners. The toggle joins its group after that, carrying its Network_Toggle_Index.
            var toggle = NetToggle(name, group.transform);
            toggle.gameObject.AddComponent<Network_Toggle_Index>().Index = index;
            toggle.SetIsOnWithoutNotify(on);
            toggle.group = group;
            return toggle;
        }

        static Toggle NetToggle(string name, Transform parent, UnityAction<bool> onChanged = null)
        {
            var toggle = Build.UI<Toggle>(name, parent);
            // The toggle's image (its target graphic) is a child named "Background". A listener is
            // added only when one is passed.
            toggle.image = Build.Image("Background", toggle.transform);
            if (onChanged != null) toggle.onValueChanged.AddListener(onChanged);
            return toggle;
        }

        static InputField NetInput(string name, Transform parent)
        {
            // The input field gets a child Text named "Text".
            var field = Build.UI<InputField>(name, parent);
            Build.Text("Text", field.transform);
            return field;
        }
    }
}
