using System.Linq;
using Host;
using Mivador;
using Mivador.UI;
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

            int logStart = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Editor/Toolbar/Play\nclick Canvas/Play/Start\nwait 1");
            // The troop placed (the save slot's troops may have deployed beside it), and its button in the point's bubble.
            var point = Object.FindObjectOfType<TroopUnitBuildingEvacuationPoint>();
            var troop = CommandTests.Troops.AllTroops.Where(t => t.GroupID == 0).OrderBy(t => (t.transform.position - point.transform.position).sqrMagnitude).First();
            const string buttons = "Canvas/Bubbles/EvacuateBubble(Clone)/Bubble/Buttons";
            var button = Player.Find(buttons).GetComponentsInChildren<BubbleButtonItem>().Single(b => b.Item.SelectedTroop == troop);
            Assert.Equal("撤离 " + troop.Data.CustomizedPortrait.CharacterName, button.TxtButtonTitle.text);
            Assert.DoesNotContain("Game End", GameFixture.Log.ToString().Substring(logStart));

            GameFixture.Run("click " + buttons + "/" + button.name + "[" + button.transform.GetSiblingIndex() + "]\nwait 10");
            Assert.True(troop == null || troop.Units.Count == 0);
            Assert.Contains(troop, CommandTests.Troops.AllTroopsEvacuated);
            // The player's team (bit 0) won.
            Assert.Contains("Game End, Game result: 1 ", GameFixture.Log.ToString().Substring(logStart));
        }
    }
}
