// Mercenary mode ("Mercenary"): a level whose map is generated from the level's block settings
// (MercenaryLevelMgr, RandomBlockMapGenerator and the WFC builder), and the tavern of heroes to hire for
// it, under the camp's root in mercenary mode, with the hired heroes and the level brief that starts the
// battle (whose end comes back here).
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string Mercenary = "Mercenary";

        static void RegisterMercenary()
        {
            EngineHost.RegisterScene(Mercenary, BuildMercenary);
        }

        static void BuildMercenary()
        {
            CameraRig();
            var managers = Build.Object("Managers");
            managers.AddComponent<GameServiceMgr>();
            managers.AddComponent<AbilityMgr>();

            var wfc = Build.Object("WFC");
            var generator = wfc.AddComponent<RandomBlockMapGenerator>();
            var builder = wfc.AddComponent<WFCTiledMapGenerator>();
            builder.ListAdjacencyRules = new List<string> { "Plain" };
            wfc.AddComponent<WFCTiledMapPreProcessor_2DMap>().TerrianOnly = true;

            // The hired heroes' list is made before the camp's hub (UI_Scene_HeroConfigure), though it stands
            // under it, so it is awake to hear the slot the hub loads in its Awake (as in the camp scene).
            var heroes = HeroList(null);
            var canvas = Build.Canvas("Canvas").transform;
            SceneSwitcher(canvas);

            var camp = MercenaryCamp(canvas);
            camp.PanelSaveLoad = Build.UI<UI_Panel_SaveLoad>("PanelSaveLoad", camp.transform);
            camp.PanelSaveLoad.gameObject.SetActive(false);
            // The camp's dialog, where its refusals show (the brief's Battle with no hero ready).
            Dialog(canvas);

            var merc = Build.UI<UI_Scene_Mercenary_Configure>("Mercenary", camp.transform);
            merc.gameObject.AddComponent<Canvas>();
            Build.Set(merc, "BlurQuad", Build.Object("BlurQuad"));
            merc.HeroProperties = HeroProperties(merc.transform);

            var tavern = Build.UI<UI_MercenaryTavernView>("Tavern", merc.transform);
            tavern.MaxHeroInTavern = 5;
            tavern.PrefabCandidateMercenary = Build.Prefab(MercenaryCandidate);
            tavern.TavernScrollRect = Build.UI<ScrollRect>("Scroll", tavern.transform);
            tavern.TavernScrollRect.viewport = Build.UI<RectTransform>("Viewport", tavern.TavernScrollRect.transform);
            tavern.TavernScrollRect.content = Build.UI<RectTransform>("Candidates", tavern.TavernScrollRect.viewport);
            tavern.t_CandidateSpawn = tavern.TavernScrollRect.content;
            tavern.TavernToggleGroup = tavern.t_CandidateSpawn.gameObject.AddComponent<ToggleGroup>();
            tavern.RemainHeroSelectionText = Build.Text("Squad", tavern.transform);
            merc.MercenaryTavern = tavern;
            merc.ButtonOpenTavern = Build.Button("OpenTavern", merc.transform, () => tavern.OpenPanel());
            merc.ButtonCloseTavern = Build.Button("CloseTavern", merc.transform, () => tavern.ClosePanel());

            // The hired heroes (a row selected shows in the properties panel, where it is readied), and the
            // level brief (Scenes/Camp.Battle.cs) that the Battle button opens; its Battle starts the level.
            heroes.transform.SetParent(camp.transform, false);
            var brief = LevelBrief(camp.transform);
            Build.Button("Battle", camp.transform, () => brief.gameObject.SetActive(true));

            // The levels of the mode, their generated map, and the tent the camera starts over.
            var levels = Build.Object<MercenaryLevelMgr>("MercenaryLevelMgr");
            foreach (var name in new[] { "Level_01", "Level_02" })
                levels.LevelDataList.Add(Resources.Load<MercenaryLevelData>("Game/MercenaryMode/LevelData/" + name));
            levels.InfiniteLevelData = Resources.Load<MercenaryLevelData>("Game/MercenaryMode/LevelData/Infinite");
            levels.MaxHeroCount = 3;
            levels.EnableMapGenerate = true;
            levels.MapGenerator = generator;
            levels.t_PrePlaceTent = Build.Object("Tent").transform;
            Build.Set(levels, "MercenaryTavern", tavern);
            // Its battle, deployed from here (Scenes/Mercenary.Deploy.cs).
            MercenaryDeploy(canvas, merc.transform, managers, levels.t_PrePlaceTent);
        }

        // The selected hero's properties: the panel's texts, images and buttons by their field names, the
        // unit indicators and the read-only ability lists.
        static UI_Panel_HeroPropertiesView HeroProperties(Transform parent)
        {
            var panel = Build.UI("HeroProperties", parent);
            panel.SetActive(false);
            var view = panel.AddComponent<UI_Panel_HeroPropertiesView>();
            foreach (var f in typeof(UI_Panel_HeroPropertiesView).GetFields())
            {
                if (f.FieldType == typeof(Text)) f.SetValue(view, Build.Text(f.Name, panel.transform));
                else if (f.FieldType == typeof(Image)) f.SetValue(view, Build.Image(f.Name, panel.transform));
                else if (f.FieldType == typeof(Button)) f.SetValue(view, Build.Button(f.Name, panel.transform));
                else if (f.FieldType == typeof(UI_Panel_AbilityItem_ReadOnlyList)) f.SetValue(view, Build.UI<UI_Panel_AbilityItem_ReadOnlyList>(f.Name, panel.transform));
                else if (f.FieldType == typeof(UICountIndicatorMonoBahviour)) f.SetValue(view, Build.UI<UICountIndicatorMonoBahviour>(f.Name, panel.transform));
            }
            view.HeroPortraitRectHelper = panel.AddComponent<PortraitRectHelper>();
            view.ConstructingIndicator = Build.UI<GameObjectActiveSwitch>("ConstructingIndicator", panel.transform);
            return view;
        }

        // A candidate of the tavern list: portrait, name, hit points, hiring fee and the hire button.
        static GameObject MercenaryCandidate()
        {
            var c = Build.UI<UI_Panel_MercenaryCandidate>("Candidate", null);
            c.PortraitImage = Build.Image("Portrait", c.transform);
            c.PortraitImageRectHelper = c.gameObject.AddComponent<PortraitRectHelper>();
            c.CandidateToggle = Build.UI<Toggle>("Select", c.transform);
            Build.OnValueChanged(c.CandidateToggle, c, nameof(UI_Panel_MercenaryCandidate.OnSelected));
            c.InputFieldName = Build.UI<InputField>("Name", c.transform);
            // A name typed there is the hero's (a call kept on the field, so each copy calls its own candidate).
            c.InputFieldName.onEndEdit.AddListener(Build.Call(c.InputFieldName, c, nameof(UI_Panel_MercenaryCandidate.OnHeroNameEditEnd)).Call);
            c.HeroTraits = Build.UI<UI_Panel_AbilityItem_ReadOnlyList>("Traits", c.transform);
            c.UnitHP = Build.UI<UICountIndicatorMonoBahviour>("UnitHP", c.transform);
            c.UnitAttack = Build.UI<UICountIndicatorMonoBahviour>("UnitAttack", c.transform);
            c.ConstructingIndicator = Build.UI<GameObjectActiveSwitch>("Constructing", c.transform);
            c.TxtHP = Build.Text("HP", c.transform);
            c.DifficultyRate = Build.UI("Difficulty", c.transform);
            c.DifficultyRate_Text = Build.Text("Text", c.DifficultyRate.transform);
            c.TxtHiringFee = Build.Text("Fee", c.transform);
            // The hire button shows while the candidate is not hired; once hired the switch shows "Yes".
            c.HireSwitch = Build.UI<GameObjectActiveSwitch>("Hired", c.transform);
            c.HireSwitch.ListObjects = new List<GameObject> { Build.UI("No", c.HireSwitch.transform), Build.UI("Yes", c.HireSwitch.transform) };
            var hire = Build.Button("Hire", c.HireSwitch.ListObjects[0].transform, c.OnClickHire);
            c.TxtHire = Build.Text("Text", hire.transform, "Hire");
            return c.gameObject;
        }
    }
}
