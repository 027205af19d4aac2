// The main menu: the menu tree under UI_MainMenuController, with its music and loading bar.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void RegisterMainMenu()
        {
            EngineHost.RegisterScene(MainMenu, BuildMainMenu);
        }

        static void BuildMainMenu()
        {
            Build.Camera();
            var canvas = Build.Canvas("Canvas").transform;
            var switcher = SceneSwitcher(canvas);

            var controller = canvas.gameObject.AddComponent<UI_MainMenuController>();
            controller.ProgressBar = switcher.ProgressBar;
            controller.SceneStartButton = "Camp";
            controller.SceneSandbox = "Sandbox";
            Build.Set(controller, "criAtomPrefab", Build.Prefab(() => Build.Object<CriAtom>("CriAtom").gameObject).GetComponent<CriAtom>());
            Build.Set(controller, "bgmCueName", "BGM_MainMenu");

            // The title page: any key opens the menu.
            var root = Build.UI<UI_MainMenuTreeRoot>("Title", canvas);
            root.Version = Build.Text("Version", root.transform);
            var menu = Build.UI<UI_MainMenuTreeView>("Menu", canvas);
            menu.gameObject.SetActive(false);
            root.ListChildView = new List<UI_MainMenuTreeView.ItemChildView> { new UI_MainMenuTreeView.ItemChildView { Key = "Menu", View = menu } };
            menu.ListChildView = new List<UI_MainMenuTreeView.ItemChildView>();
            controller._CurrentView = root;

            Build.Button("Start", menu.transform, controller.OnClickStart);
            var sandbox = Build.Button("Sandbox", menu.transform, () => controller.OnClickSandBox(controller.SceneSandbox));
            sandbox.interactable = false;
            Build.Set(controller, "sandbox", (Selectable)sandbox);
            Build.Set(menu, "MultiplayerSceneName", Multiplayer);
            Build.Button("Multiplayer", menu.transform, menu.Multiplayer);
            Build.Button("Exit", menu.transform, controller.OnClickExit);
        }
    }
}
