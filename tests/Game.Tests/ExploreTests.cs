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
            GameFixture.Run("click Canvas/Editor/Modes/Logic\nclick Canvas/Editor/Logic/Processes/New\ntype Canvas/Editor/Logic/Processes/NewProcess/Name Alarm\nclick Canvas/Editor/Logic/Processes/NewProcess/Confirm");
            output.WriteLine(Player.Tree("Canvas/Editor/Logic"));
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
            GameFixture.Run("type Canvas/Editor/Logic/Process/Trigger/Values/Value(Clone)/Input Gate1\nclick Canvas/Editor/Logic/Process/Add\nclick Canvas/Editor/Logic/Process/AddStep/Confirm");
            output.WriteLine(Player.Tree("Canvas/Editor/Logic"));
            GameFixture.Run("type Canvas/Editor/Logic/Process/Steps/Step(Clone)/Values/Value(Clone)/Input Intruders!\nclick Canvas/Editor/Logic/Process/Save");
            foreach (var p in editor.CurrentMapData.ListProcessSaveData) output.WriteLine($"process {p.ProcessName} {p.ProcessTrigger.TriggerID} {p.ProcessTrigger.ListParamItems[0].ParamValue} units {p.ListLogicUnits.Count} {p.ListLogicUnits[0].UnitID} {p.ListLogicUnits[0].ListParamItems[0].ParamValue}");
            output.WriteLine(Player.Tree("Canvas/Editor/Logic/Processes"));
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
        }
    }
}
