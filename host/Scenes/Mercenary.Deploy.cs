// The mercenary level's battle, played in the Mercenary scene itself: the deploy button
// (BtnGameDeployHelper.OnDeployMercenaryWithLoadingLatency), usable once the squad is full
// (UI_MercenaryDeployDetection), plays the mode's map with its enemies (Scenes/Mercenary.Map.cs), then hides
// the mercenary screen and deploys the whole squad from the tent (BtnGamePrepareDeploy with its troop
// spawner); the level's conditions and result screen are the battle's (Scenes/BattleHud.cs), whose
// Continue in mercenary mode clears the slot and loads the scene again (a new run).
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void MercenaryDeploy(Transform canvas, Transform mercenary, GameObject managers, Transform tent)
        {
            Audio();
            managers.AddComponent<TroopTeamMgr>();
            HeroTroopData(managers);
            // The battle input that selects the squad's troops (their roster, their hotkeys) and orders them.
            managers.AddComponent<TroopHotKeyMgr>();
            BattleInput();

            // The squad's ready heroes deploy from the tent.
            var spawner = Build.Object<TroopSpawnTester>("TroopSpawner", tent);
            var prepare = Build.Object<BtnGamePrepareDeploy>("PrepareDeploy");
            Build.Set(prepare, "troop_spawner", spawner);

            var deploy = Build.Button("Deploy", mercenary);
            Build.Text("Text", deploy.transform, "Deploy");
            deploy.onClick.AddListener(deploy.gameObject.AddComponent<BtnGameDeployHelper>().OnDeployMercenaryWithLoadingLatency);
            var detection = Build.UI<UI_MercenaryDeployDetection>("DeployDetection", mercenary);
            detection.ButtonObjectList = new List<Button> { deploy };

            MercenaryMap(managers);
            BattleConditions(canvas);
            TroopHud(canvas); // the squad's roster, the selected troop's panel and ability bar (Scenes/BattleAbilities.cs)
            Build.Object<GameHeroMgr>("GameHeroMgr");
            ResultScreen(canvas);
        }
    }
}
