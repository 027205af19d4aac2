// The enemy kinds with battle classes of their own that levels place (Game/Units/Unit_Enemy<kind>): the
// raider who strikes close after a short wind-up, the brute whose attack clip shakes the ground, and the
// crossbowman who looses bolts flat ahead; and the enemy archers' troop (TroopEnemyArcher), whose
// formation does not scatter its archers.
using Mivador.AnimationEvent;
using Mivador.Unit;
using UnityEngine;
using Type = Mivador.Unit.HeroKeys.HeroType;

namespace Host
{
    public static partial class Prefabs
    {
        public const string EnemyArcherTemplate = "Game/Troop/Assist/Troop-EnemyArcher-Template";

        static void RegisterEnemies()
        {
            Network("Game/Units/Unit_EnemyViking", EnemyViking);
            Network("Game/Units/Unit_EnemyHunk", EnemyHunk);
            Network("Game/Units/Unit_EnemyCrossBow", EnemyCrossBow);
            Network(EnemyArcherTemplate, BuildTroop<TroopEnemyArcher>);
        }

        static GameObject EnemyViking()
        {
            var go = Fighter<TroopUnitViking, Enemy_TroopUnitBattle_Viking>("Unit_EnemyViking", Type.Undefine, false, 120, 25);
            Build.Set(go.GetComponentInChildren<Enemy_TroopUnitBattle_Viking>(), "MeeleWeaponDetection", new[] { Reach(go, "Axe", 1f, 0.8f) });
            return go;
        }

        // The brute's attack clip strikes the ground ahead of it (AttackDamage, through its relay).
        static GameObject EnemyHunk()
        {
            var go = Fighter<TroopUnitHunk, Enemy_TroopUnitBattle_Hunk>("Unit_EnemyHunk", Type.Undefine, false, 300, 50);
            go.transform.localScale = Vector3.one * 1.5f;
            // A giant: blows don't knock it down (each would cut its stand-off and swing short).
            go.GetComponent<TroopUnit>().IsSupportKnockDown = false;
            go.AddComponent<HunkAnimationEvent>();
            var battle = go.GetComponentInChildren<Enemy_TroopUnitBattle_Hunk>();
            battle.DamageCenter = Build.Object("DamageCenter", go.transform).transform;
            battle.DamageCenter.localPosition = new Vector3(0, 0, 0.8f);
            battle.DamageRange = 1.5f;
            EngineHost.AddClipEvent(go.GetComponent<Animator>(), "Attack", "AttackDamage", 1.2f);
            return go;
        }

        // The crossbowman: the bolt lying on its crossbow (hidden while it spans again) and the bolt it looses.
        static GameObject EnemyCrossBow()
        {
            var go = Body<TroopUnitRange>("Unit_EnemyCrossBow", Type.Undefine, false, 80, 30);
            go.GetComponent<TroopUnit>().TroopUnitType = TroopUnit.TroopUnitTypeEnum.RANGE;
            Sight(go, 12); // as far as its loop looks
            var battle = Build.Object<Enemy_TroopUnitBattle_CrossBow>("Battle", go.transform.Find("BattleMgr"));
            battle.FakeArrow = Build.Object("LoadedBolt", go.transform);
            battle.FakeArrow.transform.localPosition = new Vector3(0, 1.4f, 0.3f);
            battle.PrefabArrow = EnemyBolt;
            return go;
        }

        static GameObject s_EnemyBolt;

        // The enemy's bolt: it flies straight, goes through those it hits (hurting each once) and drops
        // where it meets the ground; its head is the part that hurts.
        static GameObject EnemyBolt => s_EnemyBolt != null ? s_EnemyBolt : s_EnemyBolt = Build.Prefab(() =>
        {
            var go = Build.Object("EnemyBolt");
            go.layer = Layers.Attack;
            go.AddComponent<Rigidbody>().useGravity = false;
            go.AddComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.4f);
            go.AddComponent<CrossBowArrow>().DamagePart = Build.Object("Head", go.transform);
            return go;
        });
    }
}
