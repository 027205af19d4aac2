using System.Linq;
using Host;
using Mivador;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using Xunit;
using static Game.Tests.AbilityTests;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // The abilities of each troop type, one of each kind: an aimed skill, a toggle, a passive, and a
    // war machine's ammo in its command bar.
    [Collection("Game")]
    public class TroopAbilityTests : System.IDisposable
    {
        // The hero made ready in the camp stays out of the battles of the other tests.
        public void Dispose() => Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot = null;

        [Fact]
        public void TheCatapultTakesStonesBroughtToItThrowsWhereAimedAndItsBarSwitchesItsAmmo()
        {
            // On the second level, held for a minute whatever becomes of the enemy.
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Load(Scenes.Battle2);
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            var catapult = Troops.AllPlayerTroops.First(t => t.TroopOperator != null);
            var battle = (TroopUnitBattle_Catapult)catapult.CaptainUnit.BattleMgr.CurrentBattle;
            Select(Shields);
            Mouse(catapult.CaptainUnit.transform.position, 1);
            for (int i = 0; i < 16 && !catapult.HasOperators; i++) GameFixture.Run("wait 0.5");

            // The archers' L picks the catapult to bring it stones: they walk there and load two.
            // (Given a key, 5, they are picked by it to be sent off the catapult again.)
            var archers = Archers;
            Select(archers);
            GameFixture.Run("key LeftShift+Alpha5\nkey L");
            Mouse(catapult.CaptainUnit.transform.position + Vector3.up);
            GameFixture.Run("frames 2");
            Mouse(catapult.CaptainUnit.transform.position + Vector3.up, 0);
            for (int i = 0; i < 20 && catapult.CaptainUnit.GetComponent<Mivador.Ammo>() == null; i++) GameFixture.Run("wait 0.5");
            Assert.Equal(2, catapult.CaptainUnit.GetComponent<Mivador.Ammo>().ListConfigs.Sum(c => c.Count));
            GameFixture.Run("key Alpha5");
            Mouse(Scenes.DeployPosition, 1);
            GameFixture.Run("wait 3");

            // Its aimed fire (E) shows the level's build grid while a point is picked; a click there
            // and it throws at that point, its auto fire (G) off.
            var stones = battle.Artillery.Ammos.First();
            int count = stones.Count;
            var target = catapult.CaptainUnit.transform.position + new Vector3(0, 0, 9);
            Select(catapult);
            Key(Ability<TroopAbilityForceAttack>(catapult));
            Mouse(target);
            GameFixture.Run("frames 2");
            Assert.True(CurrentBaseT<MiniMapCollection>.current.IsConstructAreaShow);
            Mouse(target, 0);
            Assert.False(CurrentBaseT<MiniMapCollection>.current.IsConstructAreaShow);
            for (int i = 0; i < 16 && stones.Count == count; i++) GameFixture.Run("wait 0.5");
            Assert.False(battle.IsAutoFire);
            Assert.Equal(count - 1, stones.Count);
            Assert.True(GameUtility.HorizonOffset(battle.TargetPos, target).magnitude < 1.5f);

            // B opens the bar in the operator camera, a slot for each ammo type.
            Select(catapult);
            GameFixture.Run("key B\nwait 1");
            Assert.Equal(PlatformSpecificController.CameraControllerState.Operator, PlatformSpecificController.current.CurrentCameraControllerState);
            Assert.True(GameFixture.Shown("ArtilleryCommand(Clone)"));
            var fire = battle.Artillery.Ammos.ElementAt(1);
            count = fire.Count;

            // H takes the burning stones; a click throws one where the aim is
            GameFixture.Run("key H");
            Assert.Equal(1, battle.Artillery.AmmoIndex);
            // (once it is loaded again after the aimed throw).
            Mouse(catapult.transform.position + new Vector3(0, 0, 10), 0);
            for (int i = 0; i < 20 && fire.Count == count; i++) GameFixture.Run("wait 0.5");
            Assert.Equal(count - 1, fire.Count);

            // Escape leaves the bar and the operator camera.
            GameFixture.Run("key Escape\nwait 1");
            Assert.False(GameFixture.Shown("ArtilleryCommand(Clone)"));
            Assert.Equal(PlatformSpecificController.CameraControllerState.Strategy, PlatformSpecificController.current.CurrentCameraControllerState);
        }

        [Fact]
        public void AVolleyIsAimedWithinItsReachAndRainsEachArchersArrowsThereThenCoolsDown()
        {
            BattleTests.Deploy();
            var troop = Archers;
            var volley = Ability<Ability_ArcherArrowVolley>(troop);
            var target = troop.CaptainUnit.transform.position + new Vector3(-15, 0, 5);

            // Aimed beyond its four cells, the mark stays at the edge of its reach.
            Select(troop);
            Key(volley);
            Assert.Equal(BattleFSMController.BattleStateType.ActiveAbility, State);
            Mouse(target);
            var aim = volley.GetComponentInChildren<SelectTargetIndicator>().IndicatorPos;
            Assert.InRange(GameUtility.HorizonOffset(aim, troop.CaptainUnit.transform.position).magnitude, 9.9f, 10.1f);

            // A click there: the three rounds of every archer land around the mark (the first arrows
            // lie there no longer by the time the last come down).
            Mouse(target, 0);
            GameFixture.Run("wait 3");
            var landed = Object.FindObjectsOfType<Transform>().Count(t => t.name == "ArrowInGround(Clone)" && Vector3.Distance(t.position, aim) < 5);
            Assert.True(landed > 2 * troop.Units.Count);
            Assert.Equal(1, volley.Count);
            Assert.True(volley.Percent < 1);

            // Cooling down, its key does not aim again.
            Select(troop);
            Key(volley);
            Assert.Equal(BattleFSMController.BattleStateType.Select, State);
        }

        [Fact]
        public void OneMineBuiltSpendsOneOfItsTwoCharges()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var mine = Ability<AbilityMine>(troop);
            Assert.Equal(2, mine.Count);
            Select(troop);
            Key(mine);
            Mouse(new Vector3(0, 0, -5));
            GameFixture.Run("frames 1");
            Mouse(new Vector3(0, 0, -5), 0);
            for (int i = 0; i < 20 && Object.FindObjectOfType<BuildConstructing>() != null; i++) GameFixture.Run("wait 0.5");
            Assert.NotNull(Object.FindObjectOfType<TrapBase>());
            Assert.Equal(1, mine.Count);
        }

        [Fact]
        public void KeepFormationIsSwitchedOnAndOffByItsButton()
        {
            BattleTests.Deploy();
            var troop = Archers;
            var keep = Ability<AbilityKeepFormation>(troop);

            Select(troop);
            GameFixture.Run("click " + Button(keep));
            Assert.True(troop.ContainsProperty(AbilityKeepFormation.KeyAbilityKeepFormation));
            Select(troop);
            Assert.Same(keep.DataUIIconOn, Player.Find(Button(keep) + "/Icon").GetComponent<UnityEngine.UI.Image>().sprite);

            GameFixture.Run("wait 1.5");
            Select(troop);
            GameFixture.Run("click " + Button(keep));
            Assert.False(troop.ContainsProperty(AbilityKeepFormation.KeyAbilityKeepFormation));
            Select(troop);
            Assert.Same(keep.DataUIIconOff, Player.Find(Button(keep) + "/Icon").GetComponent<UnityEngine.UI.Image>().sprite);
        }

        // A new game's shield hero with that experience learns each passive in the camp's skills tab (one
        // upgrade a dog tag), is made ready and deploys in the camp's battle.
        static HeroSaveData ShieldHeroLearnsAndGoesToBattle(int experience, params (string name, int tags)[] passives)
        {
            CampTests.NewGame();
            var hero = CampTests.HireShieldTroop();
            hero.UnitExperience = experience;
            GameFixture.Load(Scenes.Camp);
            CampTests.Select(0);
            CampTests.Run("click @HeroTabs/Tabs/Bar/SkillsTab");
            foreach (var (name, tags) in passives)
            {
                var items = Player.Find(CampTests.C + "HeroTabs/Tabs/Skills/Passive").GetComponentsInChildren<UI_Panel_AbilityItem>().ToList();
                int i = items.FindIndex(item => item.Ta.name == name);
                CampTests.Run($"click @HeroTabs/Tabs/Skills/Passive/Ability(Clone)[{i}]/Toggle" + string.Concat(Enumerable.Repeat("\nclick @HeroTabs/Tabs/Skills/Upgrade", tags)));
            }
            CampTests.Run("click @HeroTabs/Tabs/Bar/PropertiesTab\nclick @HeroTabs/Tabs/Properties/Ready\nclick @Top/Battle\nwait 1");
            EngineHost.SetMousePosition(new Vector3(Screen.width / 2, Screen.height / 2, 0));
            GameFixture.Run("click Canvas/Deploy\nwait 3");
            return hero;
        }

        [Fact]
        public void APassiveAHeroLearntInTheCampWorksInHisTroopInTheBattle()
        {
            // A shield hero with dog tags learns to stand firm (never knocked down) and to block with
            // his shield, is made ready and goes to the battle.
            var hero = ShieldHeroLearnsAndGoesToBattle(150, ("AbilityImmuneKnockDown", 1), ("AbilityShieldBlock", 1));
            Assert.Equal(Scenes.CampBattle, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);

            // His troop holds it and shows it among its passives;
            // none of his soldiers can be knocked down, unlike those of the other troops.
            var troop = Troops.AllPlayerTroops.Single(t => t.Data.TheHeroSaveData == hero);
            var firm = Ability<AbilityImmuneKncokDown>(troop);
            Select(troop);
            Assert.Contains(Player.Find("Canvas/Selected/Abilities/Passives").GetComponentsInChildren<TroopAbilityUIBtn>(), b => b.Ability == firm);
            Assert.All(troop.Units, u => Assert.False(u.SupportKnockDown()));
            Assert.All(Enemy.Units, u => Assert.True(u.SupportKnockDown()));

            // An enemy soldier's blows from the front are now and then turned away by the shield.
            var soldier = troop.Units[1];
            var foe = Enemy.Units[0];
            int blocked = 0;
            for (int n = 0; n < 8; n++)
            {
                foe.transform.position = soldier.transform.position + soldier.transform.forward;
                float hp = soldier.Health.HP;
                soldier.TakeDamage(5, foe.transform);
                if (soldier.Health.HP == hp) blocked++;
                GameFixture.Run("wait 1.1");
            }
            Assert.True(blocked > 0);
        }

        [Fact]
        public void AStrikeBackLearntToItsLastLevelHitsTheFoeWhoseBlowTheShieldBlocked()
        {
            // A shield hero learns to block, and to strike back as far as it goes, and goes to the battle.
            var hero = ShieldHeroLearnsAndGoesToBattle(500, ("AbilityShieldBlock", 1), ("Ability_ShieldStrikeBack", 3));

            // Now and then a blow from the front is blocked and struck back at the foe at once.
            var soldier = Troops.AllPlayerTroops.Single(t => t.Data.TheHeroSaveData == hero).Units[1];
            var foe = Enemy.Units[0];
            int struck = 0;
            for (int n = 0; n < 12 && struck == 0; n++)
            {
                foe.transform.position = soldier.transform.position + soldier.transform.forward;
                float hp = foe.Health.HP;
                soldier.TakeDamage(5, foe.transform);
                if (foe.Health.HP < hp) struck++;
                GameFixture.Run("wait 1.1");
            }
            Assert.True(struck > 0);
        }
    }
}
