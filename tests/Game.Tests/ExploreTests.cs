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
            GameFixture.Run("click Canvas/Editor/Toolbar/Units\nwait 0.5");
            GameFixture.Run("click Canvas/Editor/Units/AddUnit\ntype Canvas/Editor/Units/UnitDetail/Editor/Basic/Name Pikeman\ntype Canvas/Editor/Units/UnitDetail/Editor/Basic/HP/Edit/Input 9999\nclick Canvas/Editor/Units/UnitDetail/Editor/Confirm\nwait 0.5");
            GameFixture.Run("click Canvas/Editor/Units/Filters/Custom\nclick Canvas/Editor/Units/Modes/SET_EDIT\nwait 0.3");
            GameFixture.Run("click Canvas/Editor/Units/UnitList/TabSet/NewSet\ntype Canvas/Editor/Units/SetDetail/Editor/Name Guards\nclick Canvas/Editor/Units/SetDetail/Editor/Members");
            output.WriteLine(Player.Tree("Canvas/Editor/Units/SetDetail"));
            GameFixture.Run("click Canvas/Editor/Units/SetDetail/Editor/Members/NotInSet/Candidate(Clone)/Select\nclick Canvas/Editor/Units/SetDetail/Editor/Members/ApplyMembers\nclick Canvas/Editor/Units/SetDetail/Editor/Confirm\nwait 0.5");
            output.WriteLine(Player.Tree("Canvas/Editor/Units"));
            output.WriteLine(string.Join(",", System.IO.Directory.GetFiles(Application.persistentDataPath + "/MapEditor/UnitData")));
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
        }
    }
}
