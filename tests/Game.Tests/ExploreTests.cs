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
            GameFixture.Run("click Canvas/Editor/Toolbar/Teams\nchoose Canvas/Editor/Teams/Groups/Group(Clone)[1]/Team 0\nclick Canvas/Editor/Teams/Conditions/Team(Clone)[0]/AddWin\nchoose Canvas/Editor/Teams/Conditions/Team(Clone)[0]/TypeSelect/Type 1\nclick Canvas/Editor/Teams/Conditions/Team(Clone)[0]/TypeSelect/Add\nclick Canvas/Editor/Teams/Apply");
            output.WriteLine(Player.Tree("Canvas/Editor/Teams"));
            foreach (var c in editor.CurrentMapData.ListWinLostCondition) output.WriteLine($"{c.ConditionType} team {c.ConditionTroopTeam} win {c.IsWin}");
            output.WriteLine($"group1 team {TroopTeamMgr.GetTeamByGroupID(1)}");
            editor.PrepareSaveData();
            foreach (var t in editor.CurrentMapData.ListTroopGroupTeam) output.WriteLine($"saved {t.GroupID}:{t.GroupTeam}");
            output.WriteLine(GameFixture.Log.ToString().Substring(start));
        }
    }
}
