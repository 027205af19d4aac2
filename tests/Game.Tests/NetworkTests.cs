// Multiplayer through the Photon stand-in's local master: this player alone, so what it sees and does
// in a room it makes, and the master's rules as they settle its requests.
using System.Linq;
using Host;
using Mivador;
using Photon.Pun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class NetworkTests : System.IDisposable
    {
        public void Dispose() => NetworkTests.LeaveMultiplayer();

        const string Page = "Canvas/Lobby/";

        static SWSNetworkManager Sws => Singleton<SWSNetworkManager>.shared;

        // Back to the main menu's title page, which takes the game off the server and into single player.
        internal static void LeaveMultiplayer()
        {
            CrossSceneEnvironmentVariables.Current?.ListMainMenuPanelStat?.Clear();
            GameFixture.Load(Scenes.MainMenu);
            EngineHost.RunFrames(2);
            Assert.False(PhotonNetwork.IsConnected);
        }

        // From the main menu to the multiplayer scene, connected to the local master and in its lobby.
        internal static void EnterLobby()
        {
            LeaveMultiplayer();
            GameFixture.Run("key Space\nclick Canvas/Menu/Multiplayer");
            for (int i = 0; i < 20 && !PhotonNetwork.InLobby; i++) EngineHost.RunFrame();
            Assert.Equal(Scenes.Multiplayer, SceneManager.GetActiveScene().name);
            Assert.True(PhotonNetwork.InLobby);
        }

        // Create, a PVP map (0: Field Battle, 2 teams of 2; 1: Duel, fixed colours), a password, Confirm.
        internal static void CreateRoom(int map = 0, string password = "", bool observers = false)
        {
            EnterLobby();
            GameFixture.Run("click " + Page + "GameMode/Create\nclick " + Page + "MapSelect/Types/PVP");
            var item = Player.Find(Page + "MapSelect/Maps").transform.GetChild(map).gameObject;
            Assert.True(EventSystem.PlayerClick(item));
            EngineHost.RunFrame();
            if (password != "") GameFixture.Run("type " + Page + "MapSelect/Password " + password);
            if (observers) GameFixture.Run("click " + Page + "MapSelect/AllowObserver");
            GameFixture.Run("click " + Page + "MapSelect/Confirm\nframes 3");
            Assert.True(PhotonNetwork.InRoom);
        }

        internal static Network_PlayerItem_InRoom LocalRow() =>
            Object.FindObjectsOfType<Network_PlayerItem_InRoom>().Single(r => r.CustomPlayerData?.Player?.IsLocal == true);

        static Network_PlayerItem_InRoom SlotRow(int slot) =>
            Object.FindObjectsOfType<Network_PlayerItem_InRoom>().Single(r => !r.IsObserverUI && r.SlotIndex == slot);

        internal static T Part<T>(Component c, string name) where T : Component => c.transform.Find(name).GetComponent<T>();

        internal static void Choose(Network_PlayerItem_InRoom row, string dropdown, int index)
        {
            Assert.True(EventSystem.PlayerChoose(Part<Dropdown>(row, dropdown).gameObject, index));
            EngineHost.RunFrames(3);
        }

        internal static void Click(Component c, string name)
        {
            Assert.True(EventSystem.PlayerClick(c.transform.Find(name).gameObject));
            EngineHost.RunFrames(2);
        }

        static int Mine(string key) => Sws.GetPlayerIntProperties(PhotonNetwork.LocalPlayer, key, -1);

        static int RoomInt(string key) => (int)PhotonNetwork.CurrentRoom.CustomProperties[key];

        [Fact]
        public void AMatchIsMadeInARoomWithAPasswordAndItsStartLoadsTheLevel()
        {
            CreateRoom(password: "secret");
            var room = PhotonNetwork.CurrentRoom;
            Assert.Equal(NetworkLobby.CalculateMD5Hash("secret"), room.CustomProperties["PswMD5"]);
            Assert.Equal(PhotonNetwork.NickName, room.CustomProperties["Creator"]);
            var row = LocalRow();
            Assert.Equal(PhotonNetwork.NickName, Part<Text>(row, "Name").text);
            Assert.Equal((0, 0), (Mine(SWSNetworkManager.Player_SlotIndex_In_Room), Mine(SWSNetworkManager.Player_Team_In_Room)));

            // Team 2: the master moves the player to the first slot of that team.
            Choose(row, "Team", 1);
            Assert.Equal((2, 1), (Mine(SWSNetworkManager.Player_SlotIndex_In_Room), Mine(SWSNetworkManager.Player_Team_In_Room)));
            Assert.False(Player.Find(Page + "Room/Start").GetComponent<Button>().interactable);
            Click(LocalRow(), "Ready");
            Assert.True(Sws.GetPlayerBoolProperties(PhotonNetwork.LocalPlayer, SWSNetworkManager.Player_Ready_In_Room));
            Assert.False(LocalRow().transform.Find("Team").GetComponent<Dropdown>().interactable);

            GameFixture.Run("click " + Page + "Room/Start\nframes 3");
            Assert.Equal(Scenes.FieldBattle, SceneManager.GetActiveScene().name);
            Assert.False(room.IsOpen);
            Assert.False(NetworkLobby.CanJoinRoom(room));
            Assert.Equal(2, Mine(SWSNetworkManager.Player_GroupID));
            Assert.Equal(2, Sws.LocalPlayerGroupID);
            Assert.Equal((1, 2), (Sws.PlayerCount, Sws.MultiplayerTeamCount));
        }

        [Fact]
        public void TheMatchStartedInTheRoomDeploysItsTroopsOverTheNetworkAndTheyFight()
        {
            CreateRoom();
            Click(LocalRow(), "Ready");
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click " + Page + "Room/Start\nframes 5");
            Assert.Equal(Scenes.FieldBattle, SceneManager.GetActiveScene().name);
            Assert.True(Sws.IsMultiPlayers);
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Deploy\nwait 4");

            // The player's troops, made through the room under the player's slot as their group: each
            // troop and soldier is a view of this player, carrying what another client builds it from.
            var troops = Mivador.Unit.TroopMgr.shared.AllTroops.Where(t => t.GroupID == Sws.LocalPlayerGroupID && !t.CanOperate).ToArray();
            Assert.Equal(2, troops.Length);
            Assert.Equal(0, Sws.LocalPlayerGroupID);
            var view = troops[0].GetComponent<PhotonView>();
            Assert.True(view.IsMine);
            Assert.Same(view, PhotonView.Find(view.ViewID));
            var data = Mivador.Unit.TroopPhotonData.FromBinary((byte[])view.InstantiationData[0]);
            Assert.Equal(("Game/Troop/Assist/Troop-Bolt-Template", "Game/Units/Unit_Shield", "Game/Units/Hero_Shield", 10),
                (data.BaseInfo.PrefabTroopAddress, data.BaseInfo.PrefabUnitAddress, data.BaseInfo.PrefabHeroAddress, data.BaseInfo.InitUnitCount));
            Assert.Equal(new object[] { view.ViewID, 0, 1 }, troops[0].CaptainUnit.GetComponent<PhotonView>().InstantiationData);
            Assert.All(troops.SelectMany(t => t.Units), u => Assert.True(u.GetComponent<PhotonView>().ViewID > PhotonNetwork.LocalPlayer.ActorNumber * 1000));

            // The archers shoot the level's enemy, and the battle runs without a fault.
            var enemy = Mivador.Unit.TroopMgr.shared.AllTroops.Single(t => t.GroupID == Scenes.ComputerGroup);
            GameFixture.Run("wait 15");
            Assert.True(enemy == null || enemy.Units.Count < 10);
            var said = GameFixture.Log.ToString().Substring(log);
            Assert.DoesNotContain("Exception", said);
            Assert.DoesNotContain("Error", said);
        }

        // The match ends as a match level ends it: a team wins when its troops are the last on the
        // field. The level's own troops stand in the computer's group, on no player's team, whichever
        // team the player took. The result screen's main menu button leaves the room for the lobby.
        [Fact]
        public void AMatchIsWonByTheLastTeamOnTheFieldAndItsResultScreenLeavesForTheLobby()
        {
            CreateRoom();
            Choose(LocalRow(), "Team", 1);
            Click(LocalRow(), "Ready");
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click " + Page + "Room/Start\nframes 5");
            Assert.Equal(Scenes.FieldBattle, SceneManager.GetActiveScene().name);
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Deploy\nwait 4");
            var enemy = Mivador.Unit.TroopMgr.shared.AllTroops.Single(t => t.GroupID == Scenes.ComputerGroup);
            Assert.False(TroopTeamMgr.InSameTeam(Sws.LocalPlayerGroupID, enemy.GroupID));
            // The player deployed at its slot's place.
            Assert.All(ResultTests.Troops(Sws.LocalPlayerGroupID), t => Assert.True(Vector3.Distance(t.CaptainUnit.transform.position, Scenes.SlotPositions[2]) < 8));
            Assert.True(Player.Find("Canvas/ExitGame").activeInHierarchy);

            for (int i = 0; i < 90 && !Player.Find("Canvas/Statistic/Panel").activeInHierarchy; i++) GameFixture.Run("wait 1");
            Assert.True(enemy == null);
            // The second team's (1) win.
            Assert.Contains("Game End, Game result: 10 ", GameFixture.Log.ToString().Substring(log));
            Assert.DoesNotContain("Exception", GameFixture.Log.ToString().Substring(log));
            Assert.True(Player.Find("Canvas/Statistic/Panel/Result/Win").activeInHierarchy);
            Assert.False(Player.Find("Canvas/Statistic/Panel/Continue").activeInHierarchy);
            GameFixture.Run("click Canvas/Statistic/Panel/NetworkMainMenu\nframes 5");
            Assert.Equal(Scenes.Multiplayer, SceneManager.GetActiveScene().name);
            Assert.False(PhotonNetwork.InRoom);
            for (int i = 0; i < 20 && !PhotonNetwork.InLobby; i++) EngineHost.RunFrame();
            Assert.True(PhotonNetwork.InLobby);
        }

        // A team whose troops have all fallen is out of the match: it has lost, the exit button goes
        // and the result screen shows the loss.
        [Fact]
        public void ATeamWhoseTroopsAllFallIsOutAndHasLostTheMatch()
        {
            CreateRoom();
            Click(LocalRow(), "Ready");
            GameFixture.Run("click " + Page + "Room/Start\nframes 5");
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Deploy\nwait 4");
            foreach (var troop in ResultTests.Troops(Sws.LocalPlayerGroupID)) ResultTests.Kill(troop);
            GameFixture.Run("wait 3");
            Assert.False(Player.Find("Canvas/ExitGame").activeInHierarchy);
            GameFixture.Run("wait 6");
            Assert.True(Player.Find("Canvas/Statistic/Panel/Result/Lose").activeInHierarchy);
            Assert.True(Player.Find("Canvas/Statistic/Panel/NetworkMainMenu").activeInHierarchy);
        }

        [Fact]
        public void LeavingTheRoomClosesItAndReturnsToTheMapPageInTheLobby()
        {
            CreateRoom();
            var name = PhotonNetwork.CurrentRoom.Name;
            GameFixture.Run("click " + Page + "Room/Back\nframes 4");
            Assert.False(PhotonNetwork.InRoom);
            Assert.True(PhotonNetwork.InLobby);
            Assert.True(Player.Find(Page + "MapSelect").activeSelf);
            Assert.Equal(-1, Mine(SWSNetworkManager.Player_SlotIndex_In_Room));
            // The room went with its last player: joining it by name fails.
            PhotonNetwork.JoinRoom(name);
            EngineHost.RunFrames(2);
            Assert.False(PhotonNetwork.InRoom);
        }

        [Fact]
        public void ATeamWhoseSlotsAreClosedRefusesThePlayer()
        {
            CreateRoom();
            Click(SlotRow(2), "Slot");
            Click(SlotRow(3), "Slot");
            Assert.Equal(0b1100, RoomInt("ClosedSlotMask"));
            Assert.Equal(2, RoomInt("MaxPlayingCount"));
            Choose(LocalRow(), "Team", 1);
            Assert.Equal((0, 0), (Mine(SWSNetworkManager.Player_SlotIndex_In_Room), Mine(SWSNetworkManager.Player_Team_In_Room)));

            Click(SlotRow(3), "Slot");
            Choose(LocalRow(), "Team", 1);
            Assert.Equal((3, 1), (Mine(SWSNetworkManager.Player_SlotIndex_In_Room), Mine(SWSNetworkManager.Player_Team_In_Room)));
        }

        // Where colours are free, a slot nobody holds shows no ready toggle; the player's own does.
        [Fact]
        public void AnEmptySlotsRowShowsNoReadyToggle()
        {
            CreateRoom();
            Assert.False(SlotRow(1).transform.Find("Ready").gameObject.activeSelf);
            Assert.True(LocalRow().transform.Find("Ready").gameObject.activeSelf);
        }

        [Fact]
        public void AnObserverLeavesItsSlotAndNoGameStartsWithoutPlayers()
        {
            CreateRoom(observers: true);
            Assert.Equal(4, RoomInt("MaxOBCount"));
            Choose(LocalRow(), "Team", 2);
            Assert.True(Sws.GetPlayerBoolProperties(PhotonNetwork.LocalPlayer, SWSNetworkManager.Player_OB));
            Assert.Equal(-1, Mine(SWSNetworkManager.Player_SlotIndex_In_Room));
            Assert.True(LocalRow().IsObserverUI);
            Assert.Equal((0, 1), (RoomInt("CurPlayingCount"), RoomInt("CurOBCount")));
            Assert.False(Player.Find(Page + "Room/Start").GetComponent<Button>().interactable);
        }

        [Fact]
        public void ColoursAreChosenFreelyUnlessTheMapFixesThemBySlot()
        {
            CreateRoom();
            Choose(LocalRow(), "Color", 3);
            Assert.Equal(3, Mine(SWSNetworkManager.Player_TeamColor_In_Room));

            CreateRoom(map: 1);
            var row = LocalRow();
            Assert.Equal(0, Mine(SWSNetworkManager.Player_TeamColor_In_Room));
            Assert.False(Part<Dropdown>(row, "Color").interactable);
            // A request the dropdown would not send is refused by the master too.
            Sws.TrySetPlayerTeamColorIndex(PhotonNetwork.LocalPlayer, 1);
            EngineHost.RunFrames(3);
            Assert.Equal(0, Mine(SWSNetworkManager.Player_TeamColor_In_Room));
        }

        // Where the map fixes colours by slot, only a click on a row of the team list moves the
        // player: the master puts it in the first slot of that team.
        [Fact]
        public void OnAFixedColourMapTheTeamIsChangedFromItsList()
        {
            CreateRoom(map: 1);
            Choose(LocalRow(), "Team", 1);
            Assert.Equal((1, 1), (Mine(SWSNetworkManager.Player_SlotIndex_In_Room), Mine(SWSNetworkManager.Player_Team_In_Room)));
            Assert.Equal(1, Mine(SWSNetworkManager.Player_TeamColor_In_Room));
        }

        [Fact]
        public void ARoomPasswordTravelsAsItsHashAndOnlyTheRightOneMatches()
        {
            CreateRoom(password: "secret");
            var room = PhotonNetwork.CurrentRoom;
            Assert.False(NetworkLobby.IsRoomPasswordMatched(room, "wrong"));
            Assert.False(NetworkLobby.IsRoomPasswordMatched(room, ""));
            Assert.True(NetworkLobby.IsRoomPasswordMatched(room, "secret"));
            // The master changes it in the room; clearing it opens the room to anyone.
            GameFixture.Run("type " + Page + "Room/Password other\nframes 2");
            Assert.False(NetworkLobby.IsRoomPasswordMatched(room, "secret"));
            Assert.True(NetworkLobby.IsRoomPasswordMatched(room, "other"));
            Player.Find(Page + "Room/Password").GetComponent<InputField>().text = "";
            GameFixture.Run("type " + Page + "Room/Password \nframes 2");
            Assert.True(NetworkLobby.IsRoomPasswordMatched(room, ""));
        }

        [Fact]
        public void AnotherServerIsChosenByReconnectingToItAndRemembered()
        {
            EnterLobby();
            GameFixture.Run("choose " + Page + "Server 1\nframes 6");
            Assert.True(PhotonNetwork.InLobby);
            Assert.Equal("localhost:5055", PhotonNetwork.ServerAddress);
            Assert.Equal(1, System.BitConverter.ToInt32(GameSaveMgr.shared.Storage.Load("PhotonServerIndex")));
            GameFixture.Run("choose " + Page + "Server 0\nframes 6");
            Assert.Equal("localhost", PhotonNetwork.ServerAddress);
        }
    }
}

namespace Game.Tests
{
    [Collection("Game")]
    public class ChatTests : System.IDisposable
    {
        public void Dispose() => NetworkTests.LeaveMultiplayer();

        static Text History => Player.Find("Social/Chat/History/Text").GetComponent<Text>();

        static void Say(string text) => GameFixture.Run("type Social/Chat/Input " + text);

        static Toggle Open => Player.Find("Social/Chat/Open").GetComponent<Toggle>();

        // From a room on a map that fixes colours by slot (Duel) into its match: the room's start
        // wakes the chat and the player list, and they go with the player into the level.
        static void StartMatch()
        {
            NetworkTests.CreateRoom(map: 1);
            NetworkTests.Click(NetworkTests.LocalRow(), "Ready");
            GameFixture.Run("click Canvas/Lobby/Room/Start\nframes 5");
            Assert.Equal(Scenes.FieldBattle, SceneManager.GetActiveScene().name);
        }

        // Enter opens the chat; a message goes to the player's team unless All is chosen, its banned
        // words masked.
        [Fact]
        public void InTheMatchEnterOpensTheChatAndAMessageGoesMaskedToTheChosenAudience()
        {
            StartMatch();
            GameFixture.Run("key Return");
            Assert.True(Open.isOn);
            Say("hello BadWord, cheater!");
            var said = History.text.TrimEnd();
            Assert.EndsWith(PhotonNetwork.NickName + "</color>: hello *******, *******!", said);
            Assert.Contains("[Team] ", said);
            Assert.Equal("", Player.Find("Social/Chat/Input").GetComponent<InputField>().text);
            GameFixture.Run("choose Social/Chat/Filter 0");
            Say("hi");
            Assert.Contains("[All] ", History.text.TrimEnd().Split('\n').Last());
            GameFixture.Run("key Escape");
            Assert.False(Open.isOn);
        }

        [Fact]
        public void TheMasterBansOnlyPlayersOfTheListTheMatchFills()
        {
            StartMatch();
            var nick = PhotonNetwork.NickName;
            // The list shows each team and its players in their colours; the chat learns this
            // player's team and colour; Tab shows it.
            var list = Player.Find("Social/Players").transform;
            Assert.Equal(2, list.childCount);
            Assert.Contains(" 1", list.GetChild(0).GetComponentInChildren<Text>().text);
            Assert.Contains(">" + nick + "<", list.GetChild(1).GetComponentInChildren<Text>().text);
            Assert.Equal(new[] { nick }, LORVIRA.Network.SocialUI.Players);
            var chat = Player.Find("Social/Chat").GetComponent<LORVIRA.Network.Chat>();
            Assert.Equal(0, chat.TeamIndex);
            Assert.Equal(ColorUtility.ToHtmlStringRGBA(list.GetChild(1).GetComponentInChildren<Image>().color), chat.HtmlColor);
            GameFixture.Run("key Tab");
            Assert.True(Player.Find("Social/Show").GetComponent<Toggle>().isOn);

            GameFixture.Run("key Return");
            Say("/ban Nobody");
            Assert.EndsWith("failed to ban 'Nobody'", History.text.TrimEnd());
            Say("/ban " + nick);
            Assert.EndsWith("banned '" + nick + "'", History.text.TrimEnd());
        }
    }
}

namespace Game.Tests
{
    [Collection("Game")]
    public class RobotTests : System.IDisposable
    {
        public void Dispose() => NetworkTests.LeaveMultiplayer();

        const string Robot = "Canvas/RobotSetup/Troops/Robots/Robot(Clone)/";

        static RobotPlayerConfigMgr Config => Singleton<RobotPlayerConfigMgr>.shared;

        static void OpenRobotPages()
        {
            NetworkTests.EnterLobby();
            GameFixture.Run("click Canvas/Lobby/GameMode/Robots");
        }

        // Add on the first robot, the unit at that place of the picker, Apply.
        static void AddUnit(int unit)
        {
            GameFixture.Run("click " + Robot + "InUse/Units/Add");
            Assert.True(EventSystem.PlayerClick(Player.Find("Canvas/RobotSetup/Selector/Units").transform.GetChild(unit).Find("Unit").gameObject));
            GameFixture.Run("click Canvas/RobotSetup/Selector/Apply");
        }

        static RobotPlayerTroopConfigItem FirstRobot => Player.Find(Robot).GetComponent<RobotPlayerTroopConfigItem>();

        [Fact]
        public void TheOpponentsOptionsAndUnitsAreKeptForTheMatch()
        {
            OpenRobotPages();
            // Hard difficulty brings its preset: rich robots; the choice stops at the last option.
            GameFixture.Run("click Canvas/Robots/Options/Option(Clone)/Selection/Right");
            var difficulty = Player.Find("Canvas/Robots/Options/Option(Clone)/Selection/Right").GetComponent<Button>();
            Assert.False(difficulty.interactable);
            GameFixture.Run("click Canvas/Robots/Next");
            Assert.True(Config.IsValid);
            Assert.Equal(2, Config.DictConfig["RobotPlayer_Option_Difficulty"]);
            Assert.Equal(2, Config.DictConfig["RobotPlayer_Option_Resources"]);

            Assert.Equal(Config.RobotPlayerMaxCount, Player.Find("Canvas/RobotSetup/Troops/Robots").transform.childCount);
            GameFixture.Run("click " + Robot + "Unused/Use");
            AddUnit(2);
            GameFixture.Run("click Canvas/RobotSetup/Troops/Finish");
            Assert.Equal(new[] { "Troop_Bow" }, Config.DictUnits[0]);
            Assert.Empty(Config.DictUnits[3]);
        }

        [Fact]
        public void ARobotTakesAtMostSixUnitsAndClearingASlotRemovesItsUnit()
        {
            OpenRobotPages();
            GameFixture.Run("click Canvas/Robots/Next\nclick " + Robot + "Unused/Use");
            for (int i = 0; i < 6; i++) AddUnit(i % 4);
            Assert.Equal(6, FirstRobot.UnitKeys.Count);
            Assert.False(FirstRobot.GoBtnAdd.activeInHierarchy);

            // The first unit's slot, Clear, Apply.
            GameFixture.Run("click " + Robot + "InUse/Units/Unit(Clone)/Unit/Pick");
            Assert.True(Player.Find("Canvas/RobotSetup/Selector/Clear").activeSelf);
            Assert.False(Player.Find("Canvas/RobotSetup/Troops/Finish").GetComponent<Button>().interactable);
            GameFixture.Run("click Canvas/RobotSetup/Selector/Clear/Toggle\nclick Canvas/RobotSetup/Selector/Apply");
            Assert.Equal(new[] { "Troop_Shield", "Troop_Bow", "Troop_Spear", "Troop_Knight", "Troop_Shield" }, FirstRobot.UnitKeys);
            Assert.True(FirstRobot.GoBtnAdd.activeInHierarchy);
            Assert.True(Player.Find("Canvas/RobotSetup/Troops/Finish").GetComponent<Button>().interactable);
        }
    }
}

namespace Game.Tests
{
    [Collection("Game")]
    public class PlatformTests : System.IDisposable
    {
        public void Dispose() => NetworkTests.LeaveMultiplayer();

        [Fact]
        public void WithoutASteamOrWeGameClientFriendsAndInvitesAreAbsentAndSavesStayLocal()
        {
            // The boot's DRM check made Steam's manager and put the cloud storage on it; with no
            // client the storage stays the local one.
            Assert.NotNull(Object.FindObjectOfType<LORVIRA.SteamCloud>().GetComponent<SteamManager>());
            Assert.False(SteamManager.Initialized);
            Assert.Null(SocialNetworkingFeature.Instance.SocialNetworking);
            Assert.IsType<LORVIRA.UnityPlayerPrefs>(GameSaveMgr.shared.Storage);
            // No invite arrives, so the title page stays in the menu.
            Assert.False(Singleton<SWSNetworkManager>.shared.IsInviteRoomIDValid);
            GameFixture.Load(Scenes.MainMenu);

            // The room is made under a name the game draws; no platform ticket signs the player in,
            // no friend list is offered and the joining notice stays away.
            NetworkTests.CreateRoom();
            Assert.Equal(Singleton<SWSNetworkManager>.shared.PlayerNickName, PhotonNetwork.NickName);
            Assert.Null(PhotonNetwork.NetworkingClient.AuthValues);
            Assert.Null(Object.FindObjectOfType<UI_SocialNetworking_InviteFriend>());
            UI_SocialNetworking_Notifier.Show(true);
            Assert.Null(Object.FindObjectOfType<UI_SocialNetworking_Notifier>());
        }
    }
}
