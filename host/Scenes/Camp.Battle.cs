// The camp's battles: the level brief (UI_CampaignView with UI_CampaignController) that shows the save
// slot's level, or the one WM_UI_LOAD_LEVEL names, and starts its battle with the ready heroes
// (UI_Scene_HeroConfigure.Battle); the levels it reads (GameLevelMgr's prefab
// Game/LevelInformation/LevelDataLoader); and the camp's battle scene ("CampBattle"), whose end goes back
// to the camp (Scenes/Battle.LevelEnd.cs).
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void RegisterCampBattle()
        {
            EngineHost.RegisterScene(CampBattle, BuildBattle);
            EngineHost.RegisterPrefab("Game/LevelInformation/LevelDataLoader", () =>
            {
                var loader = Build.Object<GameLevelInformationLoader>("LevelDataLoader");
                loader.ListCampaigns = new List<GameLevelInformationLoader.CampaignClass>
                {
                    new GameLevelInformationLoader.CampaignClass
                    {
                        CampaignNameID = "Default",
                        CampaignNameTitle = "Camp",
                        listLevels = new List<GameLevelInformationScriptableObject> { Resources.Load<GameLevelInformationScriptableObject>("Game/LevelInformation/Levels/Camp_01") },
                    },
                };
                return loader.gameObject;
            });
        }

        // The level brief, hidden once awake: under the camp's root (it reads the root's slot, so it is made
        // after the root, to wake after it), with its own canvas. Battle starts the level, Escape closes it.
        public static UI_CampaignView LevelBrief(Transform camp)
        {
            var view = Build.UI<UI_CampaignView>("LevelBrief", camp);
            view.gameObject.AddComponent<Canvas>();
            var t = view.transform;
            view.TxtCampaignTitle = Build.Text("Title", t);
            view.TxtCampaignDescription = Build.Text("Description", t);
            view.ImgCampaignThumbnail = Build.Image("Thumbnail", t);
            view.RootListEnemy = Build.UI("Enemies", t).GetComponent<RectTransform>();
            view.RootListBonus = Build.UI("Bonus", t).GetComponent<RectTransform>();
            view.BtnBattle = Build.Button("Battle", t);
            Build.Text("Text", view.BtnBattle.transform, "Battle");
            view.BtnEscape = Build.Button("Escape", t);
            Build.Text("Text", view.BtnEscape.transform, "Escape");
            view.PrefabCoinsBonus = Build.Prefab(() => Build.UI<TipsCommon>("Coins", null).gameObject);
            view.PrefabDogTagsBonus = Build.Prefab(() => Build.UI<TipsCommon>("DogTags", null).gameObject);
            return view;
        }
    }
}
