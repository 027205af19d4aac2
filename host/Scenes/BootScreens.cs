// The first scenes of other builds, each started by its name (`dotnet run --project host -- Intro`):
// "Intro" waits, then loads the logos; "SqliteFix" loads the main menu; "HealthNotice" shows the health
// notice for a while, then the main menu (or the lobby, when a Steam invite is valid: none is here);
// "MainMenuAgeRating" is the main menu whose title page shows the age-rating button, which opens the
// notice that any key or click closes.
using Mivador;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public const string Intro = "Intro";
        public const string SqliteFix = "SqliteFix";
        public const string HealthNotice = "HealthNotice";
        public const string MainMenuAgeRating = "MainMenuAgeRating";

        static void RegisterBootScreens()
        {
            EngineHost.RegisterScene(Intro, () =>
            {
                Build.Camera();
                Build.Object<IntroLoadNextScene>("Intro").NextSceneName = LoadingLogo;
            });
            EngineHost.RegisterScene(SqliteFix, () =>
            {
                Build.Camera();
                Build.Set(Build.Object<FixSqliteDB>("FixSqliteDB"), "mainScene", MainMenu);
            });
            EngineHost.RegisterScene(HealthNotice, () =>
            {
                Build.Camera();
                var canvas = Build.Canvas("Canvas").transform;
                var notice = Build.UI<HealthGameAdvice>("HealthNotice", canvas);
                Build.Text("Text", notice.transform, "Health notice");
                notice.MainMenuSceneName = MainMenu;
                notice.LobbySceneName = Multiplayer;
            });
            EngineHost.RegisterScene(MainMenuAgeRating, BuildMainMenuAgeRating);
        }

        static void BuildMainMenuAgeRating()
        {
            BuildMainMenu();
            var canvas = GameObject.Find("Canvas").transform;
            var dialog = Build.Image("AgeRatingNotice", canvas).gameObject.AddComponent<UI_CADPA>();
            Build.Text("Text", dialog.transform, "Age rating");
            dialog.gameObject.SetActive(false);
            var button = Build.Button("AgeRating", canvas, dialog.Show);
            // The title page shows the button; leaving it hides the button and the notice.
            var visible = canvas.Find("Title").gameObject.AddComponent<UI_CADPA_Visible>();
            visible.ShowButtonWhenEnable = true;
            visible.HideButtonWhenDisable = true;
            visible.CADPAButton = button.gameObject;
            visible.CADPADialog = dialog.gameObject;
            visible.Title = visible.gameObject;
        }
    }
}
