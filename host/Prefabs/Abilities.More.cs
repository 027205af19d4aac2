// More troop abilities (Game/Ability/<name>): commands aimed at a unit (lock on, supply ammo, strike a
// special unit, possess), thrown items (healing packs, fire bottles, bombs), a machine's aimed fire,
// reloading, the special arrows, and the skills of the knights, two-handed troops and axe throwers.
using System.Collections.Generic;
using Mivador;
using Mivador.Core;
using Mivador.Unit;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Prefabs
    {
        // The abilities of this file, by the name the game looks them up with.
        public static readonly string[] OtherAbilityNames =
        {
            "AbilityLockAttackUnit", "AbilityForceAttackSpecialUnit", "AbilityAmmo", "AbilityPossess",
            "TroopAbilityForceAttack", "Ability_ForceAttackRange", "Ability_Elixir",
            "Ability_HealthPackThrowingVersion", "Ability_Molotov", "Ability_Bomb", "Ability_BombV2",
            "AbilityReloadEveryNFires", "AbilityReloadWhileMove", "Ability_FasterReload",
            "AbilityProjetile_FireArrow", "AbilityProjetile_IceArrow", "AbilityProjetile_DamageMultiplierArrow",
            "AbilityTroopUnitCount", "AbilityTroopUnitAttributes",
            "AbilityKnightLegionMode", "Ability_Charge", "Ability_JumpSlash", "Ability_TwoHandedHammer_Smash", "AbilityThrowAxe",
            "AbilityPossessKnightAOEAttack", "AbilityPossessThrowingAxe", "AbilityPossessTwoHandedHammerSmash", "AbilityTwohandedSwordPossessAOEAttack",
        };

        static void RegisterOtherAbilities()
        {
            Register("AbilityLockAttackUnit", LockAttackUnit);
            Register("AbilityForceAttackSpecialUnit", ForceAttackSpecialUnit);
            Register("AbilityAmmo", AmmoSupply);
            Register("AbilityPossess", () => Command<AbilityPossess>("AbilityPossess", "Ability_Possess"));
            Register("TroopAbilityForceAttack", ForceAttack);
            Register("Ability_ForceAttackRange", ForceAttackRange);
            Register("Ability_Elixir", () => Charges(Ability<AbilityElixir>("Ability_Elixir", "Ability_Elixir"), 1, 0));
            Register("Ability_HealthPackThrowingVersion", HealthPackThrowing);
            Register("Ability_Molotov", MolotovThrow);
            Register("Ability_Bomb", () => Bomb<Ability_Bomb>("Ability_Bomb", "Ability_Bomb"));
            Register("Ability_BombV2", () => Bomb<Ability_BombV2>("Ability_BombV2", "Ability_BombV2"));
            Register("AbilityReloadEveryNFires", () => Ability<AbilityReloadEveryNFires>("AbilityReloadEveryNFires", "Ability_ReloadEveryNFires").gameObject);
            Register("AbilityReloadWhileMove", () => Ability<AbilityReloadWhileMove>("AbilityReloadWhileMove", "Ability_ReloadWhileMove").gameObject);
            Register("Ability_FasterReload", FasterReload);
            Register("AbilityProjetile_FireArrow", () => SpecialArrow<AbilityProjetile_FireArrow, AbilityProjetile_FireArrow.Data>("AbilityProjetile_FireArrow", new AbilityProjetile_FireArrow.Data { ArrowCount = 10 }));
            Register("AbilityProjetile_IceArrow", () => SpecialArrow<AbilityProjetile_IceArrow, AbilityProjetile_IceArrow.Data>("AbilityProjetile_IceArrow", new AbilityProjetile_IceArrow.Data { ArrowCount = 10 }));
            Register("AbilityProjetile_DamageMultiplierArrow", () => SpecialArrow<AbilityProjetile_DamageMultiplierArrow, AbilityProjetile_DamageMultiplierArrow.Data>("AbilityProjetile_DamageMultiplierArrow", new AbilityProjetile_DamageMultiplierArrow.Data { ArrowCount = 10, DamageMultiplier = 2 }));
            Register("AbilityTroopUnitCount", TroopUnitCount);
            Register("AbilityTroopUnitAttributes", TroopUnitAttributes);
            Register("AbilityKnightLegionMode", LegionMode);
            Register("Ability_Charge", Charge);
            Register("Ability_JumpSlash", JumpSlash);
            Register("Ability_TwoHandedHammer_Smash", HammerSmash);
            Register("AbilityThrowAxe", ThrowAxe);
            Register("AbilityPossessKnightAOEAttack", () =>
            {
                var a = Ability<AbilityPossessKnightAOEAttack>("AbilityPossessKnightAOEAttack", "Ability_PossessKnightAOEAttack");
                a.ListData = new List<AbilityPossessKnightAOEAttack.Data> { new AbilityPossessKnightAOEAttack.Data { SpeedThreshold = 3, MaxTargetCount = 3 } };
                return a.gameObject;
            });
            Register("AbilityPossessThrowingAxe", () => Leveled<AbilityPossessThrowingAxe, AbilityPossessThrowingAxe.Data>("AbilityPossessThrowingAxe", "Ability_PossessThrowingAxe",
                new AbilityPossessThrowingAxe.Data { DamageTimes = 2 }));
            Register("AbilityPossessTwoHandedHammerSmash", () => Ability<AbilityPossessTwoHandedHammerSmash>("AbilityPossessTwoHandedHammerSmash", "Ability_PossessTwoHandedHammerSmash").gameObject);
            Register("AbilityTwohandedSwordPossessAOEAttack", () => Ability<AbilityTwohandedSwordPossessAOEAttack>("AbilityTwohandedSwordPossessAOEAttack", "Ability_TwohandedSwordPossessAOEAttack").gameObject);
        }

        static GameObject Charges(TroopAbilityBase a, int count, float cd)
        {
            a.DataMaxCount = count;
            a.DataCD = cd;
            return a.gameObject;
        }

        // A troop's own skill: a tent or an elixir gives its charges back (bought goods and
        // constructions are spent for good).
        static GameObject Skill(TroopAbilityBase a, int count, float cd)
        {
            a.DataCanRestore = true;
            return Charges(a, count, cd);
        }

        // A command of the troop's command panel, used as often as wished.
        static GameObject Command<T>(string name, string id) where T : TroopAbilityBase => Charges(Ability<T>(name, id), -1, 0);

        // The ground picker of a command that picks units: the ring under the mouse it highlights them in.
        static SelectTargetIndicator UnitPicker(Transform ability)
        {
            var picker = TargetPicker(ability);
            Build.Object<UnitEffect_HightWhenEnteringTrigger>("Ring", picker._PosIndicator.transform).gameObject.AddComponent<SphereCollider>().isTrigger = true;
            return picker;
        }

        // The ground picker of a thrown item, with the circle it reaches under the mouse (a cylinder,
        // or a decal projected on the ground), sized by the picker to the item's radius.
        static SelectTargetIndicator AreaPicker(Transform ability, bool decal)
        {
            var picker = TargetPicker(ability);
            var area = Build.Object("Area", picker._PosIndicator.transform);
            if (decal)
            {
                area.AddComponent<Projector>();
                area.AddComponent<ImplTargetRange_Projector>();
            }
            else area.AddComponent<ImplTargetRange_CylinderTrigger>();
            return picker;
        }

        // ---- commands aimed at units ----

        // Lock on to the enemies in the ring picked: the troop attacks only them.
        static GameObject LockAttackUnit()
        {
            var a = Ability<AbilityLockAttackUnit>("AbilityLockAttackUnit", "Ability_LockAttackUnit");
            a.PosIndicator = UnitPicker(a.transform).gameObject;
            return Charges(a, -1, 0);
        }

        // Attack the one special unit under the mouse (a machine or a building).
        static GameObject ForceAttackSpecialUnit()
        {
            var a = Ability<AbilityForceAttackSpecialUnit>("AbilityForceAttackSpecialUnit", "Ability_ForceAttackSpecialUnit");
            a.PosIndicator = Selector<ForceAttackSpecialUnit_SelectTarget>(a.transform);
            return Charges(a, -1, 0);
        }

        // The picker of the unit under the mouse, shown only while the command is aimed.
        static GameObject Selector<T>(Transform ability) where T : Component
        {
            var selector = Build.Object<T>("Selector", ability);
            selector.gameObject.SetActive(false);
            return selector.gameObject;
        }

        // Bring stones to the war machine picked, as long as it has room for them.
        static GameObject AmmoSupply()
        {
            var a = Ability<AbilityAmmo>("AbilityAmmo", "Ability_Ammo");
            a.PosIndicator = Selector<AbilityAmmo_SelectTarget>(a.transform);
            a.CancelOperation = Ability<AbilityAmmo_Cancel>("Cancel", "Ability_AmmoCancel");
            a.CancelOperation.transform.SetParent(a.transform, false);
            a.AmmoConfig = new AmmoConfig { Count = 2, PrefabAmmo = Stone, PrefabFakeAmmo = Build.Prefab(() => Build.Object("StoneLoaded")) };
            return Charges(a, -1, 0);
        }

        // ---- a machine's aimed fire ----

        // The reach of a machine's shot under the mouse: the spread ring, its centre, the arc to it
        // and where the machine would move to shoot.
        static GameObject ForceAttackIndicator() => Build.Prefab(() =>
        {
            var go = Build.Object<ForceAttack_RangeIndicator>("ForceAttackIndicator");
            go.DistributionIndicator = Build.Object("Spread", go.transform).transform;
            go.DistributionIndicatorMark = Build.Object<SpriteRenderer>("Mark", go.DistributionIndicator);
            go.FocusCenter = Build.Object<SpriteRenderer>("Centre", go.transform);
            go.FocusCenter.gameObject.AddComponent<RotateForever>().enabled = false;
            go.TrajectoryLine = TrajectoryLine(go.transform);
            Build.Set(go, "NavigationMark", Build.Object("MoveTo", go.transform).transform);
            Build.Set(go, "NavigationAgent", Build.Object<NavMeshAgent>("PathAgent", go.transform));
            go.gameObject.SetActive(false);
            return go.gameObject;
        });

        static TrajectoryIndicatorLine TrajectoryLine(Transform parent)
        {
            var line = Build.Object<TrajectoryIndicatorLine>("Trajectory", parent);
            line._lineRenderer = Build.Object<LineRenderer>("Line", line.transform);
            line._collideLineRenderer = Build.Object<LineRenderer>("Collide", line.transform);
            return line;
        }

        // The machine throws at the point picked until told otherwise.
        static GameObject ForceAttack()
        {
            var a = Ability<TroopAbilityForceAttack>("TroopAbilityForceAttack", "Ability_ForceAttack");
            a.PrefabForceAttackRangeIndicator = ForceAttackIndicator();
            a.PrefabForceAttackMark = a.PrefabForceAttackRangeIndicator;
            return Charges(a, -1, 0);
        }

        // The cells around a troop to pick one from (each shows off, lit or out of reach).
        static GameObject GridRange(string name) => Build.Prefab(() =>
        {
            var range = Build.Object<AttackRangeIndicator>(name);
            range.PrefabGrid = Build.Prefab(() =>
            {
                var grid = Build.Object<GameObjectActiveSwitch>("Grid");
                for (int i = 0; i < 3; i++) grid.ListObjects.Add(Build.Object("State" + i, grid.transform));
                // The cell's flat body the mouse's ray picks it by.
                var cell = Build.Object<BoxCollider>("Cell", grid.transform);
                cell.gameObject.layer = Layers.Assist;
                cell.gameObject.AddComponent<Rigidbody>().isKinematic = true;
                cell.isTrigger = true;
                cell.size = new Vector3(2.5f, 0.1f, 2.5f);
                return grid.gameObject;
            });
            Build.Set(range, "agent_cal_path_pos", Build.Object("PathFrom", range.transform).transform);
            return range.gameObject;
        });

        // Pick the cell to shoot at, two to five cells away, on a grid of cells around the troop.
        static GameObject ForceAttackRange()
        {
            var a = Ability<Ability_ForceAttackRange>("Ability_ForceAttackRange", "Ability_ForceAttackRange");
            a.PrefabRangeIndicator = GridRange("AttackRange");
            // The see-through mark left on the cell the machine is told to shoot at.
            a.PrefabSemiTransparentBuilding = Build.Prefab(() => Build.Object("ForceAttackMark"));
            a._trajectoryIndicator = TrajectoryLine(a.transform);
            return Charges(a, -1, 0);
        }

        // ---- thrown items ----

        // A thrown item's body: its view, a body under gravity, and the trigger it lands with.
        static GameObject ThrownBody(string name)
        {
            var go = Build.Object(name);
            go.AddComponent<PhotonView>();
            go.AddComponent<Rigidbody>();
            go.AddComponent<SphereCollider>().isTrigger = true;
            return go;
        }

        // A thrown healing pack: it heals the troop's soldiers around where it lands.
        static GameObject HealthPackThrowing()
        {
            var a = Ability<AbilityHealthPackThrowingVersion>("Ability_HealthPackThrowingVersion", "Ability_HealthPackThrowingVersion");
            a.PosIndicator = AreaPicker(a.transform, false).gameObject;
            a.PrefabRangeIndicator = RangeRing("HealRange");
            a.ListData = Levels(new AbilityHealthPackThrowingVersion.Data
            {
                PrefabHealthPack = Build.Prefab(() =>
                {
                    var pack = ThrownBody("HealthPack");
                    var heal = pack.AddComponent<AbilityHealthPackThrowingVersion_HealUnit>();
                    heal.VisualEffect = Build.Object("Heal", pack.transform);
                    heal.VisualEffect.SetActive(false);
                    return pack;
                }),
                CD = 15, SelectorRangeRadius = 8, HealRadius = 2.5f, HP = 50, MaxCount = 3,
            });
            return Skill(a, 3, 0);
        }

        // A fire bottle: it bursts into flames where it lands, burning those who stand there.
        static GameObject MolotovThrow()
        {
            var a = Ability<AbilityMolotov>("Ability_Molotov", "Ability_Molotov");
            a.PosIndicator = AreaPicker(a.transform, true).gameObject;
            a.PrefabRangeIndicator = RangeRing("MolotovRange");
            a.ListData = Levels(new AbilityMolotov.Data
            {
                PrefabMolotov = Build.Prefab(() =>
                {
                    var bottle = ThrownBody("Molotov").AddComponent<Molotov>();
                    var fire = Build.Object("Fire", bottle.transform);
                    var area = fire.AddComponent<SphereCollider>();
                    area.isTrigger = true;
                    area.radius = 2.5f;
                    fire.AddComponent<ColliderCauseDamage2Unit>();
                    fire.AddComponent<ColliderCauseFire2Unit>();
                    fire.SetActive(false);
                    Build.Set(bottle, "Fire", fire);
                    return bottle.gameObject;
                }),
                GroundIgnitedDuration = 5, CD = 15, SelectorRangeRadius = 8, DamageRadius = 2.5f, Damage = 50, MaxCount = 3,
            });
            return Skill(a, 3, 0);
        }

        // Soldiers close to an enemy throw a bomb at him instead of striking; it bursts on what it hits.
        static GameObject Bomb<T>(string name, string id) where T : TroopAbilityPassiveBase
        {
            var a = Ability<T>(name, id);
            Build.Set(a, "PrefabBomb", Build.Prefab(() =>
            {
                var bomb = Build.Object("Bomb");
                bomb.AddComponent<Rigidbody>();
                bomb.AddComponent<SphereCollider>().radius = 0.15f;
                bomb.AddComponent<HorizontalAirResistance>();
                var blast = Build.Prefab(() =>
                {
                    var go = Build.Object("BombBlast");
                    go.AddComponent<SphereCollider>().isTrigger = true;
                    go.GetComponent<SphereCollider>().radius = 2;
                    go.AddComponent<ColliderCauseDamage2Unit>().Damage = 60;
                    return go;
                });
                if (typeof(T) == typeof(Ability_BombV2)) bomb.AddComponent<GrenadeBuilding>().PrefabExplosion = blast;
                else bomb.AddComponent<Mivador.Unit.Grenade>().PrefabExplosion = blast;
                return bomb;
            }));
            return a.gameObject;
        }

        // ---- reloading and arrows ----

        // For a few rounds the troop shoots half again as fast.
        static GameObject FasterReload()
        {
            var a = Ability<Ability_FasterReload>("Ability_FasterReload", "Ability_FasterReload");
            a.ListData = Levels(new Ability_FasterReload.Data { N_SpeedIncreased = 0.5f, S_Rounds = 5, CD = 30 });
            return Skill(a, 2, 30);
        }

        // A kind of bolt the crossbowmen load instead of their own (one kind on at a time).
        static GameObject SpecialArrow<T, TData>(string name, TData data) where T : TroopAbilityToggleGroup<TData>
        {
            var a = Ability<T>(name, name.Replace("AbilityProjetile_", "Ability_"));
            a.GroupID = "AbilityProjetile_SpecialArrow";
            a.DataUIIconOn = BlankSprite();
            a.DataUIIconOff = BlankSprite();
            a.ListData = Levels(data);
            return a.gameObject;
        }

        // ---- learnt by a hero ----

        // More soldiers in the troop at each level.
        static GameObject TroopUnitCount() => Leveled<Ability_TroopUnitCount, Ability_TroopUnitCount.Data>("AbilityTroopUnitCount", "Ability_TroopUnitCount",
            new Ability_TroopUnitCount.Data { Title = "More Soldiers", UnitCount = 2 }, new Ability_TroopUnitCount.Data { Title = "More Soldiers", UnitCount = 4 });

        // Stronger soldiers at each level.
        static GameObject TroopUnitAttributes() => Leveled<TroopAbilityUnitAttribute, TroopAbilityUnitAttribute.DataType>("AbilityTroopUnitAttributes", "Ability_TroopUnitAttributes",
            new TroopAbilityUnitAttribute.DataType { Title = "Drilled Soldiers", HPInc = 20, AtkInc = 2 }, new TroopAbilityUnitAttribute.DataType { Title = "Drilled Soldiers", HPInc = 40, AtkInc = 4 });

        // ---- knights, two-handed troops and axe throwers ----

        // Knights ride in a legion, striking whoever they pass (on, and off again).
        static GameObject LegionMode()
        {
            var a = Ability<AbilityKnightLegionMode>("AbilityKnightLegionMode", "Ability_KnightLegionMode");
            a.DataUIIconOn = BlankSprite();
            a.DataUIIconOff = BlankSprite();
            return Charges(a, -1, 0);
        }

        // Charge at the point picked, knocking down those in the way.
        static GameObject Charge()
        {
            var a = Ability<Ability_Charge>("Ability_Charge", "Ability_Charge");
            a.PosIndicator = TargetPicker(a.transform).gameObject;
            a.PrefabRangeIndicator = RangeRing("ChargeRange");
            a.ListData = Levels(new Ability_Charge.Data { S_Distance_Race = 10, Distance_Attack = 3, N_DamageTimes = 2, CD = 30 });
            return Skill(a, 2, 30);
        }

        // Leap onto the cell picked and strike all around on landing.
        static GameObject JumpSlash()
        {
            var a = Ability<Ability_JumpSlash>("Ability_JumpSlash", "Ability_JumpSlash");
            a.PrefabRangeIndicator = GridRange("JumpRange");
            a.ListData = Levels(new Ability_JumpSlash.Data { N_DamageTimes = 2, S_DamageRadius = 2.5f, CD = 30 });
            return Skill(a, 2, 30);
        }

        // The hammer's blows grow heavier and smash all around for a while.
        static GameObject HammerSmash()
        {
            var a = Ability<AbilityTwoHandedHammerSmash>("Ability_TwoHandedHammer_Smash", "Ability_TwoHandedHammer_Smash");
            a.ListData = Levels(new AbilityTwoHandedHammerSmash.Data { DamageIncrement = 0.5f, DamageRadius = 2, EffectDuration = 8, MaxHitCount = 3, CD = 30 });
            return Skill(a, 2, 30);
        }

        // Axes thrown at the enemy picked.
        static GameObject ThrowAxe()
        {
            var a = Ability<TroopAbilityThrowingAxe>("AbilityThrowAxe", "Ability_ThrowAxe");
            var picker = Build.Object<SelectTargetIndicator_AbilityThrowingAxe>("Picker", a.transform);
            picker.InstIndicator = Build.Object("Mark", picker.transform);
            picker.gameObject.SetActive(false);
            a.ListData = Levels(new TroopAbilityThrowingAxe.Data { MaxCount = 2, DamageTimes = 2, CD = 5 });
            return Skill(a, 2, 5);
        }
    }
}
