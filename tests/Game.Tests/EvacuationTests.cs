using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The map editor's evacuation point: a played map whose win is a troop evacuated is won there.
    [Collection("Game")]
    public class EvacuationTests
    {
        [Fact]
        public void ATroopSentOffAtTheEvacuationPointLeavesTheFieldAndWinsTheMapWhoseWinIsAnEvacuation()
        {
            var editor = Sandbox.OpenTemplate();
            // The player's troop on the near row, the evacuation point (the brush after the tiles') two cells off.
            GameFixture.Run("click Canvas/Editor/Modes/PlaceTroop\nclick Canvas/Editor/Troops/NewDefinition\nclick Canvas/Editor/Troops/Definitions/Definition(Clone)/Place");
            Sandbox.Click(1, 0, 1);
            Sandbox.PickBrush(6);
            Sandbox.Click(3, 0, 1);
            Assert.Equal("evacuation_point", Assert.Single(editor.CurrentMapData.ListAdditionInfo).AdditionID);
            // The player's team wins when one troop of its group has evacuated.
            const string team = "Canvas/Editor/Teams/Conditions/Team(Clone)[0]";
            GameFixture.Run("click Canvas/Editor/Toolbar/Teams\nclick " + team + "/AddWin\nchoose " + team + "/TypeSelect/Type 2\nclick " + team + "/TypeSelect/Add\nclick Canvas/Editor/Teams/Apply\nclick Canvas/Editor/Teams/Close");
            Assert.Equal(ItemWinLostCondition.EnumConditionType.TROOP_EVACUATE, Assert.Single(editor.CurrentMapData.ListWinLostCondition).ConditionType);

            int? result = null;
            Share<MessageCenter>.shared.Register("WM.GAME.RESULT", (w, l) => result = (int)w);
            GameFixture.Run("click Canvas/Editor/Toolbar/Play\nclick Canvas/Play/Start\nwait 1");
            var troop = CommandTests.Troops.AllTroops.Single(t => t.GroupID == 0);
            const string button = "Canvas/Bubbles/EvacuateBubble(Clone)/Buttons/Button(Clone)";
            Assert.Equal("撤离 " + troop.Data.CustomizedPortrait.CharacterName, GameFixture.Text(button + "/Title"));
            Assert.Null(result);

            GameFixture.Run("click " + button + "\nwait 10");
            Assert.True(troop == null || troop.Units.Count == 0);
            Assert.Contains(troop, CommandTests.Troops.AllTroopsEvacuated);
            Assert.Equal(1, result);
        }
    }
}
