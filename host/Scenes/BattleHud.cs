// What a level adds for its end and its HUD: the win and lose conditions, the hero roll-call, the
// result screen and the match statistics; the shop and resources; the HUD; the tutorials.
using Mivador;
using Mivador.Game;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static partial void BattleHud(Transform canvas)
        {
            Conditions();
            Build.Object<GameHeroMgr>("GameHeroMgr");
            // What winning the level pays (when no campaign set it): its row of the bonus table.
            Object.FindObjectOfType<TroopSpawnTester>().LevelBonusConfig = GameReadOnlyDataMgr.shared.ListLevelBonus.LevelBonusByLevelName(Battle);
            ResultScreen(canvas);
        }

        // The level's conditions: the player's team wins when the enemy group is gone and loses
        // when its own is.
        static void Conditions()
        {
            var root = Build.Object("Conditions");
            var win = Build.Object<GameWinLost_AllTroopDie>("EnemyDefeated", root.transform);
            win.CheckTroopGroupID = EnemyGroup;
            var lose = Build.Object<GameWinLost_AllTroopDie>("PlayerDefeated", root.transform);
            lose.IsWin = false;
        }

        // The result screen: win or lose, the team's rewards, a row per hero with its experience
        // and kills; continue, next level, main menu, and the page of match statistics.
        static void ResultScreen(Transform canvas)
        {
            var view = Build.UI<UI_BattleUI_StatisticView>("Statistic", canvas);
            view.RootPanel = view.gameObject;
            var panel = Build.UI("Panel", view.transform);
            view.PanelStatistic = panel;
            view.SuccessFailure = Build.UI<GameObjectActiveSwitch>("Result", panel.transform);
            view.SuccessFailure.ListObjects.Add(Build.Text("Win", view.SuccessFailure.transform, "Victory").gameObject);
            view.SuccessFailure.ListObjects.Add(Build.Text("Lose", view.SuccessFailure.transform, "Defeat").gameObject);
            view.AnimSuccessFailure = view.SuccessFailure.gameObject.AddComponent<Animator>();
            view.TxtDays = Build.Text("Days", panel.transform);
            view.TxtCoins = Build.Text("Coins", panel.transform);
            view.TxtGears = Build.Text("Gears", panel.transform);
            view.TxtRookies = Build.Text("Rookies", panel.transform);
            view.RootHeroStatItems = Build.UI("Heroes", panel.transform).GetComponent<RectTransform>();
            view.PrefabHeroStat = Build.Prefab(HeroStatRow);
            var switcher = canvas.GetComponentInChildren<UI_SceneSwitcher>();
            view.BtnContinue = Build.Button("Continue", panel.transform);
            view.BtnNext = Build.Button("Next", panel.transform);
            view.BtnMainMenu = Build.Button("MainMenu", panel.transform, () => switcher.LoadMenuScene());
            view.BtnNetworkMainMenu = Build.Button("NetworkMainMenu", panel.transform, () => switcher.LoadMenuScene());
            view.BtnNetworkMainMenu.gameObject.SetActive(false);
            view.BtnPreviousPage = Build.Button("PreviousPage", panel.transform);
            view.BtnNextPage = Build.Button("NextPage", panel.transform);
            panel.SetActive(false);

            view.PanelNextLevel = Build.UI("NextLevel", view.transform);
            var detail = Build.UI<UI_LevelDetailController>("Detail", view.PanelNextLevel.transform);
            detail.TxtLevelTitle = Build.Text("Title", detail.transform);
            detail.TxtLevelDescription = Build.Text("Description", detail.transform);
            detail.BtnCancel = Build.Button("Cancel", detail.transform);
            detail.BtnConfirm = Build.Button("Confirm", detail.transform);
            view.NextLevelDetail = detail;
            view.PanelNextLevel.SetActive(false);
        }

        // A hero's row: portrait (under the win or the loss frame), level and experience bar,
        // casualties, and an icon per kill.
        static GameObject HeroStatRow()
        {
            var row = Build.UI<UI_BattleUI_HeroStatisticView>("HeroStat", null);
            row.GoHeroPresence = Build.UI<GameObjectActiveSwitch>("Presence", row.transform).gameObject;
            row.GoHeroAbsence = Build.UI<GameObjectActiveSwitch>("Absence", row.transform).gameObject;
            foreach (var frames in new[] { row.GoHeroPresence, row.GoHeroAbsence })
                foreach (var name in new[] { "Win", "Lose" })
                    frames.GetComponent<GameObjectActiveSwitch>().ListObjects.Add(Build.UI(name, frames.transform));
            row.RootHeroPortraitSuccess = row.GoHeroPresence.transform.GetChild(0).GetComponent<RectTransform>();
            row.RootHeroPortraitFailure = row.GoHeroPresence.transform.GetChild(1).GetComponent<RectTransform>();
            row.HeroPortrait = Build.Image("Portrait", row.GoHeroPresence.transform);
            row.TxtLevel = Build.Text("Level", row.GoHeroPresence.transform);
            row.ImgExperience = Build.Image("Experience", Build.Image("ExperienceBar", row.GoHeroPresence.transform).transform);
            row.TxtCasualty = Build.Text("Casualty", row.GoHeroPresence.transform);
            row.KillCount = Build.UI<UI_BattleUI_KillCountView>("Kills", row.GoHeroPresence.transform);
            row.KillCount.Prefab = Build.Prefab(() =>
            {
                var item = Build.UI<UI_BattleUI_KillCountItem>("KillCount", null);
                item.Root = Build.UI<HorizontalLayoutGroup>("Icons", item.transform).transform;
                item.TxtCount = Build.Text("Count", item.transform);
                return item.gameObject;
            });
            row.KillCount.ListIcons.Add(new UI_BattleUI_KillCountView.UI_BattleUI_KillCountViewIcon { Key = "Default", PrefabIcon = Build.Prefab(() => Build.UI("Icon", null)) });
            return row.gameObject;
        }
    }
}
