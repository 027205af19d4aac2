using System.Linq;
using Host;
using Mivador.Unit;
using Mivador.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The camp's battle as the player fights it: the ready heroes' troops are sent at the enemy until it
    // is beaten.
    [Collection("Game")]
    public class CampBattleTests
    {
        [Fact]
        public void AnArcherAndASpearHeroWinTheCampsBattleByAttackOrders()
        {
            GameFixture.Load(Scenes.MainMenu);
            GameFixture.Run("key Space\nclick Canvas/Menu/Start\nwait 1");
            CampTests.Run("click @Menu/NewGame\nframes 2");
            // The tavern draws its candidates; the next day brings new ones until these two stand in it.
            for (int seed = 1; ; seed++)
            {
                Random.InitState(seed);
                CampTests.Run("click @Menu/Tavern");
                var kinds = new[] { 0, 1 }.Select(i => Player.Find(CampTests.C + "Tavern/Candidate" + i).GetComponent<UI_Panel_Candidate>().HeroData.UnitType);
                if (kinds.OrderBy(k => k).SequenceEqual(new[] { "Body_Bow", "Body_Spear" })) break;
                CampTests.Run("click @Tavern/Candidate0/Cancel\nclick @Menu/NextDay");
            }
            CampTests.Run("click @Tavern/Candidate0/HireSwitch/Hire\nclick @Menu/Tavern\nclick @Tavern/Candidate1/HireSwitch/Hire");
            for (int i = 0; i < 2; i++) CampTests.Run($"click @Heroes/List/Hero(Clone)[{i}]/Toggle\nclick @HeroTabs/Tabs/Properties/Ready");
            CampTests.Run("click @Top/Battle\nwait 1");
            Assert.Equal(Scenes.CampBattle, SceneManager.GetActiveScene().name);
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            int log = GameFixture.Log.ToString().Length;
            GameFixture.Run("click Canvas/Deploy\nwait 3");

            // Each hero's troop is clicked and sent at the ground an enemy soldier stands on, again and again
            // (the ground under a soldier's body lies a cell beyond him, where spearmen would brace out of
            // reach of the enemy's braced spearmen).
            for (int i = 0; i < 40 && ResultTests.Troops(Scenes.EnemyGroup).Length > 0; i++)
            {
                var enemy = ResultTests.Troops(Scenes.EnemyGroup)[0].CaptainUnit;
                foreach (var troop in ResultTests.Troops(0).Where(t => t.Data.TheHeroSaveData != null && t.CaptainUnit != null))
                {
                    CommandTests.Select(troop);
                    CommandTests.Mouse(enemy.transform.position, 1);
                }
                GameFixture.Run("wait 3");
            }
            GameFixture.Run("wait 6");
            Assert.Contains("Game End, Game result: 1 ", GameFixture.Log.ToString().Substring(log));
            // And back to the camp.
            GameFixture.Run("wait 10");
            Assert.Equal(Scenes.Camp, SceneManager.GetActiveScene().name);
        }
    }
}
