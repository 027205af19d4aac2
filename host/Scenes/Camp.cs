// The camp ("Camp", the main menu's Start): the hero configure scene with its hero list, the tabs of the
// selected hero (properties, abilities, siege weapons), level-up choice, tavern, healing, market, save
// slots, next day, the equipment panel with stat compare, and the battles it starts.
using System.Collections.Generic;
using LORVIRA.Equipment;
using Mivador;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string Camp = "Camp";

        /// <summary>
        /// Registers the camp scene, the camp battle, and the portrait generator prefab at the
        /// Resources path the portrait editor loads.
        /// </summary>
        static void RegisterCamp()
        {
            EngineHost.RegisterScene(Camp, BuildCamp);
            RegisterCampBattle();
            // The generator is built with no parent, so it gets its own Canvas.
            EngineHost.RegisterPrefab("UI/Portrait/Prefab_Canvas_GenerateTexture", () => PortraitGenerator("Prefab_Canvas_GenerateTexture"));
        }

        static void BuildCamp()
        {
            Build.Camera();

            // Managers the panels find as current: hero traits first, as the ability manager reads them.
            var abilities = AbilityPrefabs();
            // There is one trait config, keyed Common, listing every trait prefab and excluding
            // none.
            var traits = Build.Object<HeroTraitCurrent>("HeroTraits");
            traits.ListData = new List<HeroTraitCurrent.HeroTraitCurrentDataConfig>
            {
                new HeroTraitCurrent.HeroTraitCurrentDataConfig { Key = "Common", ListData = abilities.Traits, ListExcludeData = new List<GameObject>() },
            };
            var abilityMgr = Build.Object<AbilityMgr>("AbilityMgr");
            // The five camp abilities come first, then the learnt ones loaded from Resources.
            abilityMgr.ListAllAbilities.AddRange(new[] { abilities.Ladder, abilities.Trap, abilities.Mine, abilities.Schiltron, abilities.ResistKnockDown });
            abilityMgr.ListAllAbilities.AddRange(abilities.Learnt);
            // This is the loader object that lists each troop's level-up abilities.
            abilityMgr.PrefabUnitSpecificAbility = abilities.HeroAbilities;
            var inventory = Build.Object<EquipmentInventoryMgr>("EquipmentInventoryMgr");
            // The item database goes in by field name through Build.Set, so the string must match
            // the manager's field. MercenaryInventoryAutoAdd shares the manager's object.
            Build.Set(inventory, "EquipmentDataDB", Resources.Load<EquipmentDataDB>("Game/Equipment/EquipmentDB"));
            inventory.gameObject.AddComponent<MercenaryInventoryAutoAdd>();
            var colors = Build.Object<HeroColorMgr>("HeroColorMgr");
            // There are four equipment colors: white, red, blue and a dark green of 0.2, 0.5, 0.2.
            colors.ListColorEquipment = new List<Color> { Color.white, Color.red, Color.blue, new Color(0.2f, 0.5f, 0.2f) };

            var canvas = Build.Canvas("Canvas").transform;
            // The read-only ability view is built once and shared by the hero properties lists and
            // the tavern candidates.
            var readOnly = ReadOnlyAbilityPrefab();

            // Top bar: title, coins, day and clock, units with the recruit button, supply, the battle list.
            var top = Build.UI("Top", canvas).transform;
            // These top-bar pieces are kept in locals only to be handed to the scene object made
            // last.
            var title = Build.Text("Title", top);
            var coins = Build.Text("Coins", top);
            var days = Build.Text("Days", top);
            var clock = Build.UI("Clock", top).GetComponent<RectTransform>();
            var units = Build.Text("Units", top);
            var recruit = Build.Button("Recruit", top);
            var recruitTip = Tip("RecruitTip", top);
            var supply = Build.Text("Supply", top);
            var buySupply = Build.Button("BuySupply", top);
            var supplyTip = Tip("SupplyTip", top);
            // The battle of the scene chosen in the list, its label the button's caption.
            var battle = Build.Button("Battle", top);
            var battleLabel = Build.Text("Text", battle.transform);
            // The dropdown starts with a single option, CampBattle.
            var battles = Build.Dropdown<Dropdown>("Scenes", top);
            battles.options.Add(new Dropdown.OptionData(CampBattle));

            // Each panel builds itself under the canvas. Tavern, healing, market, save/load and
            // equipment are kept for the scene's fields and the menu's buttons.
            HeroList(canvas);
            HeroTabs(canvas, readOnly);
            LevelUpChoice(canvas);
            var tavern = Tavern(canvas, readOnly);
            var healing = Healing(canvas);
            var market = Market(canvas);
            var saveLoad = SaveLoadPanel(canvas);
            var equipment = EquipmentPanel(canvas);
            Dialog(canvas);
            Notices(canvas);
            Tips(canvas);

            // The scene's hub: made last, so the panels under it are awake to hear the slot it loads.
            var scene = Build.Object<UI_Scene_HeroConfigure>("Camp");
            // The canvas moves under the scene object without keeping its world position, so its
            // layout stays as built.
            canvas.SetParent(scene.transform, false);
            scene.GameMode = GameSaveMgr.GameMode.Campaign;
            scene.PanelSaveLoad = saveLoad;
            scene.PanelTavern = tavern;
            scene.PanelMarketPlace = market.gameObject;
            scene.TxtSceneTitle = title;
            scene.TxtBattle = battleLabel;
            scene.Scenes = battles;
            scene.TxtDays = days;
            scene.TxtCoins = coins;
            scene.TxtUnitCount = units;
            scene.BtnUnitRecruit = recruit;
            scene.TransClockFace = clock;
            scene.TxtSupply = supply;
            scene.BtnSupply = buySupply;
            // These are the recruit and supply tips made in the top bar.
            scene.TipPanel = recruitTip;
            scene.TipPanelSupply = supplyTip;

            var menu = Build.UI("Menu", canvas).transform;
            // The menu buttons call the scene's handlers, except Healing and Equipment, which open
            // their own panels directly.
            Build.Button("NewGame", menu, scene.OnClickNewGame);
            Build.Button("Load", menu, scene.OnClickLoad);
            Build.Button("Save", menu, scene.OnClickSave);
            Build.Button("SaveAs", menu, scene.OnClickSaveAs);
            Build.Button("Tavern", menu, scene.OnClickTavern);
            Build.Button("Market", menu, scene.OnClickMarketPlace);
            Build.Button("Healing", menu, healing.OpenPanel);
            Build.Button("Equipment", menu, equipment.OpenPanel);
            Build.Button("NextDay", menu, scene.OnClickNextDay);
            // DeleteAll is wired to OnClearAll.
            Build.Button("DeleteAll", menu, scene.OnClearAll);
            // The battle button is wired here rather than when it was made, since the scene object
            // did not exist yet.
            battle.onClick.AddListener(scene.OnClickBattle);
            // The brief of the level a campaign map's battle event names (Scenes/Camp.Battle.cs).
            LevelBrief(scene.transform);
        }

        // ---- the hero list and the selected hero's tabs ----

        static UI_HeroList HeroList(Transform canvas)
        {
            var list = Build.UI<UI_HeroList>("Heroes", canvas);
            var group = list.gameObject.AddComponent<ToggleGroup>();
            // With allowSwitchOff, no hero may be selected at all.
            group.allowSwitchOff = true;
            list.RootHeroList = Build.UI("List", list.transform).GetComponent<RectTransform>();
            // The row template sits inside the list and shares the list's group.
            list.PrefabHeroItem = HeroRowTemplate(list.transform, group);
            return list;
        }

        static void HeroTabs(Transform canvas, GameObject readOnly)
        {
            var heroTabs = Build.UI<UI_Hero_Tabs>("HeroTabs", canvas);
            var tabs = Build.UI<UI_Tabs>("Tabs", heroTabs.transform);
            tabs.TG = tabs.gameObject.AddComponent<ToggleGroup>();
            heroTabs.Tabs = tabs;
            // The dog tags image is handed to the tabs view.
            heroTabs.DogTagsAvailable = Build.Image("DogTagsAvailable", heroTabs.transform).gameObject;
            var bar = Build.UI("Bar", tabs.transform).transform;

            // The dismiss dialog sits on the canvas, outside the tabs, and only the properties
            // view holds it.
            var dismiss = DismissDialog(canvas);
            var panels = new GameObject[]
            {
                HeroProperties(tabs.transform, readOnly, dismiss).gameObject,
                AbilityPanel(tabs.transform).gameObject,
                SiegeWeaponPanel(tabs.transform).gameObject,
            };
            // The names pair with the panels by index: PropertiesTab, SkillsTab, SiegeTab.
            var names = new[] { "PropertiesTab", "SkillsTab", "SiegeTab" };
            // Only the first toggle starts on, so the properties tab is the one selected at the
            // start.
            for (int i = 0; i < panels.Length; i++)
                tabs.ListTabs.Add(new UI_Tabs.UI_TabsItem { Tog = Build.Toggle(names[i], bar, tabs.TG, i == 0), PanelGo = panels[i] });
        }

        static UI_Panel_HeroPropertiesView HeroProperties(Transform parent, GameObject readOnly, UI_Panel_Dismiss dismiss)
        {
            var view = Build.UI<UI_Panel_HeroPropertiesView>("Properties", parent);
            var t = view.transform;
            view.hasLock = false;
            view.ImgHeroPortrait = Build.Image("Portrait", t);
            // A PortraitRectHelper is added on the view's own object, next to the portrait image.
            view.HeroPortraitRectHelper = view.gameObject.AddComponent<PortraitRectHelper>();
            view.TxtName = Build.Text("Name", t);
            view.TxtLevel = Build.Text("Level", t);
            view.TxtHeroPoint = Build.Text("HeroPoints", t);
            view.TxtTroopPoint = Build.Text("DogTags", t);
            view.BtnLevelUP = Build.Button("LevelUp", t);
            view.TxtExperience = Build.Text("Experience", t);
            view.ImgExperiencePercent = Build.Image("ExperienceBar", t);
            view.TxtUnitExperience = Build.Text("UnitExperience", t);
            view.ImgUnitExperiencePercent = Build.Image("UnitExperienceBar", t);
            view.TxtHP = Build.Text("HP", t);
            view.TxtAtk = Build.Text("Atk", t);
            view.TxtSalary = Build.Text("Salary", t);
            view.TxtUnits = Build.Text("Units", t);
            view.BtnHPIncrease = Build.Button("HPUp", t);
            view.BtnHPDecrease = Build.Button("HPDown", t);
            view.BtnUnitCountIncrease = Build.Button("UnitsUp", t);
            view.BtnUnitCountDecrease = Build.Button("UnitsDown", t);
            view.BtnSalaryIncrease = Build.Button("SalaryUp", t);
            view.BtnSalaryDecrease = Build.Button("SalaryDown", t);
            view.BtnCancel = Build.Button("Cancel", t);
            view.BtnEditSkill = Build.Button("EditSkills", t);
            view.BtnEditSiegeMachine = Build.Button("EditSiege", t);
            view.BtnDismissHero = Build.Button("Dismiss", t);
            view.BtnBackToTavern = Build.Button("BackToTavern", t);
            // BackToTavern starts hidden.
            view.BtnBackToTavern.gameObject.SetActive(false);
            view.DialogDismiss = dismiss;
            // Skills, siege machines and traits all use the same read-only ability prefab.
            view.SkillsReadOnly = ReadOnlyAbilities("Skills", t, readOnly);
            view.SiegeMachineReadOnly = ReadOnlyAbilities("SiegeMachines", t, readOnly);
            view.HeroTraitReadOnly = ReadOnlyAbilities("Traits", t, readOnly);
            view.BtnReady = Build.Button("Ready", t);
            // The ready mark is a child of the Ready button.
            view.ImgReady = Build.Image("ReadyMark", view.BtnReady.transform);
            view.HeroStatus = Build.UI<UI_HeroStatusV2>("Status", t);
            // The status rows go under the status object itself, each made from a TipsCommon row
            // prefab.
            view.HeroStatus.Root = view.HeroStatus.transform;
            view.HeroStatus.Prefab = Build.Prefab(() => Build.UI<TipsCommon>("StatusRow", null).gameObject);
            // The attack and HP indicators each have a single-point amount of 50, the same as the
            // tavern candidates'.
            view.UnitAttack = Indicator("UnitAttack", t, 50);
            view.UnitHP = Indicator("UnitHP", t, 50);
            // The switch has two states, in order: CanConstruct, then CannotConstruct.
            view.ConstructingIndicator = Switch("Constructing", t, "CanConstruct", "CannotConstruct");
            return view;
        }

        static UI_Panel_Dismiss DismissDialog(Transform canvas)
        {
            var dialog = Build.UI<UI_Panel_Dismiss>("DismissDialog", canvas);
            dialog.ImgAvatar = Build.Image("Avatar", dialog.transform);
            dialog.TxtTile = Build.Text("Title", dialog.transform, "Dismiss");
            // The content text holds a {0} format item.
            dialog.TxtContent = Build.Text("Content", dialog.transform, "Dismiss {0}?");
            Build.Button("Dismiss", dialog.transform, dialog.OnDismiss);
            Build.Button("Cancel", dialog.transform, dialog.OnCancel);
            // The dialog starts hidden.
            dialog.gameObject.SetActive(false);
            return dialog;
        }

        static UI_Panel_AbilityView AbilityPanel(Transform parent)
        {
            var view = Build.UI<UI_Panel_AbilityView>("Skills", parent);
            // The group lets no ability be selected. The item prefab's toggle is not put in any
            // group here.
            view.gameObject.AddComponent<ToggleGroup>().allowSwitchOff = true;
            view.RootActiveSkills = Build.UI("Active", view.transform).GetComponent<RectTransform>();
            view.RootPassiveSkills = Build.UI("Passive", view.transform).GetComponent<RectTransform>();
            view.BtnUpgrade = Build.Button("Upgrade", view.transform);
            view.TxtUpgrade = Build.Text("Text", view.BtnUpgrade.transform);
            // The upgrade button starts hidden.
            view.BtnUpgrade.gameObject.SetActive(false);
            view.TxtDogTags = Build.Text("DogTags", view.transform);
            view.DogTagsAnimation = Build.UI("DogTagsAnimation", view.transform);
            view.PrefabSkill = Build.Prefab(() =>
            {
                var item = Build.UI<UI_Panel_AbilityItem>("Ability", null);
                item.Img = Build.Image("Icon", item.transform);
                item.TxtAbilityLevel = Build.Text("Level", item.transform);
                Build.Toggle("Toggle", item.transform);
                return item.gameObject;
            });
            return view;
        }

        static UI_Panel_SiegeWeaponView SiegeWeaponPanel(Transform parent)
        {
            var view = Build.UI<UI_Panel_SiegeWeaponView>("Siege", parent);
            // There are two lists, each with its own group that allows none to be picked: the
            // Inventory root is the view's RootMarketPlace, and the Stash is its RootStash.
            view.RootMarketPlace = Build.UI("Inventory", view.transform).GetComponent<RectTransform>();
            view.RootMarketPlace.gameObject.AddComponent<ToggleGroup>().allowSwitchOff = true;
            view.RootStash = Build.UI("Stash", view.transform).GetComponent<RectTransform>();
            view.RootStash.gameObject.AddComponent<ToggleGroup>().allowSwitchOff = true;
            view.TxtStash = Build.Text("StashTitle", view.transform);
            view.BtnPurchase = Build.Button("Move", view.transform);
            view.TxtPurchase = Build.Text("Text", view.BtnPurchase.transform);
            // The Move button, the view's BtnPurchase, starts hidden.
            view.BtnPurchase.gameObject.SetActive(false);
            view.PrefabSiegeWeapon = Build.Prefab(() =>
            {
                // The toggle on the item itself: the controller looks for it while the tab may still be hidden.
                var item = Build.Toggle("SiegeWeapon", null).gameObject.AddComponent<UI_Panel_SiegeWeaponItem>();
                item.Img = Build.Image("Icon", item.transform);
                item.TxtSiegeWeaponCount = Build.Text("Count", item.transform);
                item.IconCoin = Build.Image("Coin", item.transform).gameObject;
                // A horizontal layout group sits on the item object itself, which holds the icon,
                // the count and the coin.
                item.HLayoutGroup = item.gameObject.AddComponent<HorizontalLayoutGroup>();
                return item.gameObject;
            });
            return view;
        }

        // The random abilities offered on a level up; their panel shows on WM_UI_HERO_SELECT_UPGRADE.
        static void LevelUpChoice(Transform canvas)
        {
            var view = Build.UI<UI_HeroSelectUpgradeView>("LevelUpChoice", canvas);
            view.Root = Build.UI("Root", view.transform).GetComponent<RectTransform>();
            view.RootUpgradeItems = Build.UI("Choices", view.Root).GetComponent<RectTransform>();
            // Only the root is hidden; the view's own object stays active.
            view.Root.gameObject.SetActive(false);
            // Each choice is a button carrying a TipsCommon.
            view.Prefab = Build.Prefab(() =>
            {
                var button = Build.Button("Choice", null);
                button.gameObject.AddComponent<TipsCommon>();
                return button.gameObject;
            });
        }

        // ---- tavern, healing, market ----

        static UI_Panel_TavernV2 Tavern(Transform canvas, GameObject readOnly)
        {
            var tavern = Build.UI<UI_Panel_TavernV2>("Tavern", canvas);
            // There are three candidates, with indexes 0 to 2.
            for (int i = 0; i < 3; i++)
            {
                var candidate = Build.UI<UI_Panel_Candidate>("Candidate" + i, tavern.transform);
                var t = candidate.transform;
                candidate.Index = i;
                // Each candidate has its own generator under it. Because a parent is given, it
                // adds no Canvas, and the manager is found on the generator's Generator child.
                candidate.Mgr = PortraitGenerator("Portrait", t).GetComponentInChildren<PortraitRandomMgr>();
                candidate.InputFieldName = Build.UI<InputField>("Name", t);
                // onEndEdit passes the typed text, which the lambda drops before calling
                // OnHeroNameEditEnd.
                candidate.InputFieldName.onEndEdit.AddListener(_ => candidate.OnHeroNameEditEnd());
                candidate.HeroTraits = ReadOnlyAbilities("Traits", t, readOnly);
                candidate.UnitHP = Indicator("UnitHP", t, 50);
                candidate.UnitAttack = Indicator("UnitAttack", t, 50);
                candidate.ConstructingIndicator = Switch("Constructing", t, "CanConstruct", "CannotConstruct");
                candidate.TxtHP = Build.Text("HP", t);
                candidate.TxtHiringFee = Build.Text("Fee", t);
                // The hire switch holds the Hire button first and the Hired text second.
                candidate.HireSwitch = Build.UI<GameObjectActiveSwitch>("HireSwitch", t);
                var hire = Build.Button("Hire", candidate.HireSwitch.transform, candidate.OnClickHire);
                candidate.TxtHire = Build.Text("Text", hire.transform, "Hire");
                candidate.HireSwitch.ListObjects.Add(hire.gameObject);
                candidate.HireSwitch.ListObjects.Add(Build.Text("Hired", candidate.HireSwitch.transform, "Hired").gameObject);
                Build.Button("Cancel", t, candidate.OnClickCancel);
            }
            // The tavern starts hidden.
            tavern.gameObject.SetActive(false);
            return tavern;
        }

        // Starts shown, its controller beside the view (so the view, awake first, readies it before it is
        // enabled): it builds its list once awake and then hides itself until opened.
        static UI_HeroHealingView Healing(Transform canvas)
        {
            var view = Build.UI<UI_HeroHealingView>("Healing", canvas);
            view.gameObject.AddComponent<UI_HeroHealingController>();
            view.RootListHero = Build.UI("List", view.transform).GetComponent<RectTransform>();
            view.BtnLeave = Build.Button("Leave", view.transform);
            // Each patient row has an avatar, a name, a root for negative effect icons, the cost
            // and a Heal button.
            view.PrefabListHeroItem = Build.Prefab(() =>
            {
                var item = Build.UI<UI_ListHealingItem>("Patient", null);
                item.HeroIcon = Build.Image("Avatar", item.transform);
                item.HeroName = Build.Text("Name", item.transform);
                item.RootListNegativeEffectIcons = Build.UI("Effects", item.transform).GetComponent<RectTransform>();
                item.TxtCost = Build.Text("Cost", item.transform);
                item.BtnHealing = Build.Button("Heal", item.transform);
                return item.gameObject;
            });
            return view;
        }

        static UIMarketPlaceView Market(Transform canvas)
        {
            var view = Build.UI<UIMarketPlaceView>("MarketPlace", canvas);
            // The market and inventory roots are the content transforms of two scroll rects.
            view.RootMarketPlace = MarketList("Market", view.transform);
            view.RootInventory = MarketList("Inventory", view.transform);
            view.BtnBuy = Build.Button("Buy", view.transform);
            view.BtnSell = Build.Button("Sell", view.transform);
            view.TxtCoins = Build.Text("Coins", view.transform);
            // Close calls ClosePanel with true.
            Build.Button("Close", view.transform, () => view.ClosePanel(true));
            view.PrefabItem = Build.Prefab(() =>
            {
                // Items are toggles carrying UIMarketPlaceItem, and their drag image starts
                // hidden.
                var item = Build.Toggle("Item", null).gameObject.AddComponent<UIMarketPlaceItem>();
                item.ImgIcon = Build.Image("Icon", item.transform);
                item.TxtCount = Build.Text("Count", item.transform);
                item.TxtCost = Build.Text("Cost", item.transform);
                item.GoDrag = Build.Image("Drag", item.transform).gameObject;
                item.GoDrag.SetActive(false);
                return item.gameObject;
            });
            // The market starts hidden.
            view.gameObject.SetActive(false);
            return view;
        }

        static Transform MarketList(string name, Transform parent)
        {
            // The scroll rect's content gets a group that allows none to be picked, and its
            // transform, not the scroll rect's, is what this returns.
            var scroll = Build.UI<UIMarketPlaceScrollRect>(name, parent);
            var content = Build.UI("Content", scroll.transform);
            content.AddComponent<ToggleGroup>().allowSwitchOff = true;
            scroll.content = content.GetComponent<RectTransform>();
            return content.transform;
        }

        // ---- shared pieces: notices, tips (the dialog and the save/load panel are in SaveSlots.cs) ----

        static void Notices(Transform canvas)
        {
            var notices = Build.UI<UI_PopupNoticeMgr>("Notices", canvas);
            // The notice container is the notices object's own RectTransform.
            notices.RootNoticeContainer = notices.GetComponent<RectTransform>();
            notices.PrefabNoticeTemplate = Build.Prefab(() =>
            {
                var item = Build.UI<UI_PopupNoticeItem>("Notice", null);
                item.Text = Build.Text("Text", item.transform);
                // _transform is set to the item's own RectTransform here.
                item._transform = item.GetComponent<RectTransform>();
                // The notice template starts hidden.
                item.gameObject.SetActive(false);
                return item.gameObject;
            });
        }

        static void Tips(Transform canvas)
        {
            var tips = Build.UI<TipsMgr>("Tips", canvas);
            // The default tip carries a LayoutElement, set as its Layout.
            tips.PrefabDefaultTip = Build.Prefab(() =>
            {
                var view = Build.UI<TipsCommonView>("Tip", null);
                view.Title = Build.Text("Title", view.transform);
                view.Content = Build.Text("Content", view.transform);
                view.Layout = view.gameObject.AddComponent<LayoutElement>();
                return view.gameObject;
            });
        }
    }
}
