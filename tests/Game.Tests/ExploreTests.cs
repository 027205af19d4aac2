using Host;
using Mivador;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    [Collection("Game")]
    public class ExploreTests
    {
        readonly ITestOutputHelper output;
        public ExploreTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Explore()
        {
            int start = GameFixture.Log.ToString().Length;
            var editor = Sandbox.OpenTemplate();
            GameFixture.Run("click Canvas/Editor/Modes/Waypoint\nclick Canvas/Editor/Waypoints/NewWaypoint");
            Sandbox.Click(2, 0, 5);
            output.WriteLine(Player.Tree("Canvas/Editor/Waypoints"));
            foreach (var w in editor.CurrentMapData.DictWaypoints.Dict.Values) output.WriteLine($"wp {w.Name} {string.Join(";", w.ListRoutePoints)}");
            GameFixture.Run("click Canvas/Editor/Waypoints/RouteMode\nclick Canvas/Editor/Waypoints/NewRoute");
            Sandbox.Click(1, 0, 1);
            Sandbox.Click(5, 0, 1);
            Sandbox.Click(5, 0, 6);
            GameFixture.Run("click Canvas/Editor/Waypoints/Edit");
            foreach (var w in editor.CurrentMapData.DictRoutes.Dict.Values) output.WriteLine($"route {w.Name} {string.Join(";", w.ListRoutePoints)}");
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
        }
    }
}
