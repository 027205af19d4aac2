// The game, started once for the whole run as the player starts it (saves go to a temporary folder);
// each test goes on from there, loading the scene it needs as the game would.
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: Game.Tests.SameSeedEachTest]

namespace Game.Tests
{
    // Each test starts from the same random seed, whatever ran before it.
    public class SameSeedEachTestAttribute : Xunit.Sdk.BeforeAfterTestAttribute
    {
        public override void Before(System.Reflection.MethodInfo methodUnderTest) => UnityEngine.Random.InitState(1);
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    public class GameFixture
    {
        // What the game logged, and where it was when the player's start was over.
        public static readonly StringWriter Log = new StringWriter();
        public static string BootLog;
        public static string BootScene;
        // The rooms the game joined and left on its way.
        public static readonly System.Collections.Generic.List<string> Rooms = new System.Collections.Generic.List<string>();

        class RoomWatcher : Photon.Pun.MonoBehaviourPunCallbacks
        {
            public override void OnJoinedRoom() => Rooms.Add("joined " + Photon.Pun.PhotonNetwork.CurrentRoom.Name);
            public override void OnDisconnected(Photon.Realtime.DisconnectCause cause) => Rooms.Add("disconnected");
        }

        public GameFixture()
        {
            var saves = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", saves);
            Console.SetOut(TextWriter.Synchronized(Log));
            // One seed for every run, so a run goes the same way each time.
            UnityEngine.Random.InitState(1);
            var watcher = new GameObject("RoomWatcher").AddComponent<RoomWatcher>();
            UnityEngine.Object.DontDestroyOnLoad(watcher.gameObject);
            Player.Start();
            BootLog = Log.ToString();
            BootScene = SceneManager.GetActiveScene().name;
        }

        // Loads a scene as the game does and runs frames until it has started.
        public static void Load(string scene, int frames = 3)
        {
            SceneManager.LoadScene(scene);
            EngineHost.RunFrames(frames);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }

        public static void Run(string commands)
        {
            foreach (var line in commands.Split('\n')) Player.Execute(line);
        }

        // The text of a UI object, and whether it shows, by its path.
        public static string Text(string path) => Player.Find(path).GetComponent<UnityEngine.UI.Text>().text;
        public static bool Shown(string path) => Player.Find(path).activeInHierarchy;
    }
}
