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
    public class NetworkTests
    {
        const string Page = "Canvas/Lobby/";

        static SWSNetworkManager Sws => Singleton<SWSNetworkManager>.shared;

        // From the main menu to the multiplayer scene, connected to the local master and in its lobby.
        internal static void EnterLobby()
        {
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\nclick Canvas/Menu/Multiplayer\nframes 5");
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

        // The level scenes are built with the battle; until their builder is in, a bare scene stands for them.
        internal static void LevelScenes()
        {
            if (typeof(Scenes).GetField("Battle") != null) return;
            EngineHost.RegisterScene("Battle", () => Build.Camera());
            EngineHost.RegisterScene("Battle2", () => Build.Camera());
        }

        [Fact]
        public void AMatchIsMadeInARoomAndStartsTheLevelOnEveryClient()
        {
            LevelScenes();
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
            Assert.Equal("Battle", SceneManager.GetActiveScene().name);
            Assert.False(room.IsOpen);
            Assert.False(NetworkLobby.CanJoinRoom(room));
            Assert.Equal(2, Mine(SWSNetworkManager.Player_GroupID));
            Assert.Equal(2, Sws.LocalPlayerGroupID);
            Assert.Equal((1, 2), (Sws.PlayerCount, Sws.MultiplayerTeamCount));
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
