// The campaign-end screen, started by its name as the other builds' first scenes are (`dotnet run --project host --
// CampaignEnd`): after a wait its tips show, and any key or click clears the current save slot and loads the main menu.
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public const string CampaignEndScene = "CampaignEnd";

        static void RegisterCampaignEnd() => EngineHost.RegisterScene(CampaignEndScene, () =>
        {
            Build.Camera();
            var canvas = Build.Canvas("Canvas").transform;
            Build.Text("Title", canvas, "The campaign is over. Thank you for playing!");
            var end = Build.Object<CampaignEnd>("CampaignEnd");
            end.MainMenuSceneName = MainMenu;
            end.Tips = Build.Text("Tips", canvas, "Press any key to return to the main menu.").gameObject;
            end.Tips.SetActive(false);
        });
    }
}
