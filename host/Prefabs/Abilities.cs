// The troop abilities the game loads by Resources path (Game/Ability/<name>, the names troop data,
// the item costs and a hero's saved abilities give), with the level data each reads, and the
// objects they place: target pickers, projectiles, construction sites and what they build.
using System.Collections.Generic;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        public const string AbilityPath = "Game/Ability/";

        // Every ability a troop or a hero can carry, by the name the game looks it up with.
        public static readonly string[] AbilityNames =
        {
            "Ability_HealthPack", "TroopAbilityRace", "AbilityToughness", "AbilityGrenade",
        };

        static void RegisterAbilities()
        {
            EngineHost.RegisterPrefab(AbilityPath + "Ability_HealthPack", HealthPack);
            EngineHost.RegisterPrefab(AbilityPath + "TroopAbilityRace", Race);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityToughness", Toughness);
            EngineHost.RegisterPrefab(AbilityPath + "AbilityGrenade", Grenade);
        }

        public static Sprite BlankSprite() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

        // An ability object: its component, the ID its texts and records go by, and its icon.
        static T Ability<T>(string name, string id) where T : TroopAbilityBase
        {
            var ability = Build.Object<T>(name);
            ability.TheAbilityID = id;
            ability.DataUIIcon = BlankSprite();
            return ability;
        }

        // Per-level data under the key every hero type falls back to.
        static List<TroopAbilityUpgradableT<TData>.InternalData<TData>> Levels<TData>(params TData[] levels)
        {
            var data = new TroopAbilityUpgradableT<TData>.InternalData<TData>();
            data.ArrayData.AddRange(levels);
            return new List<TroopAbilityUpgradableT<TData>.InternalData<TData>> { data };
        }

        // Heals every soldier of the troop at once; twice a battle, then a pause.
        static GameObject HealthPack()
        {
            var a = Ability<Ability_HealthPack>("Ability_HealthPack", "Ability_HealthPack");
            a.ListData = Levels(new Ability_HealthPack.Data { CD = 20, MaxCount = 2 }, new Ability_HealthPack.Data { CD = 15, MaxCount = 3 });
            return a.gameObject;
        }

        // The troop runs half again as fast for a few seconds.
        static GameObject Race()
        {
            var a = Ability<TroopAbilityRace>("TroopAbilityRace", "Ability_Race");
            a.DataMaxCount = -1;
            a.ListData = Levels(new TroopAbilityRace.Data { EffectValue = 50, EffectDuration = 5, CD = 15 });
            return a.gameObject;
        }

        // The ground point an ability is aimed at, under the mouse (inactive until the ability shows it).
        static SelectTargetIndicator TargetPicker(Transform ability)
        {
            var picker = Build.Object<SelectTargetIndicator>("PosIndicator", ability);
            picker._PosIndicator = Build.Object("Pos", picker.transform);
            picker.gameObject.SetActive(false);
            return picker;
        }

        // The captain throws a grenade at a point within eight metres (and not more than three
        // above him); it bursts where it lands, hurting enemies around.
        static GameObject Grenade()
        {
            var a = Ability<AbilityGrenade>("AbilityGrenade", "Ability_Grenade");
            a.PosIndicator = TargetPicker(a.transform).gameObject;
            a.ListData = Levels(new AbilityGrenade.Data
            {
                PrefabGrenade = GrenadeBody,
                KnockDownRatio = 0.5f, CD = 10, SelectorRangeRadius = 8,
                CenterDamageRadius = 1.5f, CenterDamage = 60, OuterDamageRadius = 3, OuterDamage = 30, MaxCount = 3,
            });
            return a.gameObject;
        }

        static GameObject s_GrenadeBody;

        // The thrown grenade: a body under gravity whose trigger bursts on the ground, and the blast
        // it leaves there.
        static GameObject GrenadeBody => s_GrenadeBody != null ? s_GrenadeBody : s_GrenadeBody = Build.Prefab(() =>
        {
            var go = Build.Object("Grenade");
            go.AddComponent<Rigidbody>();
            var shell = go.AddComponent<SphereCollider>();
            shell.radius = 0.1f;
            shell.isTrigger = true;
            var grenade = go.AddComponent<AbilityGrenade_ColliderCauseDamage2Unit>();
            grenade.VisualEffect = Build.Object("Blast", go.transform);
            grenade.VisualEffect.SetActive(false);
            return go;
        });

        // Hits do not break the soldiers' swings.
        static GameObject Toughness() => Ability<AbilityToughness>("AbilityToughness", "Ability_Toughness").gameObject;
    }
}
