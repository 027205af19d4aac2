using System.Linq;
using Host;
using Mivador;
using Mivador.Core;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // A troop's abilities in battle: the bar of the selected troop, abilities fired by hotkey or
    // button, aimed ones confirmed on the ground, cooldowns, charges, timed buffs and passives.
    [Collection("Game")]
    public class AbilityTests
    {
        const string Bar = "Canvas/Selected/Abilities";

        internal static T Ability<T>(Troop t) where T : TroopAbilityBase => t.ListAbility.OfType<T>().Single();

        internal static void Key(ITroopAbility ability) => Player.Execute("key " + ability.HotKey);

        // The bar's button of an ability, as a path the player clicks.
        internal static string Button(ITroopAbility ability)
        {
            var items = Player.Find(Bar).transform.Cast<Transform>().Where(c => c.name == "Ability(Clone)").ToList();
            return Bar + "/Ability(Clone)[" + items.FindIndex(c => c.GetComponent<TroopAbilityUIBtn>().Ability == ability) + "]";
        }

        static void Wound(Troop t)
        {
            foreach (var u in t.Units) u.TakeDamage(50, null);
        }

        [Fact]
        public void TheBarShowsTheSelectedTroopsAbilitiesAndAHotkeyUsesOne()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var heal = Ability<Ability_HealthPack>(troop);
            Select(troop);

            // A button for each active or building ability with its hotkey (E, R… and Z, X…), a slot
            // for the passive one (the interactive ones work on a field object, and the commands are on
            // their own panel, not on the bar).
            var buttons = Player.Find(Bar).GetComponentsInChildren<UI_BattleUI_TroopAbility_Item>();
            var pressed = troop.ListAbility.Where(a => a.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility && a.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.Interactive && a.AbilityType != TroopAbilityBase.TroopAbilityTypeEnum.AdvancedCommand).ToList();
            Assert.Equal(pressed.Select(a => a.HotKey.ToString()), buttons.Select(b => b.AbilityHotKey.text));
            Assert.Equal(new[] { KeyCode.E, KeyCode.R, KeyCode.T, KeyCode.Y }, pressed.Where(a => a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility).Select(a => a.HotKey));
            Assert.Equal(new[] { KeyCode.Z, KeyCode.X, KeyCode.C }, pressed.Where(a => a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing).Select(a => a.HotKey));
            var passive = Assert.Single(Player.Find(Bar + "/Passives").GetComponentsInChildren<TroopAbilityUIBtn>());
            Assert.IsType<AbilityToughness>(passive.Ability);

            Wound(troop);
            int log = GameFixture.Log.ToString().Length;
            Key(heal);
            Assert.All(troop.Units, u => Assert.Equal(u.Health.MaxHP, u.Health.HP));
            Assert.Equal(1, heal.Count);
            Assert.True(heal.Percent < 1);
            Assert.Null(Troops.TroopSelected);
            Assert.Equal(BattleFSMController.BattleStateType.NoneSelect, State);
            Assert.DoesNotContain("Exception", GameFixture.Log.ToString().Substring(log));
        }

        [Fact]
        public void ACooldownBlocksTheNextUseAndTheLastChargeTakesTheButtonAway()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var heal = Ability<Ability_HealthPack>(troop);
            Select(troop);
            Key(heal);

            // Cooling down: neither the hotkey nor the button heals.
            Select(troop);
            Wound(troop);
            Key(heal);
            GameFixture.Run("click " + Button(heal));
            Assert.All(troop.Units, u => Assert.True(u.Health.HP < u.Health.MaxHP));
            Assert.Equal(1, heal.Count);

            // Once it has cooled down the second charge heals; with none left the bar drops it.
            GameFixture.Run("key Escape\nwait 20");
            Select(troop);
            Key(heal);
            Assert.All(troop.Units, u => Assert.Equal(u.Health.MaxHP, u.Health.HP));
            Assert.Equal(0, heal.Count);
            Select(troop);
            Assert.DoesNotContain(heal, troop.ListAbility);
            Assert.DoesNotContain(Player.Find(Bar).GetComponentsInChildren<TroopAbilityUIBtn>(), b => b.Ability == heal);
        }

        [Fact]
        public void ARaceSpeedsTheTroopUpForItsTimeOnly()
        {
            BattleTests.Deploy();
            var troop = Shields;
            float troopSpeed = troop.Agent.speed, unitSpeed = troop.Units[1].Agent.speed;
            Select(troop);
            Key(Ability<TroopAbilityRace>(troop));
            Assert.Equal(troopSpeed * 1.5f, troop.Agent.speed, 3);
            Assert.All(troop.Units, u => Assert.Equal(unitSpeed * 1.5f, u.Agent.speed, 3));

            GameFixture.Run("wait 5.1");
            Assert.Equal(troopSpeed, troop.Agent.speed, 3);
            Assert.All(troop.Units, u => Assert.Equal(unitSpeed, u.Agent.speed, 3));
        }

        [Fact]
        public void AGrenadeIsAimedOnTheGroundThrownNoFurtherThanItsRangeAndHurtsTheEnemiesWhereItBursts()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var grenade = Ability<AbilityGrenade>(troop);

            // A right click puts the aim away without a throw.
            Select(troop);
            Key(grenade);
            Assert.Equal(BattleFSMController.BattleStateType.ActiveAbility, State);
            Mouse(Enemy.CaptainUnit.transform.position, 1);
            Assert.Equal(BattleFSMController.BattleStateType.Select, State);
            Assert.Equal(3, grenade.Count);

            // Forward to ten metres from the enemy, then aimed at them: it lands at eight.
            Mouse(new Vector3(0, 0, -1), 1);
            GameFixture.Run("wait 3.5");
            Select(troop);
            Key(grenade);
            Mouse(Enemy.CaptainUnit.transform.position);
            var aim = grenade.PosIndicator.GetComponent<SelectTargetIndicator>().IndicatorPos;
            Assert.InRange(GameUtility.HorizonOffset(aim, troop.Units[0].transform.position).magnitude, 7.9f, 8.1f);
            Mouse(Enemy.CaptainUnit.transform.position, 0);
            GameFixture.Run("wait 2");
            Assert.Equal(2, grenade.Count);
            Assert.Contains(Enemy.Units, u => u.Health.HP < u.Health.MaxHP);
        }

        [Fact]
        public void AMannedCatapultsAutoFireIsSwitchedOnAndOffByItsCommandKey()
        {
            BattleTests.Deploy();
            var catapult = Troops.AllPlayerTroops.First(t => t.TroopOperator != null);
            var battle = (TroopUnitBattle_Catapult)catapult.CaptainUnit.BattleMgr.CurrentBattle;
            Select(Shields);
            Mouse(catapult.CaptainUnit.transform.position, 1);
            for (int i = 0; i < 16 && !catapult.HasOperators; i++) GameFixture.Run("wait 0.5");
            var stones = battle.Artillery.Ammos.First();
            int count = stones.Count;

            // Picked, it shows its commands; G switches its auto fire on, and it shoots at the
            // enemies in its reach.
            Select(catapult);
            Assert.True(Player.Find(Bar.Replace("Abilities", "Commands") + "/Ability_AutoFireToggle").GetComponent<Button>().interactable);
            GameFixture.Run("key G\nwait 5");
            Assert.True(battle.IsAutoFire);
            Assert.True(stones.Count < count);

            Select(catapult);
            GameFixture.Run("key G\nwait 6");
            count = stones.Count;
            GameFixture.Run("wait 6");
            Assert.False(battle.IsAutoFire);
            Assert.Equal(count, stones.Count);
        }

        [Fact]
        public void ToughnessKeepsTheCaptainsSwingsGoingWhenHit()
        {
            BattleTests.Deploy();
            Assert.False(Shields.CaptainUnit.InterruptAttackWhenUnderAttack);
            Assert.All(Shields.Units.Skip(1), u => Assert.True(u.InterruptAttackWhenUnderAttack));
            Assert.All(Enemy.Units, u => Assert.True(u.InterruptAttackWhenUnderAttack));
        }
    }
}
