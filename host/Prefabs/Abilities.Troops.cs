// The abilities of the troop types beyond the first set (Game/Ability/<name>): commands, active
// skills with their target pickers, toggles and passives, each with the values its code reads.
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        // The abilities of this file and of the artillery, by the name the game looks them up with.
        public static readonly string[] MoreAbilityNames =
        {
            "Ability_ArtilleryStone", "Ability_ArtilleryArrow", "AbilityBuildStoneAmmo",
            "AbilityHold", "AbilityMove", "AbilityKeepFormation", "AbilityFaceEnemy",
            "Ability_ArrowVolley", "Ability_ArcherFireArrow", "Ability_ArcherFireArrowV2",
            "AbilityCriticalAttack", "AbilityIncreaseDmgChance", "AbilityIncreaseStunDuration", "AbilityImmuneKnockDown",
            "AbilityResistKnockBack", "AbilityShieldBlock", "Ability_ShieldStrikeBack", "AbilityBreakShield",
            "AbilityKnockDownIncrease", "AbilityHeroHPIncrease", "Ability_Defense_Immune2RangeAttack",
        };

        static void RegisterTroopAbilities()
        {
            Register("AbilityHold", Hold);
            Register("AbilityMove", Move);
            Register("AbilityKeepFormation", KeepFormation);
            Register("AbilityFaceEnemy", () => Ability<AbilityFaceEnemy>("AbilityFaceEnemy", "Ability_FaceEnemy").gameObject);
            Register("Ability_ArrowVolley", ArrowVolley);
            Register("Ability_ArcherFireArrow", FireArrow);
            Register("Ability_ArcherFireArrowV2", FireArrowV2);
            Register("AbilityCriticalAttack", CriticalAttack);
            Register("AbilityIncreaseDmgChance", () => Ability<AbilityIncreaseDmgChance>("AbilityIncreaseDmgChance", "Ability_IncreaseDmgChance").gameObject);
            Register("AbilityIncreaseStunDuration", () => Ability<AbilityIncreaseStunDuration>("AbilityIncreaseStunDuration", "Ability_IncreaseStunDuration").gameObject);
            Register("AbilityImmuneKnockDown", () => Ability<AbilityImmuneKncokDown>("AbilityImmuneKnockDown", "Ability_ImmuneKnockDown").gameObject);
            Register("AbilityResistKnockBack", () => Ability<AbilityResistKnockBack>("AbilityResistKnockBack", "Ability_ResistKnockBack").gameObject);
            Register("AbilityShieldBlock", () => Ability<AbilityShieldBlock>("AbilityShieldBlock", "Ability_ShieldBlock").gameObject);
            Register("Ability_ShieldStrikeBack", ShieldStrikeBack);
            Register("AbilityBreakShield", () => Ability<AbilityBreakShield>("AbilityBreakShield", "Ability_BreakShield").gameObject);
            Register("AbilityKnockDownIncrease", () => KnockDownIncrease<AbilityPassive_KnockDownIncrease>("AbilityKnockDownIncrease", "Ability_KnockDownIncrease", 0.1f, 0.2f, 0.3f));
            Register("AbilityHeroHPIncrease", () => KnockDownIncrease<AbilityPassive_HeroHPIncrease>("AbilityHeroHPIncrease", "Ability_HeroHPIncrease", 100, 200, 300));
            Register("Ability_Defense_Immune2RangeAttack", Immune2RangeAttack);
        }

        static void Register(string name, System.Func<GameObject> build) => EngineHost.RegisterPrefab(AbilityPath + name, build);

        // ---- commands ----

        // Hold a place: the troop goes to the point picked and fights only within the ring around
        // it (the wheel sizes the ring, 2.5 to 5).
        static GameObject Hold()
        {
            var a = Ability<AbilityHold>("AbilityHold", "Ability_Hold");
            a.DataMaxCount = -1;
            a.PosIndicator = UnitPicker(a.transform).gameObject;
            return a.gameObject;
        }

        // Move without fighting: the cells the troop would stand on follow the mouse; a click sends it.
        static GameObject Move()
        {
            var a = Ability<AbilityMove>("AbilityMove", "Ability_Move");
            a.DataMaxCount = -1;
            var path = Build.Object<SimplePathIndicator>("PathIndicator", a.transform);
            var cells = new List<GameObject>();
            for (int i = 0; i < 9; i++) cells.Add(Build.Object<SpriteRenderer>("Grid" + i, path.transform).gameObject);
            Build.Set(path, "ListGrids", cells);
            path.gameObject.SetActive(false);
            Build.Set(a, "PosIndicator", path.gameObject);
            return a.gameObject;
        }

        // Keep formation while shooting (on, and off again).
        static GameObject KeepFormation()
        {
            var a = Ability<AbilityKeepFormation>("AbilityKeepFormation", "Ability_KeepFormation");
            a.DataMaxCount = -1;
            a.DataUIIconOn = BlankSprite();
            a.DataUIIconOff = BlankSprite();
            return a.gameObject;
        }

        // ---- archers ----

        // The ring of an aimed skill's reach around the captain.
        static GameObject RangeRing(string name) => Build.Prefab(() =>
        {
            var ring = Build.Object(name);
            Build.Object<Animator>("Ring", ring.transform);
            return ring;
        });

        // Three rounds of arrows from every archer at a point within four cells (a ring shows the
        // reach; the wheel spreads them).
        static GameObject ArrowVolley()
        {
            var a = Ability<Ability_ArcherArrowVolley>("Ability_ArrowVolley", "Ability_ArrowVolley");
            TargetPicker(a.transform);
            a.PrefabRangeIndicator = RangeRing("VolleyRange");
            a.ArrowPrefab = Arrow;
            a.ListData = Levels(new Ability_ArcherArrowVolley.Data { S_FireRound = 3, N_FireInterval = 0.3f, CD = 30, MaxErrors = 1 });
            return Skill(a, 2, 0);
        }

        // The ground that burns where fire arrows land, hurting those standing in it.
        static GameObject IgniteGround() => Build.Prefab(() =>
        {
            var go = Build.Object("IgniteGround");
            go.AddComponent<SphereCollider>().isTrigger = true;
            go.GetComponent<SphereCollider>().radius = 2.5f;
            go.AddComponent<ColliderCauseDamage2Unit>().Damage = 20;
            var fire = Build.Object<Ability_ArcherFireArrow_VisualEffectHelper>("Fire", go.transform);
            fire.Effects = fire.gameObject.AddComponent<EffectContainer>();
            fire.Effects.Particles = new ParticleSystem[0];
            return go;
        });

        // Burning arrows at a point within four cells, setting the ground there alight.
        static GameObject FireArrow() => FireArrows<Ability_ArcherFireArrow, Ability_ArcherFireArrow.Data>("Ability_ArcherFireArrow",
            new Ability_ArcherFireArrow.Data { FireRound = 2, GroundIgnitedDuration = 3, CD = 30, MaxError = 1, FireInterval = 1.5f });

        // The later burning arrows: the ground they set alight bursts, hurting all around.
        static GameObject FireArrowV2() => FireArrows<Ability_ArcherFireArrowV2, Ability_ArcherFireArrowV2.Data>("Ability_ArcherFireArrowV2",
            new Ability_ArcherFireArrowV2.Data { FireRound = 2, GroundIgnitedDuration = 3, ExplosionDamage = 100, ExplosionRadius = 1.25f, CD = 30 });

        // Either kind of burning arrows: the ground picker, the ring of its reach, the burning ground
        // and the arrow (the two classes name these fields alike).
        static GameObject FireArrows<T, TData>(string name, TData data) where T : TroopAbilityUpgradableT<TData>
        {
            var a = Ability<T>(name, name);
            TargetPicker(a.transform);
            Build.Set(a, "PrefabRangeIndicator", RangeRing("FireArrowRange"));
            Build.Set(a, "PrefabIgniteGround", IgniteGround());
            Build.Set(a, "FireArrowPrefab", Arrow);
            a.ListData = Levels(data);
            return Skill(a, 2, 0);
        }

        // ---- passives ----

        // One blow in five does three times the damage (the description reads the increment).
        static GameObject CriticalAttack()
        {
            var a = Ability<AbilityCriticalAttack>("AbilityCriticalAttack", "Ability_CriticalAttack");
            a.Chance = 0.2f;
            a.DamageIncrement = 2;
            return a.gameObject;
        }

        // A passive whose effect grows with its level (learned by a hero, level by level).
        static GameObject KnockDownIncrease<T>(string name, string id, params float[] levels) where T : AbilityPassive_KnockDownIncrease
        {
            var a = Ability<T>(name, id);
            a.ListData.Add(new AbilityPassive_KnockDownIncreaseData { Key = "Common", ListEffectValues = new List<float>(levels) });
            return a.gameObject;
        }

        // The shield a shield bearer blocks with (its flash on a block, the strike back after one; it
        // falls off when he dies), and the relay of his swings' steady point that a match's mirrored
        // swings wait on.
        static void ShieldInHand(TroopUnitShield unit)
        {
            unit.Shield = Build.Object<TroopUnitDropItemsAfterDeath>("Shield", unit.transform);
            unit.Shield.transform.localPosition = new Vector3(-0.3f, 1, 0.3f);
            Build.Object<MeshRenderer>("Board", unit.Shield.transform);
            unit.gameObject.AddComponent<UnitAnimationSteadyAttackEvent>();
        }

        // A shield that blocks strikes back, more often at each level.
        static GameObject ShieldStrikeBack()
        {
            var a = Ability<Ability_ShieldStrikeBack>("Ability_ShieldStrikeBack", "Ability_ShieldStrikeBack");
            var data = new Ability_ShieldStrikeBackLevelData { Key = "Common" };
            foreach (var chance in new[] { 0.2f, 0.35f, 0.5f })
                data.ListLevelData.Add(new Ability_ShieldStrikeBackData { S_StrikeBackChance = chance });
            a.ListData.Add(data);
            return a.gameObject;
        }

        // For a while the troop takes no harm from arrows, but walks slower.
        static GameObject Immune2RangeAttack()
        {
            var a = Ability<Ability_Defense_Immune2RangeAttack>("Ability_Defense_Immune2RangeAttack", "Ability_Defense_Immune2RangeAttack");
            a.ListData = Levels(new Ability_Defense_Immune2RangeAttack.Data { N_MoveSpeedSlowDown = 0.5f, S_EffectDuration = 8, CD = 30 });
            return Skill(a, 2, 0);
        }
    }
}
