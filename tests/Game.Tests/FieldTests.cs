using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using Xunit;
using static Game.Tests.CommandTests;

namespace Game.Tests
{
    // The field's obstacles and fire: a troop told to (a right click on the obstacle) cuts a grove
    // down or pushes a rock off a ledge onto the soldiers below; fire spreads through trees and into
    // soldiers, and burns out.
    [Collection("Game")]
    public class FieldTests
    {
        // Picks the shield bearers and right-clicks that point (an obstacle, or the ground).
        static Troop Order(Vector3 at)
        {
            var troop = Shields;
            Select(troop);
            Mouse(at, 1);
            GameFixture.Run("mouse 960 540");
            return troop;
        }

        [Fact]
        public void ATroopToldToCutAGroveChopsEachTreeUntilItFallsAndGoesBackToFightingWhenTheGroveIsGone()
        {
            BattleTests.Deploy();
            var grove = GameObject.Find("Woods");
            var tree = grove.transform.Find("Trees/Tree0");
            var troop = Order(tree.position + Vector3.up * 2);
            Assert.NotNull(troop.GetComponent<InteractiveAbilityCutTreeTroopV2>());
            Assert.Null(Troops.TroopSelected);
            Assert.All(troop.Units, u => Assert.True(((TroopUnitBattleBase)u.BattleMgr.CurrentBattle).PauseBattle));

            // A tree takes its chops standing, and falls only when they have used up its health.
            var health = (IUnitHealth)tree.GetComponent<UnitHealthDefault>();
            var body = tree.GetComponent<Rigidbody>();
            var seen = new List<(int hp, bool standing)>();
            for (int i = 0; i < 600 && body != null && body.isKinematic; i++)
            {
                EngineHost.RunFrame();
                seen.Add((health.HP, body.isKinematic));
            }
            Assert.Contains(seen, s => s.standing && s.hp > 0 && s.hp < 100);
            Assert.All(seen.Where(s => s.hp > 0), s => Assert.True(s.standing));
            Assert.Equal(0, health.HP);
            Assert.False(body.isKinematic);

            GameFixture.Run("wait 8");
            Assert.True(grove == null);
            Assert.Null(troop.GetComponent<InteractiveAbilityTroopBaseV2>());
            Assert.All(troop.Units, u => Assert.False(((TroopUnitBattleBase)u.BattleMgr.CurrentBattle).PauseBattle));
        }

        // The mouse over a grove, with a troop picked that can cut it, brightens its renderers;
        // once the mouse leaves, each gets its own colour back.
        [Fact]
        public void AMarkedGroveGetsItsRenderersOwnColourBackWhenTheMouseLeavesIt()
        {
            BattleTests.Deploy();
            var tree = GameObject.Find("Woods").transform.Find("Trees/Tree0");
            var look = tree.GetComponentInChildren<MeshRenderer>();
            var colour = new Color(0.3f, 0.5f, 0.2f, 1);
            look.sharedMaterial = new Material(Shader.Find("Standard")) { color = colour };
            var block = new MaterialPropertyBlock();

            Select(Shields);
            Mouse(tree.position + Vector3.up * 2);
            look.GetPropertyBlock(block);
            Assert.Equal(new Color(1.2f, 1.2f, 1.2f, 1), block.GetColor("_Color"));
            GameFixture.Run("mouse 960 540");
            look.GetPropertyBlock(block);
            Assert.Equal(colour, block.GetColor("_Color"));
        }

        [Fact]
        public void ThreeSoldiersPushTheRockOffTheLedgeAndItCrushesWhoeverIsBelow()
        {
            BattleTests.Deploy();
            // The enemy kept away; the player's archers stand where the rock will come down.
            var edge = Scenes.LedgePosition.z - 7.5f / 2;
            Mivador.Core.BattleUserMove.Move(Enemy, new Vector3(60, 0, 10));
            var archers = Archers;
            var below = new Vector3(0, 0, edge - 1.25f);
            Mivador.Core.BattleUserMove.Move(archers, below);
            for (int i = 0; i < 80 && GameUtility.HorizonOffset(archers.transform.position, below).magnitude > 0.5f; i++)
                GameFixture.Run("wait 0.25");
            var standing = archers.Units.ToList();
            var rock = GameObject.Find("Rock");

            var troop = Order(rock.transform.position);
            Assert.NotNull(troop.GetComponent<InteractiveAbilityPushRockTroop>());
            var start = rock.transform.position;

            // Three soldiers reach the spots behind the rock and push; the rest wait beside it.
            int Pushing() => troop.Units.Count(u => u.GetComponent<Animator>().GetBool("Push"));
            for (int i = 0; i < 75 && Pushing() < 3; i++)
                GameFixture.Run("wait 0.2");
            Assert.Equal(3, Pushing());
            Assert.Equal(start, rock.transform.position);
            GameFixture.Run("wait 6");
            Assert.True(rock.transform.position.z < edge - 0.5f && rock.transform.position.y < start.y - 0.5f);
            Assert.Contains(standing, u => !u.IsUnitAlive && u.LastDamageSourceUnit == null);
            Assert.Null(troop.GetComponent<InteractiveAbilityTroopBaseV2>());
        }

        // The older push ability on a falling rock: the troop it starts on puts a worker on each of its soldiers.
        [Fact]
        public void ATroopStartedOnAFallingRockWithThePushAbilityPutsAWorkerOnEachSoldier()
        {
            BattleTests.Deploy();
            var troop = Shields;
            var rock = new GameObject("FallingRock").AddComponent<InteractiveObj_FallingRock>();
            troop.gameObject.AddComponent<Ability_PushObj_Troop>().MainStart(rock);
            Assert.All(troop.Units, u => Assert.NotNull(u.GetComponent<Ability_PushObj_WorkerThread>()));
        }

        // The older cut-tree ability on a tree with four spots beside the shield bearers: the troops
        // cutting it stop, and their soldiers fight again, once its spots are gone, whether a soldier
        // finds them gone when his chop is over or the tree tells its troops to look again.
        [Fact]
        public void TroopsCuttingATreeWithTheOlderAbilityStopWhenItsSpotsAreGone()
        {
            BattleTests.Deploy();
            Mivador.Core.BattleUserMove.Move(Enemy, new Vector3(60, 0, 10));
            var troops = new[] { Shields, Archers };
            var units = troops.SelectMany(t => t.Units).ToList();
            foreach (var lookAgain in new System.Action<InteractiveObj_CutableTree>[] { null, t => t.InteractiveObjTrigger(), t => t.RefrishTrigger() })
            {
                var root = new GameObject("OldTree");
                root.transform.position = troops[0].transform.position + new Vector3(3, 0, 0);
                var obstacle = Build.Object<InteractiveObj_CutableTree_Obstacle>("Trees", root.transform);
                var spots = Build.Object("Spots", Build.Object("Tree0", obstacle.transform).transform);
                foreach (var offset in new[] { Vector3.left, Vector3.right, Vector3.back, Vector3.forward })
                    Build.Object("Spot", spots.transform).transform.localPosition = offset;
                spots.AddComponent<InteractiveObj_Reachable>();
                var tree = root.AddComponent<InteractiveObj_CutableTree>();
                int log = GameFixture.Log.ToString().Length;
                foreach (var troop in troops)
                    troop.gameObject.AddComponent<Ability_InteractiveObj_CutableTree_Troop>().MainStart(tree);
                Assert.All(units, u => Assert.NotNull(u.GetComponent<Ability_Interactive_WorkerThread_Base>()));

                if (lookAgain == null)
                {
                    // The first chop to end takes the spots away.
                    for (int i = 0; i < 100 && spots != null; i++)
                        GameFixture.Run("wait 0.2");
                    GameFixture.Run("wait 4");
                }
                else
                {
                    Object.Destroy(spots);
                    GameFixture.Run("frames 1");
                    lookAgain(tree);
                    GameFixture.Run("frames 1");
                }
                Assert.Empty(tree.workingTroop);
                Assert.All(units, u => Assert.Null(u.GetComponent<Ability_Interactive_WorkerThread_Base>()));
                Assert.All(units, u => Assert.False(((TroopUnitBattleBase)u.BattleMgr.CurrentBattle).PauseBattle));
                Assert.DoesNotContain("InvalidOperationException", GameFixture.Log.ToString().Substring(log));
            }
        }

        [Fact]
        public void TwoSoldiersCannotMoveTheRock()
        {
            BattleTests.Deploy();
            Mivador.Core.BattleUserMove.Move(Enemy, new Vector3(60, 0, 10));
            var rock = GameObject.Find("Rock");
            var troop = Shields;
            foreach (var unit in troop.Units.Skip(2).ToList())
                unit.TakeDamage(1000, null, DamageTypeEnum.NONE);
            GameFixture.Run("wait 1");
            var start = rock.transform.position;
            Select(troop);
            Mouse(start, 1);
            GameFixture.Run("mouse 960 540\nwait 12");
            Assert.Equal(2, troop.Units.Count(u => u.GetComponent<Animator>().GetBool("Push")));
            Assert.Equal(start, rock.transform.position);
        }

        [Fact]
        public void FireSpreadsFromTreeToTreeAndIntoTheSoldiersBesideThemAndBurnsOut()
        {
            BattleTests.Deploy();
            // The level's own fire: a grove far off is burning as the battle starts.
            Assert.True(GameObject.Find("Pines").GetComponentInChildren<OnFire>().isOnfire);

            var grove = GameObject.Find("Woods");
            var fires = grove.GetComponentsInChildren<OnFire>();
            var troop = Order(fires[1].transform.position + new Vector3(1.5f, 0, 0));
            GameFixture.Run("wait 5");

            // A tree set alight (as a fire arrow does) sets the one beside it alight, and that one
            // the soldiers beside it.
            fires[0].SetSelfFire(1000);
            var soldierFires = troop.Units.Select(u => u.GetComponentInChildren<OnFire>()).ToList();
            for (int i = 0; i < 100 && !soldierFires.Any(f => f.isOnfire); i++)
                GameFixture.Run("wait 0.2");
            Assert.True(fires[1] == null || fires[1].isOnfire);
            var burning = soldierFires.First(f => f.isOnfire).GetComponentInParent<TroopUnit>();
            int hp = burning.Health.HP;
            GameFixture.Run("wait 3");
            Assert.True(burning.Health.HP < hp);

            GameFixture.Run("wait 20");
            Assert.True(grove == null);
            Assert.DoesNotContain(soldierFires, f => f != null && f.isOnfire);
        }

        // A unit that bends the grass, with a trail of that many points.
        class Walker : ITerrainDetailInteraction
        {
            public Walker(Transform owner, Vector4 point, int points)
            {
                Owner = owner;
                for (int i = 0; i < points; i++) Trail.Add(new TerrainDetailInteractionTrail { Value = point });
            }
            public TerrainDetailCutTypeEnum CutType => TerrainDetailCutTypeEnum.TRAMP;
            public float Radius => 1;
            public float CurrentVelocity => 0;
            public float HalfArcAngle => 0;
            public Transform Owner { get; }
            public void OnEnterWater(GameObject pref, float height) { }
            public void OnEnterWater(TerrainWaterProfile profile, float height) { }
            public void OnExitWater(bool forceExit = false) { }
            public bool InWater => false;
            public int EffectConfigMask => 0;
            public List<TerrainDetailInteractionTrail> Trail { get; } = new List<TerrainDetailInteractionTrail>();
        }

        // The grass gets each unit's place and trail in one buffer of 1023 points; trails that
        // would overfill it are each cut to an even share, not dropped or run past its end.
        [Fact]
        public void TrailsThatWouldOverfillTheGrassBufferAreEachCutToAnEvenShare()
        {
            var mgr = new GameObject("Grass").AddComponent<TerrainDetailInteractionMgr>();
            var buffer = (Vector4[])typeof(TerrainDetailInteractionMgr).GetField("_dataBuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mgr);
            var lateUpdate = typeof(TerrainDetailInteractionMgr).GetMethod("LateUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
            var point = new Vector4(5, 0, 5, 0.5f);
            try
            {
                var walkers = new[] { new Walker(mgr.transform, point, 2000), new Walker(mgr.transform, point, 0), new Walker(mgr.transform, point, 0) };
                foreach (var w in walkers) mgr.Add(w);
                lateUpdate.Invoke(mgr, null);
                Assert.Equal(1023 / 3 - 1, buffer.Count(v => v == point));

                foreach (var w in walkers) mgr.Remove(w);
                mgr.Add(new Walker(mgr.transform, point, 600));
                mgr.Add(new Walker(mgr.transform, point, 600));
                lateUpdate.Invoke(mgr, null);
                Assert.Equal(2 * (1023 / 2 - 1), buffer.Count(v => v == point));
            }
            finally
            {
                Object.DestroyImmediate(mgr.gameObject);
            }
        }
    }
}
