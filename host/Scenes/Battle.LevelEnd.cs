// Where a level's result goes. The menu's levels ("Battle", "Ford", "Siege") record a win in the level
// progress (UI_LevelCompleteStatusUpdater, with the level's ID). The camp's battle ("CampBattle", the scene
// of the camp's levels, Scenes/Camp.Battle.cs) goes back to the camp a day later with the level's bonus
// for the survivors (GameLevelStatisticController, through its view): it holds no result screen, which would
// pay the bonus again (UI_Scene_HeroConfigure.Battle keeps the camp's scene for this way back).
using System.Collections.Generic;
using Mivador;
using Mivador.Game;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static partial class Scenes
    {
        public const string CampBattle = "CampBattle";

        static readonly Dictionary<string, string> LevelIDs = new Dictionary<string, string>
        {
            { Battle, "Level_01" }, { Ford, "Level_02" }, { Siege, "Level_03" },
        };

        static void LevelEnd()
        {
            var scene = SceneManager.GetActiveScene().name;
            if (LevelIDs.TryGetValue(scene, out var id))
                Build.Object<UI_LevelCompleteStatusUpdater>("LevelCompleteStatus").LevelID = id;
            if (scene == CampBattle)
                CampBattleEnd();
        }

        public static GameLevelStatisticView CampBattleEnd() => Build.Object<GameLevelStatisticView>("LevelStatistic");
    }
}
