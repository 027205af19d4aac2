// The camp's prefabs: the portrait generator (Resources "UI/Portrait/Prefab_Canvas_GenerateTexture" and
// the tavern's own), the troop abilities, hero abilities and traits the ability manager lists, and the
// item templates the camp's panels instantiate.
using System.Collections.Generic;
using System.Linq;
using Mivador;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // The troop types in HeroKeys order; a body of the portrait is named by its troop key.
        static readonly string[] BodyKeys =
        {
            "Body_Shield", "Body_ThrowingAxe", "Body_Bow", "Body_CrossBow", "Body_Flail", "Body_Hunk", "Body_Knight",
            "Body_KnightSpear", "Body_Spear", "Body_TwoHandedSword", "Body_TwoHandedHammer", "Body_HorseArcher", "Body_Minion",
        };

        // ---- portraits ----

        // A portrait generator: the bodies (one a troop key, with the slots parts go into), the parts in
        // the order they are drawn (a closed helmet leaves no hair to draw), and the cameras and helpers
        // it renders the portrait and the avatars with.
        static GameObject PortraitGenerator(string name, Transform parent = null)
        {
            // The root carries the given name and is what this returns; the manager, the bodies'
            // references, the cameras and the helpers all hang below it.
            var root = Build.UI(name, parent);
            // Only a parentless generator gets its own Canvas. The one registered as a Resources
            // prefab is built with no parent, while each tavern candidate's generator sits under
            // the scene's canvas and adds none.
            if (parent == null) root.AddComponent<Canvas>();
            // The manager sits on a child named Generator, not on the root, so a caller holding
            // the root reaches it with GetComponentInChildren, as the tavern does.
            var mgr = Build.UI<PortraitRandomMgr>("Generator", root.transform);
            var t = mgr.transform;

            // The bodies are built inside a Build.Prefab and then only referenced: ListBody points
            // at that object's children, one per BodyKeys entry, 13 in all, in BodyKeys order.
            var bodies = Build.Prefab(() =>
            {
                var list = Build.Object("Bodies");
                foreach (var key in BodyKeys)
                {
                    var body = Build.UI(key, list.transform);
                    var commander = Build.UI("Commander", body.transform);
                    var color = Build.UI<PortraitColor>("Color", commander.transform);
                    color.ListBodyImage.Add(Build.Image("Image_Body", commander.transform));
                    // Mounted troops get a second image for the horse. The test is by substring,
                    // so Body_Knight, Body_KnightSpear and Body_HorseArcher match, while
                    // Body_Spear and Body_Bow do not.
                    if (key.Contains("Knight") || key.Contains("Horse"))
                        color.ListHorseImage.Add(Build.Image("Image_Horse", commander.transform));
                    // The four slots are children of the body itself, siblings of Commander, not
                    // of the colored Commander object.
                    foreach (var slot in new[] { "Slot-Hair", "Slot-Beard", "Slot-Helmet", "Slot-Scarf" })
                        Build.UI(slot, body.transform);
                }
                return list;
            });
            // Iterating a Transform walks its direct children in sibling order, which is the order
            // the loop above created them in.
            foreach (Transform body in bodies.transform) mgr.ListBody.Add(body.gameObject);

            var parts = Build.Prefab(() =>
            {
                var list = Build.Object("Parts");
                // Each part is an image named Config_Variant; the prefix before the underscore
                // decides which order below picks it up.
                foreach (var part in new[] { "Helmet_Open", "Helmet_Closed", "Hair_Short", "Hair_Long", "Hair_Braid", "Beard_Full", "Beard_Goatee" })
                    Build.Image(part, list.transform);
                // Only the closed helmet carries a configuration. Its one entry replaces the
                // config named Hair, which must match the ConfigName given to the hair order
                // below.
                var closed = list.transform.Find("Helmet_Closed").gameObject.AddComponent<PortraitRandomItemConfiguration>();
                closed.ListConfiguration.Add(new PortraitRandomItem { Option = PortraitRandomItem.PortraitRandomItemOptionEnum.Replace, ConfigName = "Hair" });
                return list;
            });
            // One PortraitRandom per config is added to ListGenerateOrder as Helmet, Hair, Beard,
            // so the helmet order comes before the Hair order its closed variant names.
            foreach (var (config, prefix) in new[] { ("Helmet", "Helmet_"), ("Hair", "Hair_"), ("Beard", "Beard_") })
            {
                var order = Build.UI<PortraitRandom>("Order_" + config, t);
                order.ConfigName = config;
                // The prefix keeps the underscore. Helmet_ takes Helmet_Open and Helmet_Closed,
                // Hair_ takes the three hair parts and Beard_ the two beards; the lists hold the
                // built parts' own RectTransforms.
                foreach (RectTransform part in parts.transform)
                    if (part.name.StartsWith(prefix)) order.ListItems.Add(part);
                mgr.ListGenerateOrder.Add(order);
            }

            // Both the render camera and the head avatar start inactive; the manager holds the
            // avatar and ArmsIcons directly.
            var camera = Build.Object<Camera>("Camera", t);
            camera.orthographic = true;
            camera.gameObject.SetActive(false);
            var head = Build.UI("Avatar_Head", t);
            Build.UI("Image_Head_Mask", head.transform);
            head.SetActive(false);
            mgr.Avatar_Head = head;
            mgr.ArmsIcons = Build.UI("ArmsIcons", t);
            // There is one icon per troop key, named like the bodies, so an icon and a body share
            // a key.
            foreach (var key in BodyKeys) Build.Image(key, mgr.ArmsIcons.transform);
            mgr.HPBar = Build.Image("HPBar", t).gameObject;
            // The post-processing objects and the final-result highlight, with its two raw images
            // and its own camera, are all created inactive.
            Build.UI("PostProcessing_Bloom", t).SetActive(false);
            Build.UI("PostProcessing_ColorGrading", t).SetActive(false);
            var highlight = Build.UI("Highlight_FinalResult", t);
            Build.UI<RawImage>("Bloom", highlight.transform);
            Build.UI<RawImage>("ColorGrading", highlight.transform);
            Build.Object<Camera>("Camera", highlight.transform);
            highlight.SetActive(false);
            return root;
        }

        // ---- abilities ----

        sealed class CampAbilities
        {
            /// <summary>
            /// These fields are typed as the base class, so the trap and mine need a cast to take
            /// their ListData, and the resist ability gets its levels before it is stored.
            /// </summary>
            public TroopAbilityBase Ladder, Trap, Mine, Schiltron, ResistKnockDown;
            /// <summary>
            /// Holds the hero trait prefabs, which become the list of HeroTraitCurrent's Common
            /// config.
            /// </summary>
            public List<GameObject> Traits = new List<GameObject>();
            /// <summary>
            /// Holds the abilities loaded from Resources, one per distinct name; the ability
            /// manager lists them after the five camp abilities.
            /// </summary>
            public List<TroopAbilityBase> Learnt = new List<TroopAbilityBase>();
            /// <summary>
            /// Holds the HeroAbilityDataLoader object, which the ability manager takes as its
            /// unit-specific ability prefab.
            /// </summary>
            public GameObject HeroAbilities;
        }

        /// <summary>
        /// Builds an ability prefab and hands back its typed component, captured from the factory
        /// instead of taken from Build.Prefab's GameObject result. This needs Build.Prefab to run
        /// the factory before it returns, since ability is read right after.
        /// </summary>
        static T AbilityPrefab<T>(string name, string id, string title) where T : TroopAbilityBase
        {
            T ability = null;
            Build.Prefab(() =>
            {
                ability = Prefabs.Ability<T>(name, id);
                // DataTitle is the shown name; name and id are only passed on to Prefabs.Ability.
                ability.DataTitle = title;
                return ability.gameObject;
            });
            return ability;
        }

        static CampAbilities AbilityPrefabs()
        {
            var a = new CampAbilities
            {
                Ladder = AbilityPrefab<AbilityLadderConstructV2>("AbilityLadderConstructV2", "Ability_Ladder", "Ladder"),
                Trap = AbilityPrefab<AbilityTrap>("AbilityTrap", "Ability_Trap", "Trap"),
                Mine = AbilityPrefab<AbilityMine>("AbilityMine", "Ability_Mine", "Mine"),
                Schiltron = AbilityPrefab<AbilitySchiltron>("AbilitySchiltron", "Ability_Schiltron", "Schiltron"),
            };
            ((AbilityTrap)a.Trap).ListData = Prefabs.TrapLevels();
            ((AbilityMine)a.Mine).ListData = Prefabs.MineLevels();
            // The resist ability is kept as its own type, so its ListData takes the passive's Data
            // without a cast. It has three levels, with Increment 0.1, 0.2 and 0.3.
            var resist = AbilityPrefab<AbilityPassive_ResistranceKnockDownRatioIncrease>("AbilityResistKnockDown", "Ability_ResistKnockDown", "Steady Feet");
            resist.ListData = Prefabs.Levels(
                new AbilityPassive_ResistranceKnockDownRatioIncrease.Data { Increment = 0.1f },
                new AbilityPassive_ResistranceKnockDownRatioIncrease.Data { Increment = 0.2f },
                new AbilityPassive_ResistranceKnockDownRatioIncrease.Data { Increment = 0.3f });
            // It is stored in the base-typed field only after its levels are set.
            a.ResistKnockDown = resist;

            a.Traits.AddRange(Prefabs.HeroTraits());
            // The troop abilities a hero may unlock at a level-up, then learn.
            foreach (var name in Prefabs.HeroAbilityNames.Concat(Prefabs.HeroTypeAbilityNames.Values.SelectMany(n => n)).Distinct())
                a.Learnt.Add(Resources.Load<TroopAbilityBase>(Prefabs.AbilityPath + name));

            // The abilities a hero may choose on a level up: for every troop the common ones, the
            // soldiers' second attribute level, steady feet and the other abilities any hero may learn,
            // then each troop type's own, and for shield and spear troops also the schiltron (troop
            // abilities need unlocking).
            a.HeroAbilities = Build.Prefab(() =>
            {
                // Every hero ability is made a child of this loader object, which is what lets the
                // unit-count ability find Vigour by name below.
                var loader = Build.Object<HeroAbilityDataLoader>("HeroAbilities");
                // Each tuple is name, title, HP increase and attack increase: Vigour gives 200 HP,
                // Strength 20 attack, and Guard 100 HP and 10 attack.
                var common = new[]
                {
                    ("HeroAbility_Vigour", "Vigour", 200, 0), ("HeroAbility_Strength", "Strength", 0, 20), ("HeroAbility_Guard", "Guard", 100, 10),
                };
                foreach (var (name, title, hpIncrease, atk) in common)
                {
                    var ability = Build.Object<HeroAbilityCommon>(name, loader.transform);
                    ability.HPMaximumIncrease = hpIncrease;
                    ability.AtkMaximumIncrease = atk;
                    ability.DataTitle = title; // shown as it is (the level-up choice's tip)
                    // The common abilities all share a blank icon.
                    ability.DataIcon = Prefabs.BlankSprite();
                    loader.ListHeroCommonAbility.Add(ability);
                }
                // A MaxLevelUnlockStartFrom1 of 2 goes with the title's Level 2; the ability lists
                // Vigour as its prerequisite.
                var unitCount = Build.Object<HeroAbilityUnitCountLevelUnlock>("HeroAbility_UnitCount", loader.transform);
                unitCount.MaxLevelUnlockStartFrom1 = 2;
                unitCount.DataTitle = "More Soldiers - Level 2";
                // Find searches only the loader's direct children, so Vigour must be made first
                // and keep this exact name; otherwise Find returns null and .gameObject throws.
                unitCount.ListPrerequisite.Add(loader.transform.Find("HeroAbility_Vigour").gameObject);
                loader.ListHeroCommonAbility.Add(unitCount);
                // The last common entry comes from Prefabs.UnitAttributeUnlock, built under the
                // same loader.
                loader.ListHeroCommonAbility.Add(Prefabs.UnitAttributeUnlock(loader.transform));
                // There is one specific-ability entry per troop key, 13 in all, keyed as the
                // portrait bodies are.
                foreach (var key in BodyKeys)
                {
                    var item = new HeroAbilityDataLoader.HeroAbilityDataLoaderItem { Key = key };
                    // Steady feet comes first for every troop, followed by the schiltron for
                    // shield and spear troops only.
                    item.ListAbility.Add(a.ResistKnockDown.gameObject);
                    if (key == "Body_Shield" || key == "Body_Spear") item.ListAbility.Add(a.Schiltron.gameObject);
                    // These are the names every hero may learn, then the troop's own; a key
                    // missing from HeroTypeAbilityNames adds nothing more. So a Body_Bow entry
                    // gets steady feet, the common names and any bow names, but no schiltron.
                    foreach (var name in Prefabs.HeroAbilityNames.Concat(Prefabs.HeroTypeAbilityNames.TryGetValue(key, out var own) ? own : new string[0]))
                        item.ListAbility.Add(Resources.Load<GameObject>(Prefabs.AbilityPath + name));
                    loader.ListHeroSpecificAbility.Add(item);
                }
                return loader.gameObject;
            });
            return a;
        }

        // ---- templates of the camp's lists ----

        // One row of the hero list, kept in the scene (inactive) so its toggle belongs to the list's group.
        static GameObject HeroRowTemplate(Transform parent, ToggleGroup group)
        {
            // The row's toggle joins the hero list's ToggleGroup, so turning one hero on turns the
            // others off.
            var row = Build.UI<UI_HeroList_Item>("Hero", parent);
            row.TG = Build.Toggle("Toggle", row.transform, group);
            // Changing the toggle calls the row's OnValueChange, bound through
            // Build.OnValueChanged.
            Build.OnValueChanged(row.TG, row, nameof(UI_HeroList_Item.OnValueChange));
            // The normal and highlight images sit under the toggle, not under the row.
            row.Normal = Build.Image("Normal", row.TG.transform);
            row.Highlight = Build.Image("Highlight", row.TG.transform);
            row.TxtName = Build.Text("Name", row.transform);
            row.ImgReady = Build.Image("Ready", row.transform);
            // The ready mark starts hidden.
            row.ImgReady.gameObject.SetActive(false);
            var fatigue = Build.UI<UI_HeroFatigue>("Fatigue", row.transform);
            fatigue.TheSwitch = fatigue.gameObject.AddComponent<GameObjectActiveSwitch>();
            // The fatigue switch's objects are listed in the order Fresh, Tired, Exhausted, Dying.
            foreach (var level in new[] { "Fresh", "Tired", "Exhausted", "Dying" })
                fatigue.TheSwitch.ListObjects.Add(Build.Image(level, fatigue.transform).gameObject);
            row.HeroStatus = fatigue;
            var tags = Build.UI<UI_Hero_DogTags>("DogTags", row.transform);
            // The indicator is the only part the dog tags view is given.
            tags.DogTagsIndicator = Build.Image("Indicator", tags.transform).gameObject;
            // The template is left inactive and returned as the list's PrefabHeroItem.
            row.gameObject.SetActive(false);
            return row.gameObject;
        }

        /// <summary>
        /// One read-only ability view is shared by the hero properties lists and the tavern
        /// candidates' trait lists; each copy carries a TipsCommon.
        /// </summary>
        static GameObject ReadOnlyAbilityPrefab() => Build.Prefab(() =>
        {
            var view = Build.UI<UI_Panel_AbilityItem_ReadOnlyView>("Ability", null);
            view.Img = Build.Image("Icon", view.transform);
            view.Txt = Build.Text("Level", view.transform);
            view.gameObject.AddComponent<TipsCommon>();
            return view.gameObject;
        });

        /// <summary>
        /// Only PrefabGo is set; the list makes its entries from the given view.
        /// </summary>
        static UI_Panel_AbilityItem_ReadOnlyList ReadOnlyAbilities(string name, Transform parent, GameObject prefab)
        {
            var list = Build.UI<UI_Panel_AbilityItem_ReadOnlyList>(name, parent);
            list.PrefabGo = prefab;
            return list;
        }

        /// <summary>
        /// A count indicator with the given single-point amount; both callers pass 50. Each
        /// indicator gets its own Point image prefab.
        /// </summary>
        static UICountIndicatorMonoBahviour Indicator(string name, Transform parent, float amount)
        {
            var indicator = Build.UI<UICountIndicatorMonoBahviour>(name, parent);
            indicator.SingleIndicatorAmount = amount;
            indicator.PrefabOrg = Build.Prefab(() => Build.Image("Point", null).gameObject);
            return indicator;
        }

        /// <summary>
        /// Each state is an empty UI child under the switch, added to ListObjects in the order
        /// given.
        /// </summary>
        static GameObjectActiveSwitch Switch(string name, Transform parent, params string[] states)
        {
            var sw = Build.UI<GameObjectActiveSwitch>(name, parent);
            foreach (var state in states) sw.ListObjects.Add(Build.UI(state, sw.transform));
            return sw;
        }
    }
}
