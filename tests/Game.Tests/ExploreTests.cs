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
            const string place = "click Canvas/Editor/Troops/Definitions/Definition(Clone)/Place";
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\n" + place);
            Sandbox.Click(3, 0, 1);
            Sandbox.Click(3, 0, 1);
            output.WriteLine(Player.Tree("Canvas/Editor/Troops"));
            GameFixture.Run("choose Canvas/Editor/Troops/Group 1\nchoose Canvas/Editor/Troops/AI 1\nwait 0.2");
            var conf = editor.CurrentMapData.ListTroopSpawn[0];
            output.WriteLine($"group {conf.GroupID} ai {conf._TroopAIID} data {conf.AIData?.AIID} sets {conf.AIData?.ListAISets.Count}");
            GameFixture.Run("click Canvas/Editor/Troops/AISets/AddSet\nwait 0.2");
            conf = editor.CurrentMapData.ListTroopSpawn[0];
            output.WriteLine($"group {conf.GroupID} ai {conf._TroopAIID} data {conf.AIData?.AIID} sets {conf.AIData?.ListAISets.Count}");
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
        }
    }
}
