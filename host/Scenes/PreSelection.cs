// The troop pre-selection menu of another build, "TroopPreSelection" (its own first scene:
// `dotnet run --project host -- TroopPreSelection`): a random list of troops, one shown at a time with
// its stat bars and abilities, a toggle to pick it, four team slots, and Battle, which loads level 1
// ("Battle"), or after a win level 2 ("Battle2") with two more picks. That build's levels end with their
// win and lose canvases, whose button leads back to the menu.
using System.Collections.Generic;
using Mivador;
using Mivador.BattleScene;
using Mivador.MainMenu;
using Mivador.UI;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string PreSelection = "TroopPreSelection";

        static readonly HeroKeys.HeroType[] PreSelectionTroops = { HeroKeys.HeroType.Shield, HeroKeys.HeroType.Spear, HeroKeys.HeroType.Knight, HeroKeys.HeroType.Bow };

        // The battle levels are that build's when the menu loaded them.
        static bool s_FromPreSelection;

        static void RegisterPreSelection()
        {
            EngineHost.RegisterScene(PreSelection, BuildPreSelection);
            SceneManager.sceneUnloaded += scene => s_FromPreSelection = scene.name == PreSelection;
            // The troops' portraits the menu shows (TroopData.PrefabAvatar).
            foreach (var type in PreSelectionTroops)
            {
                var name = "Avatar_" + type;
                EngineHost.RegisterPrefab("Game/Avatar/" + name, () => Build.Image(name, null).gameObject);
            }
        }

        static void BuildPreSelection()
        {
            Build.Camera();
            // Where the shown troop stands in front of the camera.
            var spawnPos = Build.Object("TroopSpawnPos").transform;
            var canvas = Build.Canvas("Canvas").transform;
            var menu = Build.UI("PreSelection", canvas);
            var prepare = menu.AddComponent<MainMenuTroopDataPrepare>();
            foreach (var type in PreSelectionTroops)
                prepare.ListTroopData.Add(Resources.Load<TroopData>("Game/TroopData/Troop_" + type));
            prepare.TroopSpawnPos = spawnPos;
            prepare.TeamCountTxt = Build.Text("TeamCount", menu.transform, "Choose up to 4 troops");
            prepare.AdditionTroop1 = Build.UI("Addition1", menu.transform);
            prepare.AdditionTroop2 = Build.UI("Addition2", menu.transform);
            prepare.Battle = Build.Button("Battle", menu.transform);
            prepare.LeftArrow = Build.Button("Left", menu.transform);
            prepare.RightArrow = Build.Button("Right", menu.transform);
            prepare.TeamIndexIndicator = Build.Text("Index", menu.transform);
            prepare.HeroAvatarContainder = Build.UI("Avatar", menu.transform).transform;
            prepare.ToggleTroopSelected = Build.Toggle("Selected", menu.transform);
            prepare.TxtSelected = Build.Text("Text", prepare.ToggleTroopSelected.transform);

            var stats = Build.UI("Stats", menu.transform).transform;
            MainMenuStatusPoints Points(string name)
            {
                var points = Build.UI<MainMenuStatusPoints>(name, stats);
                for (int i = 0; i < 5; i++) points.ListPoints.Add(Build.UI<CanvasGroup>("Point", points.transform).gameObject);
                return points;
            }
            prepare.TroopAttack = Points("TroopAttack");
            prepare.TroopHP = Points("TroopHP");
            prepare.TroopMoveSpeed = Points("TroopMoveSpeed");
            prepare.TroopAttackSpeed = Points("TroopAttackSpeed");
            prepare.TroopBuildingDamage = Points("TroopBuildingDamage");
            prepare.HeroAttack = Points("HeroAttack");
            prepare.HeroHP = Points("HeroHP");

            // The troop's first two abilities: their icons, with their tips on pointing.
            prepare.IconSiegeMachine1 = Build.Image("Ability1", menu.transform);
            prepare.Tips1 = prepare.IconSiegeMachine1.gameObject.AddComponent<TroopAbilityUIBtn>();
            prepare.IconSiegeMachine2 = Build.Image("Ability2", menu.transform);
            prepare.Tips2 = prepare.IconSiegeMachine2.gameObject.AddComponent<TroopAbilityUIBtn>();

            // The team: a slot for each pick, with its portrait, and buttons to drop it or show it.
            var team = Build.UI("Team", menu.transform).transform;
            for (int i = 0; i < 4; i++)
            {
                var slot = Build.UI<MainMenuTroopSelected>("Slot", team);
                slot.HeroAvatar = Build.Image("Avatar", slot.transform);
                slot.BtnCancel = Build.Button("Cancel", slot.transform);
                slot.BtnSelect = Build.Button("Select", slot.transform);
                prepare.ListTroopSelected.Add(slot);
            }
        }

        // That build's levels: the troops picked in the menu deploy, and the level's end shows the
        // background over the battle, then the win or lose canvas, whose button goes back to the menu
        // (for the next level after a win, level 1 after a loss).
        static void PreSelectionLevel(Transform canvas)
        {
            string scene = SceneManager.GetActiveScene().name;
            if (!s_FromPreSelection || (scene != Battle && scene != Battle2)) return;
            // Its troops are the ones picked in the menu, not a save slot's.
            Build.Set(Object.FindObjectOfType<TroopSpawnTester>(), "LoadTroopDataOnAwake", false);
            var end = Build.Object<BattleSceneGameEnd>("GameEnd");
            end.LevelIndex = scene == Battle2 ? 2 : 1;
            var switcher = canvas.GetComponentInChildren<UI_SceneSwitcher>();
            GameObject EndCanvas(string name)
            {
                var go = Build.Canvas(name);
                Build.Button("Menu", go.transform, () => switcher.LoadSceneByName(PreSelection));
                go.SetActive(false);
                return go;
            }
            end.BackGround = Build.Canvas("GameEndBackground");
            end.BackGround.SetActive(false);
            end.PlayerWinCanvas = EndCanvas("WinCanvas");
            end.PlayerLoseCanvas = EndCanvas("LoseCanvas");
        }
    }
}
