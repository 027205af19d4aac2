using System.Linq;
using Host;
using Mivador;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.ResultTests;

namespace Game.Tests
{
    // The battle tutorial: each step's hint shows until its own action is done, then the next one;
    // a step done is remembered. The checklists of a level script and of a possessed soldier.
    [Collection("Game")]
    public class TutorialTests
    {
        static TutorialGroup Step(TutorialManager.TutorialType type) => Player.Find("Tutorial/" + type).GetComponent<TutorialGroup>();

        // Starts the battle with no tutorial step done yet.
        static void FreshTutorial()
        {
            foreach (TutorialManager.TutorialType type in System.Enum.GetValues(typeof(TutorialManager.TutorialType)))
                GameSaveMgr.shared.Storage.DeleteKey("Tutorial_" + type);
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Load(Scenes.Battle);
        }

        [Fact]
        public void TheStepsFollowTheirActionsAndADoneStepIsRemembered()
        {
            FreshTutorial();
            Assert.True(Step(TutorialManager.TutorialType.KEYBOARD_PAN_CAMERA).ActiveStatus);
            // Zooming first does not end the panning step: the zoom step is done ahead, unshown.
            GameFixture.Run("key K");
            Assert.True(Step(TutorialManager.TutorialType.KEYBOARD_PAN_CAMERA).ActiveStatus);
            Assert.True(Step(TutorialManager.TutorialType.MOUSE_ZOOM).Complete);
            GameFixture.Run("key W");
            Assert.False(Step(TutorialManager.TutorialType.KEYBOARD_PAN_CAMERA).ActiveStatus);
            Assert.True(Step(TutorialManager.TutorialType.MOUSE_ROTATE_CAMERA).ActiveStatus);
            GameFixture.Run("key L");
            Assert.False(Step(TutorialManager.TutorialType.MOUSE_ROTATE_CAMERA).ActiveStatus);
            Assert.False(Step(TutorialManager.TutorialType.MOUSE_ZOOM).ActiveStatus);

            GameFixture.Run("click Canvas/Deploy\nwait 2");
            Assert.True(Step(TutorialManager.TutorialType.MOUSE_SELECT_TROOP).ActiveStatus);
            var troop = Troop(HeroKeys.HeroType.Shield);
            CommandTests.Select(troop);
            Assert.Same(troop, Singleton<TroopMgr>.shared.TroopSelected);
            Assert.True(Step(TutorialManager.TutorialType.MOUSE_MOVE_TROOP).ActiveStatus);
            CommandTests.Mouse(new Vector3(-5, 0, -5), 1);
            Assert.False(Step(TutorialManager.TutorialType.MOUSE_MOVE_TROOP).ActiveStatus);
            Assert.True(Step(TutorialManager.TutorialType.MOUSE_MOVE_TROOP).Complete);

            // The next battle starts with no step left to show.
            GameFixture.Load(Scenes.Battle);
            GameFixture.Run("click Canvas/Deploy\nwait 1");
            Assert.All(Object.FindObjectsOfType<TutorialGroup>(), g => Assert.False(g.ActiveStatus));
        }
    
        static string[] Lines(string list) => Player.Find(list).GetComponentsInChildren<CheckListUnit>().Select(u => u.GetComponentInChildren<Text>().text).ToArray();

        [Fact]
        public void APossessedSoldierIsShownTheTipsOfItsKindOfTroopOnceAndTheyGoAfterAWhile()
        {
            BattleTests.Deploy();
            var troop = Troop(HeroKeys.HeroType.Shield);
            CommandTests.Select(troop);
            GameFixture.Run("key F\nwait 1");
            Assert.True(CurrentBaseT<LORVIRA.PossessController>.current.IsPossess);
            // The shield troop's two tips, each written in as it appears.
            Assert.Equal(new[] { "<color=#FFFFFFFF>左键攻击</color>", "<color=#FFFFFFFF>右键举盾格挡</color>" }, Lines("Canvas/PossessCheckList"));
            // Two seconds for each tip, then they go one by one.
            GameFixture.Run("wait 3");
            Assert.Equal(2, Lines("Canvas/PossessCheckList").Length);
            GameFixture.Run("wait 5");
            Assert.Empty(Lines("Canvas/PossessCheckList"));

            // Possessed again, the same kind of troop is not shown its tips again.
            GameFixture.Run("key F\nwait 1");
            CommandTests.Select(troop);
            GameFixture.Run("key F\nwait 4");
            Assert.True(CurrentBaseT<LORVIRA.PossessController>.current.IsPossess);
            Assert.Empty(Lines("Canvas/PossessCheckList"));
        }

        [Fact]
        public void ALevelScriptsChecklistTicksItsLinesButNotALockedOneAndClearsThemAll()
        {
            GameFixture.Load(Scenes.Battle);
            // What a level script calls.
            var checklist = Player.Find("Canvas/CheckList").GetComponent<CheckListTutorial>();
            checklist.AddTutorialUnit("Take the bridge");
            checklist.AddTutorialUnit("Hold the gate", true);
            GameFixture.Run("wait 1");
            var lines = Player.Find("Canvas/CheckList").GetComponentsInChildren<CheckListUnit>();
            Assert.Equal(new[] { "<color=#FFFFFFFF>Take the bridge</color>", "<color=#FF0000FF>Hold the gate</color>" }, lines.Select(l => l.GetComponentInChildren<Text>().text));
            checklist.CompleteTutorialUnit(0);
            checklist.CompleteTutorialUnit(1);
            GameFixture.Run("frames 1");
            Assert.Equal(new[] { true, false }, lines.Select(l => l.GetComponent<Animator>().GetBool("Complete")));

            checklist.RemoveAllCheckListUnit();
            GameFixture.Run("wait 1");
            Assert.All(lines, l => Assert.True(l.GetComponent<Animator>().GetBool("Over")));
            GameFixture.Run("wait 2");
            Assert.Empty(Player.Find("Canvas/CheckList").GetComponentsInChildren<CheckListUnit>());
        }
    }
}
