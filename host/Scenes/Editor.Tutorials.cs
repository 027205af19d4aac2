// The map editor's tutorials: the loader that shows the one the editor asks for by key (one at a time,
// the others queued), the tutorial prefabs it loads from Resources, and the help button that shows the
// current one again. Each tutorial is a row of panels; a panel ends on its pages' last button, after a
// while, or when the editor does what it asks. Their texts come from the localization table.
using System.Collections.Generic;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        const string EditorTutorialPath = "UI/Tutorials/Editor";

        static void RegisterEditorTutorials()
        {
            EditorTutorial("EDITOR_BASIC_CONTROL", () => TutorialPages("Tutorial_Editor_Basic_1", "Tutorial_Editor_Basic_2"), () =>
            {
                var done = TutorialStep("Tutorial_Editor_Basic_Done");
                Build.Object<UI_TutorialWaitForSeconds>("Wait", done.transform).Timer = 2f;
                return done;
            });
            // A tile the brush places counts as a change of either kind (its flag tells whether the wheel's first choice was taken).
            EditorTutorial("EDITOR_TERRAIN_MODIFY_CONTROL", () => TutorialStep<UI_TutorialMapChangeListener>("Tutorial_Editor_Terrain_Place", s => s.CheckRemove = true).gameObject,
                () => TutorialStep<UI_TutorialSelectTileGroup>("Tutorial_Editor_Terrain_Select", s => s.TargetTileGroup = "rock").gameObject);
            EditorTutorial("EDITOR_TROOP_UNIT_MODIFY_CONTROL", () => TutorialStep<UI_TutorialMessageListener>("Tutorial_Editor_Troop_Select", s => s.Msg = "TROOP_SELECTED").gameObject);
            EditorTutorial("EDITOR_TROOP_PLACEMENT_CONTROL", () => TutorialStep<UI_TutorialEditorTroopPlace>("Tutorial_Editor_Troop_Place").gameObject);
        }

        // The loader, under the canvas, and the toolbar's help button.
        static void EditorTutorials(Transform canvas, Transform toolbar)
        {
            Build.UI<UI_TutorialLoaderCurrent>("Tutorials", canvas).TutorialPrefabPath = EditorTutorialPath;
            var help = Build.UI<UI_OpenCurrentTutorial>("Help", toolbar);
            help.gameObject.AddComponent<Button>().onClick.AddListener(help.OpenTutorial);
        }

        // A tutorial prefab: its key and its panels in order. Help may show a finished one again.
        static void EditorTutorial(string key, params System.Func<GameObject>[] panels)
        {
            EngineHost.RegisterPrefab(EditorTutorialPath + "/" + key, () =>
            {
                var item = Build.UI<UI_TutorialItem>("Tutorial", null);
                var tutorial = item.gameObject.AddComponent<UI_TutorialPanel>();
                tutorial.TutorialKey = key;
                tutorial.DestroyIfFinished = false;
                tutorial.ListPanels = new List<GameObject>();
                foreach (var panel in panels)
                {
                    var go = panel();
                    go.transform.SetParent(item.transform, false);
                    tutorial.ListPanels.Add(go);
                }
                return item.gameObject;
            });
        }

        // A panel of text pages: previous and next, and Done after the last.
        static GameObject TutorialPages(params string[] keys)
        {
            var pages = Build.UI<UI_TutorialPages>("Pages", null);
            pages.ListPanels = new List<GameObject>();
            pages.PageContainer = Build.UI("Pages", pages.transform).transform;
            for (int i = 0; i < keys.Length; i++)
                TutorialText((i + 1).ToString(), pages.PageContainer, keys[i]);
            pages.BtnPrevious = Build.Button("Previous", pages.transform, pages.PreviousPage);
            pages.BtnNext = Build.Button("Next", pages.transform, pages.NextPage);
            Build.Button("Done", pages.transform, pages.ClosePanel);
            return pages.gameObject;
        }

        static GameObject TutorialStep(string key) => TutorialText("Step", null, key).gameObject;

        // A panel that shows a text and ends when its step (T) sees what it waits for.
        static T TutorialStep<T>(string key, System.Action<T> setup = null) where T : Component
        {
            var step = TutorialText("Step", null, key).gameObject.AddComponent<T>();
            setup?.Invoke(step);
            return step;
        }

        static Text TutorialText(string name, Transform parent, string key)
        {
            var text = Build.Text(name, parent);
            text.gameObject.AddComponent<LocalizedText>().AddTextGroup(text, key);
            return text;
        }
    }
}
