// What a hero carries beyond his troop's own abilities (Game/Ability/<name>): the traits a hero is
// hired with (drawn in the tavern; the three leader traits are one group, of which a hero gets one),
// and the troop abilities a hero of each troop type may unlock at a level-up and then learn with dog
// tags.
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Prefabs
    {
        public static readonly string[] TraitNames =
        {
            "HeroTraitUnitHPIncrease", "HeroTraitActiveSkillCDReduction", "HeroTraitAlwaysFlee", "HeroTraitArcherIncreaseRange",
            "HeroTraitArchitect", "HeroTraitAtkIncrease", "HeroTraitBuildingBreaker", "HeroTraitCraftman", "HeroTraitExtraDogTags",
            "HeroTraitHeal", "HeroTraitMoveFaster", "HeroTraitNotAffectedByFatigue", "HeroTraitReckless", "HeroTraitSiegeMachineMaster",
            "HeroTraitSolo", "HeroTraitUnyielding", "HeroTraitWillNotBeKilled",
            "HeroTraitLeader", "HeroTraitLeaderButLoseHPAtk", "HeroTraitLeaderPoorHealth",
        };

        // The troop abilities every hero may unlock, and those of one troop type only (by its body key).
        public static readonly string[] HeroAbilityNames =
        {
            "AbilityCriticalAttack", "AbilityIncreaseDmgChance", "AbilityIncreaseStunDuration", "AbilityImmuneKnockDown",
            "AbilityResistKnockBack", "AbilityKnockDownIncrease", "AbilityHeroHPIncrease", "AbilityTroopUnitCount",
            "AbilityTroopUnitAttributes", "Ability_Elixir",
        };

        public static readonly Dictionary<string, string[]> HeroTypeAbilityNames = new Dictionary<string, string[]>
        {
            ["Body_Shield"] = new[] { "AbilityShieldBlock", "Ability_ShieldStrikeBack", "Ability_Defense_Immune2RangeAttack", "Ability_HealthPackThrowingVersion", "Ability_Molotov" },
            // The spearman's possessed thrust reaches as many as the two-handed sword's wide swing.
            ["Body_Spear"] = new[] { "Ability_Defense_Immune2RangeAttack", "Ability_Molotov", "AbilityTwohandedSwordPossessAOEAttack", "Ability_BombV2" },
            ["Body_Bow"] = new[] { "Ability_ArcherFireArrow", "AbilityReloadWhileMove", "Ability_BombV2" },
            // The bombs are thrown by the soldiers whose battle asks for them: at units the crossbowmen,
            // at buildings also the archers and spearmen.
            ["Body_CrossBow"] = new[] { "AbilityReloadEveryNFires", "AbilityReloadWhileMove", "Ability_Bomb", "Ability_BombV2" },
            ["Body_Knight"] = new[] { "AbilityPossessKnightAOEAttack" },
            ["Body_TwoHandedHammer"] = new[] { "AbilityBreakShield", "AbilityPossessTwoHandedHammerSmash" },
            ["Body_TwoHandedSword"] = new[] { "AbilityBreakShield", "AbilityTwohandedSwordPossessAOEAttack" },
            ["Body_ThrowingAxe"] = new[] { "AbilityPossessThrowingAxe" },
        };

        static void RegisterTraits()
        {
            Trait<HeroTraitUnitHPIncrease>("HeroTraitUnitHPIncrease", "Soldiers' HP +100.");
            Trait<HeroTraitActiveSkillCDReduction>("HeroTraitActiveSkillCDReduction", "The troop's skills are ready again in half the time.");
            Trait<HeroTraitAlwaysFlee>("HeroTraitAlwaysFlee", "The troop flees when the fight turns.");
            Trait<HeroTraitArcherIncreaseRange>("HeroTraitArcherIncreaseRange", "Archers shoot two cells further.");
            Trait<HeroTraitArchitect>("HeroTraitArchitect", "Builds in half the time.", "Construct");
            Trait<HeroTraitAtkIncrease>("HeroTraitAtkIncrease", "Soldiers' attack +100.");
            Trait<HeroTraitBuildingBreaker>("HeroTraitBuildingBreaker", "Twice the damage to buildings.");
            Trait<HeroTraitCraftman>("HeroTraitCraftman", "The siege machines the troop builds have twice the HP.", "Construct");
            Trait<HeroTraitExtraDogTags>("HeroTraitExtraDogTags", "One more dog tag.");
            Trait<HeroTraitHeal>("HeroTraitHeal", "Recovers in a tent in half the time.");
            Trait<HeroTraitMoveFaster>("HeroTraitMoveFaster", "The troop moves a fifth faster.");
            Trait<HeroTraitNotAffectedByFatigue>("HeroTraitNotAffectedByFatigue", "The soldiers do not tire with their hero.");
            Trait<HeroTraitReckless>("HeroTraitReckless", "Soldiers strike twice as hard, and are hurt twice as much.");
            Trait<HeroTraitSiegeMachineMaster>("HeroTraitSiegeMachineMaster", "Siege machines manned by the troop hit twice as hard.");
            Trait<HeroTraitSolo>("HeroTraitSolo", "Fights alone, four times as strong.", "Solo", "*REMOVE*Leader");
            Trait<HeroTraitUnyielding>("HeroTraitUnyielding", "The soldiers are never knocked down.");
            Trait<HeroTraitWillNotBeKilled>("HeroTraitWillNotBeKilled", "The hero is never killed.");
            Trait<HeroTraitLeader>("HeroTraitLeader", "Two more soldiers.", "Leader", "*REMOVE*Solo");
            Trait<HeroTraitLeaderButLoseHPAtk>("HeroTraitLeaderButLoseHPAtk", "Five more soldiers, but the hero has half the HP and attack.", "Leader", "*REMOVE*Solo");
            Trait<HeroTraitLeaderPoorHealth>("HeroTraitLeaderPoorHealth", "Soldiers half again as strong, the hero half as strong.", "Leader", "*REMOVE*Solo");
        }

        // A trait: its description, and the tags that keep incompatible traits apart.
        static void Trait<T>(string name, string description, params string[] tags) where T : HeroTraitBase => Register(name, () =>
        {
            var trait = Ability<T>(name, name.Replace("HeroTrait", "Trait_"));
            trait.DataDescription = description;
            trait.gameObject.AddComponent<ItemInfo>().ListProperties.AddRange(tags);
            return trait.gameObject;
        });

        // The traits the tavern draws from: each alone, but the leader traits as one group (made in the
        // scene, so its tags are read when the trait list is built).
        public static List<GameObject> HeroTraits()
        {
            var list = new List<GameObject>();
            foreach (var name in TraitNames)
                if (!name.StartsWith("HeroTraitLeader")) list.Add(Resources.Load<GameObject>(AbilityPath + name));
            var group = Build.Object("HeroTraitGroup_Leader");
            group.SetActive(false);
            group.AddComponent<HeroTraitGroup>();
            group.AddComponent<ItemInfo>().ListProperties.Add("GROUP");
            foreach (var name in TraitNames)
                if (name.StartsWith("HeroTraitLeader"))
                {
                    var trait = Object.Instantiate(Resources.Load<GameObject>(AbilityPath + name), group.transform);
                    trait.name = name;
                }
            group.SetActive(true);
            list.Add(group);
            return list;
        }

        // The level-up unlock that lets a hero raise his soldiers' attributes to the second level.
        public static HeroAbilityUnitAttributeLevelUnlock UnitAttributeUnlock(Transform loader)
        {
            var unlock = Build.Object<HeroAbilityUnitAttributeLevelUnlock>("HeroAbility_UnitAttribute", loader);
            unlock.MaxLevelUnlockStartFrom1 = 2;
            unlock.DataTitle = "Drilled Soldiers - Level 2";
            unlock.DataIcon = BlankSprite();
            return unlock;
        }
    }
}
