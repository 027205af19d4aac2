// More of what a level holds for possession and its camera: the possess panel (the possessed
// soldier's portrait, health, troop count and the abilities it may use, shown while the player
// possesses), the mouse sensitivity slider beside it, the check whether an enemy stands in a
// possessed swing's way, and the camera's transition between the overlook and shoulder views.
using LORVIRA;
using Mivador.UI;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    public static partial class Scenes
    {
        static partial void BattlePossess(Transform canvas)
        {
            var ui = canvas.Find("Possess");
            var mode = Build.UI<UI_BattleUI_PossessMode>("Mode", ui);
            // The same ability buttons as the selected troop's bar.
            Build.Set(mode, "PrefabAbilityButton", canvas.GetComponentInChildren<UI_BattleUI_TroopAbility>(true).PrefabAbilityButton);
            Build.Set(mode, "m_rootOfAbilityButton", Build.UI("Abilities", mode.transform).transform);
            Build.Set(mode, "m_ImgPortrait", Build.Image("Portrait", mode.transform));
            Build.Set(mode, "m_CharacterName", Build.Text("Name", mode.transform));
            Build.Set(mode, "m_HP", Build.Image("HP", mode.transform));
            Build.Set(mode, "m_UnitCount", Build.Text("UnitCount", mode.transform));

            // The slider holds the range it is given and the plain sensitivity, so setting the range
            // moves nothing.
            var sensitivity = Build.UI<UI_PossessMouseSensitivity>("MouseSensitivity", ui);
            var slider = Build.UI<Slider>("Slider", sensitivity.transform);
            slider.minValue = 0.1f;
            slider.maxValue = 2f;
            slider.value = 1f;
            Build.Set(sensitivity, "slider", slider);

            var interruption = Build.Object<PossessAimInterruption>("AimInterruption", GameObject.Find("PossessCombat").transform);
            foreach (var point in new[] { "StartPoint", "EndPoint", "HitPoint" })
                Build.Set(interruption, point, Build.Object(point, interruption.transform).transform);

            Object.FindObjectOfType<CameraController>().Cam.gameObject.AddComponent<CameraTransition>();
        }
    }
}
