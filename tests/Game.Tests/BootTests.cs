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
    }
}
