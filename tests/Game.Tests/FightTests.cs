using System.Linq;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using Xunit;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // Fighting: finding enemies, shooting and striking them, hits, knock-back and death.
    [Collection("Game")]
    public class FightTests
    {
        static Troop Catapult => Troops.AllPlayerTroops.First(t => t.TroopOperator != null);
        static int PlayerCoins => InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, 0);
        static int HP(TroopUnit unit) => unit.GetComponent<IUnitHealth>().HP;

        [Fact]
        public void ArchersShootTheEnemiesInRangeAndShieldsSentAtThemFinishThemOff()
        {
            BattleTests.Deploy();
            var enemy = Enemy;
            var enemyPosition = enemy.transform.position;
            var archers = Archers;
            GameFixture.Run("wait 3");
            // The enemy stands 20 away: within the archers' reach, beyond the spearmen's.
            Assert.Contains(enemy.Units, u => u.LastDamageSourceUnit != null && u.LastDamageSourceUnit.ParentTroop == archers);
            Assert.Equal(enemyPosition, enemy.transform.position);
            Assert.All(archers.Units, u => Assert.Equal(100, u.GetComponent<IUnitHealth>().HP * 100 / u.GetComponent<IUnitHealth>().MaxHP));

            Select(Shields);
            Mouse(enemyPosition, 1);
            for (int i = 0; i < 40 && enemy != null; i++) GameFixture.Run("wait 0.5");
            // The beaten troop is gone, and each of its soldiers paid its kill coins to the player.
            Assert.True(enemy == null);
            Assert.DoesNotContain(Troops.AllTroops, t => t.GroupID == Scenes.EnemyGroup);
            Assert.Equal(9 * 2 + 20, PlayerCoins);
        }

        [Fact]
        public void AHitTakesItsDamageTimesTheTargetsFactorAndTheKillingHitRemovesItAndPaysTheKiller()
        {
            GameFixture.Load(Scenes.Battle);
            GameFixture.Run("wait 2");
            var enemy = Enemy;
            var target = enemy.Units[1];
            var killer = enemy.CaptainUnit;

            target.TakeDamageTimes = 1.5f;
            Assert.True(target.TakeDamage(20, null));
            Assert.Equal(70, HP(target));
            Assert.True(target.IsUnitAlive);

            Assert.True(target.TakeDamage(60, killer.transform));
            Assert.False(target.IsUnitAlive);
            Assert.DoesNotContain(target, enemy.Units);
            Assert.Equal(1, enemy.Casualty);
            Assert.Equal(2, InGamePlayerResourcesMgr.GetPlayerResource(InGamePlayerResourcesMgr.EnumResourceType.Coin, enemy.GroupID));
            // A dead soldier takes no more hits.
            Assert.False(target.TakeDamage(10, killer.transform));
        }

        [Fact]
        public void AMeleeHitKnocksASoldierBackAwayFromTheStrikerAHitWithoutStrikerDoesNot()
        {
            GameFixture.Load(Scenes.Battle);
            GameFixture.Run("wait 2");
            var enemy = Enemy;
            var striker = enemy.Units[1];
            var target = enemy.Units[2];
            var away = GameUtility.HorizonOffset(target.transform.position, striker.transform.position).normalized;

            var before = target.transform.position;
            target.TakeDamage(1, null);
            GameFixture.Run("wait 0.3");
            Assert.True(Vector3.Distance(before, target.transform.position) < 0.05f);

            target.TakeDamage(1, striker.transform);
            GameFixture.Run("wait 0.3");
            // 0.2 plus 1.8 times the striker's knock-down share (0.2 x ratio 2), over 0.2 s.
            float pushed = Vector3.Dot(target.transform.position - before, away);
            Assert.InRange(pushed, 0.7f, 0.95f);
        }

        [Fact]
        public void AnArrowHitsEnemiesButPassesOverItsOwnSide()
        {
            BattleTests.Deploy();
            var archer = Archers.CaptainUnit;
            var friend = Shields.Units[1];
            var foe = Enemy.Units[1];
            int foeBefore = HP(foe);

            foreach (var target in new[] { friend, foe })
            {
                var arrow = Object.Instantiate(((TroopUnitBattle_Archer)archer.BattleMgr.CurrentBattle).PrefabArrow);
                arrow.transform.position = target.transform.position + Vector3.up * 2.5f;
                var weapon = arrow.GetComponent<WeaponArrow>();
                weapon.TU = archer;
                weapon.GroupID = archer.GroupID;
                weapon.DefaultDamage = 15;
                var body = arrow.GetComponent<Rigidbody>();
                body.velocity = Vector3.down * 8;
                arrow.transform.rotation = Quaternion.LookRotation(body.velocity, Vector3.forward);
            }
            GameFixture.Run("wait 0.5");
            Assert.Equal(100, HP(friend));
            Assert.True(HP(foe) <= foeBefore - 15);
        }

        [Fact]
        public void AnArrowHitsOnlyTheFirstOfSoldiersItMeetsAtOnce()
        {
            GameFixture.Load(Scenes.Battle);
            GameFixture.Run("wait 2");
            // Two soldiers side by side, under an arrow that falls across both.
            var a = Enemy.Units[1];
            var b = Enemy.Units.Skip(2).OrderBy(u => Vector3.Distance(u.transform.position, a.transform.position)).First();

            var arrow = Object.Instantiate(Resources.Load<GameObject>("Game/Units/Unit_Bow").GetComponentInChildren<TroopUnitBattle_Archer>().PrefabArrow);
            arrow.transform.position = (a.transform.position + b.transform.position) / 2 + Vector3.up * 2.5f;
            arrow.transform.rotation = Quaternion.LookRotation(b.transform.position - a.transform.position);
            var weapon = arrow.GetComponent<WeaponArrow>();
            // Shot for the player's side (its group 0 is not theirs).
            weapon.TU = Enemy.CaptainUnit;
            weapon.DefaultDamage = 15;
            arrow.GetComponent<Rigidbody>().velocity = Vector3.down * 8;
            GameFixture.Run("wait 0.5");
            Assert.Equal(2 * 100 - 15, HP(a) + HP(b));
        }

        // A knight whose troop is on the move (not told to attack, holding nowhere) takes an enemy that has come
        // within half a metre of his troop's centre when it is nearer that centre than he is.
        [Fact]
        public void AKnightOnTheMoveTakesAnEnemyCloserToHisTroopsCentreThanHeIs()
        {
            GameFixture.Load(Scenes.FieldLevel);
            GameFixture.Run("click Canvas/Deploy\nwait 1");
            var knights = Troops.AllPlayerTroops.First(t => t.TroopUnitType == HeroKeys.HeroType.Knight);
            var knight = knights.Units[1];
            var battle = (TroopUnitBattle_Knight)knight.BattleMgr.CurrentBattle;
            var enemy = Troops.AllTroops.Where(t => t.GroupID == Scenes.EnemyGroup && t.Units.Count > 1)
                .OrderBy(t => (t.transform.position - knights.transform.position).sqrMagnitude).First().Units[1];

            // He stands 0.6 from the centre; the enemy's edge is 0.45 from it (0.45 is more than 0.6 squared).
            var centre = knights.transform.position;
            knight.transform.position = centre + Vector3.right * 0.6f;
            enemy.transform.position = centre - Vector3.right * (0.45f + enemy.Radius + knight.Radius);
            knight.TroopCommandFinished = false;
            Assert.False(battle.PositiveAttackMode);
            Assert.True(knights.HoldRadius < 0);
            knight.DetectMgr.DetectTargets(true);
            typeof(TroopUnitBattleMelee).GetMethod("DetectTargetsV2", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(battle, new object[] { -1f });
            Assert.Same(enemy, battle.TargetSeeking);
        }

        [Fact]
        public void ATroopSentToTheCatapultMansItAndItThrowsStonesWhileItHasAny()
        {
            BattleTests.Deploy();
            // (Without the archers, who could shoot the last enemies down and end the battle first.)
            foreach (var archer in Archers.Units.ToList())
                archer.TakeDamage(1000, null, DamageTypeEnum.NONE);
            var catapult = Catapult;
            var machine = catapult.CaptainUnit;
            var battle = (TroopUnitBattle_Catapult)machine.BattleMgr.CurrentBattle;
            var shields = Shields;

            Select(shields);
            Mouse(machine.transform.position, 1);
            for (int i = 0; i < 16 && !catapult.HasOperators; i++) GameFixture.Run("wait 0.5");
            Assert.True(catapult.HasOperators);
            Assert.Same(catapult, shields.EscortTarget);

            // The level leaves it one stone (and no burning ones); with auto fire on (as its toggle
            // sets each machine) it throws it at the enemies in its reach.
            battle.Artillery.SyncAmmo(new[] { 1, 0 });
            battle.ToggleAutoFire(true);
            var stones = battle.Artillery.Ammos.First();
            for (int i = 0; i < 20 && stones.Count > 0; i++) GameFixture.Run("wait 0.25");
            Assert.Equal(0, stones.Count);

            // A stone brought to it joins its ammo; the ammo key picks the stones again (a round of auto fire with
            // nothing to throw moves on to the next ammo), and an order throws it. (This comes while enemies are
            // left: once the last falls the battle is won and its end slows time to a stop.)
            battle.ToggleAutoFire(false);
            battle.Artillery.AddAmmo(new LORVIRA.Ammo { Prefab = stones.Prefab, Count = 1 });
            Assert.Equal(2, battle.Artillery.Ammos.Count());
            battle.Artillery.ChangeAmmo(0);
            var target = machine.transform.position + new Vector3(0, 0, 10);
            battle.Artillery.Fire(target);
            for (int i = 0; i < 40 && stones.Count > 0; i++) GameFixture.Run("wait 0.25");
            Assert.Equal(0, stones.Count);
            var stone = Object.FindObjectOfType<Mivador.Weapon.WeaponCatapult>();
            Assert.NotNull(stone);
            Assert.Same(machine, stone.TU);

            // Out of stones, an order to throw is refused.
            GameFixture.Run("wait 6");
            battle.Artillery.Fire(target);
            GameFixture.Run("wait 3");
            Assert.Empty(Object.FindObjectsOfType<Mivador.Weapon.WeaponCatapult>());
            Assert.Equal(0, battle.FirePos.childCount);   // and none is shown loaded
        }
    }
}
