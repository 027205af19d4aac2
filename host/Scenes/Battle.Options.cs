// What a level's HUD holds for the battle's options: the interaction widget (strategy mode, where a
// picked troop slows the battle if bullet time is on, or RTS), whose choices are saved for the
// battles that follow, and the hotkeys that put a custom skin on the troop under the mouse.
using Mivador;
using Mivador.Unit;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static partial void BattleOptions(Transform canvas)
        {
            InteractionWidget(canvas);
            // Left Ctrl and F1 to F9 over a troop: the skins of StreamingAssets/CustomSkin.
            Build.Object<EmotionHotKey>("CustomSkins");
        }

        // The panel of the two switches (open as the level starts: the widget finds its switches in
        // it), which a button closes and opens again; each switch's animator shows it on, off or
        // locked. Built inactive, so the widget wakes up with its parts in place.
        static void InteractionWidget(Transform canvas)
        {
            var go = Build.UI("Interaction", canvas);
            go.SetActive(false);
            var widget = go.AddComponent<UI_Interaction_Widget>();
            widget.ButtonUsedForDisplayingPanel = Build.Button("Button", go.transform);
            widget.GameObjectDisplayedWhenPanelIsOpen = Build.Image("Opened", go.transform).gameObject;
            widget.Panel = Build.UI("Panel", go.transform);
            GameObject Switch(string name)
            {
                var row = Build.UI(name, widget.Panel.transform);
                Build.Toggle("Toggle", row.transform).gameObject.AddComponent<Animator>();
                return row;
            }
            widget.RTSStyle = Switch("RTSStyle");
            widget.BulletTime = Switch("BulletTime");
            go.SetActive(true);
        }
    }
}
