// The settings page's on/off rows: v-sync (built with the others in Scenes/MainMenu.cs), motion blur (UI_Settings_Blur) and low resolution (UI_Settings_LowRes),
// each switched by its arrows, saved through GameSettings and shown as saved after a restart.
using LORVIRA.UI;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static void OnOffSettings(Transform parent)
        {
            var blur = OnOffSetting<UI_Settings_Blur>("MotionBlur", parent);
            OnChange(blur, i => blur.Index = i);
            var lowRes = OnOffSetting<UI_Settings_LowRes>("LowRes", parent);
            OnChange(lowRes, i => lowRes.Index = i);
        }

        // A row whose arrows step through "on" and "off"; the option shows and keeps the choice.
        static T OnOffSetting<T>(string name, Transform parent) where T : Component
        {
            var row = Build.UI<UI_Settings_Selection>(name, parent);
            Build.Set(row, "label", Build.Text("Label", row.transform));
            Build.Set(row, "btnL", Build.Button("Left", row.transform, () => row.Select(-1)));
            Build.Set(row, "btnR", Build.Button("Right", row.transform, () => row.Select(1)));
            var option = row.gameObject.AddComponent<T>();
            Build.Set(option, "optionKeys", new[] { "MainMenu_Option_On", "MainMenu_Option_Off" });
            return option;
        }

        static void OnChange(Component option, UnityEngine.Events.UnityAction<int> setIndex)
        {
            var changed = new UnityEngine.Events.UnityEvent<int>();
            changed.AddListener(setIndex);
            Build.Set(option.GetComponent<UI_Settings_Selection>(), "onValueChanged", changed);
        }
    }
}
