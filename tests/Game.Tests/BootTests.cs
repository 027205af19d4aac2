using System;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class BootTests
    {
        [Fact]
        public void TheLogosLeadToTheMainMenuAfterAnOfflineRoomIsJoined()
        {
            Assert.Contains("Current censored version code is NONE", GameFixture.BootLog);
            Assert.Contains("Logo Scene loading Complete", GameFixture.BootLog);
            Assert.Equal(Host.Scenes.MainMenu, GameFixture.BootScene);
            // With no connection the game plays offline in a room named after the day; the title page
            // then leaves it, so the menu starts in single player.
            Assert.Equal(new[] { "joined " + DateTime.Now.ToLongDateString(), "disconnected" }, GameFixture.Rooms.Take(2));
        }

        // A logo fades in over its fade-in time (half a second): a quarter of a second in, it shows by half.
        [Fact]
        public void ALogoFadesInOverItsFadeInTime()
        {
            GameFixture.Load(Host.Scenes.LoadingLogo, 1);
            GameFixture.Run("wait 0.25");
            Assert.InRange(Host.Player.Find("Canvas/Logos/Logo_Studio/Text").GetComponent<UnityEngine.UI.Text>().color.a, 0.3f, 0.7f);
            GameFixture.Run("wait 5");
            Assert.Equal(Host.Scenes.MainMenu, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
    }
}
