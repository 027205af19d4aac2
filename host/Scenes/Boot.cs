// The first scene: the logos, then the switch to the main menu.
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        public const string LoadingLogo = "LoadingLogo";
        public const string MainMenu = "Main_Menu_GC2021";

        static void RegisterBoot()
        {
            // Only the logo scene is registered here; MainMenu is just the name handed to the
            // scene switcher.
            UnityEngine.EngineHost.RegisterScene(LoadingLogo, BuildLoadingLogo);
        }

        /// <summary>
        /// Builds a camera, a canvas and a LogoManager with two logo units, then the scene switcher
        /// on the same canvas.
        /// </summary>
        static void BuildLoadingLogo()
        {
            Build.Camera();
            var canvas = Build.Canvas("Canvas").transform;
            var logos = Build.UI<LogoManager>("Logos", canvas);
            foreach (var name in new[] { "Logo_Studio", "Logo_Engine" })
            {
                var unit = Build.UI<LogoUnit>(name, logos.transform);
                // Build.Set fills the unit's text_list and image_list by field name, one Text and
                // one Image each, so these strings must match LogoUnit's fields.
                Build.Set(unit, "text_list", new System.Collections.Generic.List<Text> { Build.Text("Text", unit.transform, name) });
                Build.Set(unit, "image_list", new System.Collections.Generic.List<Image> { Build.Image("Image", unit.transform) });
                logos.LogoUnits.Add(unit);
            }
            SceneSwitcher(canvas);
        }

        // The scene switcher every scene holds, with its loading bar (shown while a scene loads).
        static UI_SceneSwitcher SceneSwitcher(Transform canvas)
        {
            var switcher = Build.UI<UI_SceneSwitcher>("SceneSwitcher", canvas);
            switcher.MainMenuSceneName = MainMenu;
            // The loading bar is a sibling of the switcher on the canvas. It gets a CanvasGroup
            // and starts hidden.
            var bar = Build.UI<UI_LoadingProgressBarController>("LoadingProgressBar", canvas);
            bar.gameObject.AddComponent<CanvasGroup>();
            bar.ImgProgressBar = Build.Image("Bar", bar.transform);
            bar.gameObject.SetActive(false);
            switcher.ProgressBar = bar;
            return switcher;
        }
    }
}
